namespace EvteNix.Global
{
    /// <summary>
    /// Folder IDs that stand where XmlDB keeps a group ID: -1 is the user's own space, a server
    /// group has its positive ID, and the portrait (DIY head) has a folder of its own.
    /// </summary>
    public enum EnumZinteeFolderID
    {
        USERDIY = -2
    }
}
