/*
 * Values start at 1, so default(ViewItemType), which is 0, matches no member.
 */
namespace EvteNix.Global.Enums
{
    public enum ViewItemType
    {
         All = 1
        ,Public = 2
        ,InContact = 3
        ,InGroup = 4
    }
}
