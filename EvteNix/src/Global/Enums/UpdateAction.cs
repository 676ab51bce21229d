/*
 * Update requirement levels: optional, compulsory, or none needed.
 */
namespace EvteNix.Global.Enums
{
    public enum UpdateAction
    {
        OptionUpdate,
        CompulsaryUpdate,
        UpdateFree
    }
}
