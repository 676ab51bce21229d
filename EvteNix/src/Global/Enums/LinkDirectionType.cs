/*
 * Transfer direction, download or upload; Download is the default value 0.
 */
namespace EvteNix.Global.Enums
{
    public enum LinkDirectionType
    {
        Download
        ,Upload
    }
}
