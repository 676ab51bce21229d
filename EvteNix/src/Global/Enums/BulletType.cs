/*
 * Bullet kinds: page, folder states, download, comments, email, help and preferences.
 */
namespace EvteNix.Global.Enums
{
    public enum BulletType
    {
         Page
        ,Folder
        ,OpenFolder
        ,Download
        ,Comments
        ,Email
        ,Help
        ,Preferences
    }
}
