using System;
using System.Data;

namespace Ralvobex.ContentSharing.XmlDB
{
    /// <summary>
    /// The DataSet that ZaprXmlDB keeps in Zapr.dat: the shares made into server groups, the
    /// joined groups and the installed plug-ins.
    /// </summary>
    public class ZaprDataSet : DataSet
    {
        public ZaprDataSet()
        {
            // If the set is written and read as XML, the DataSet, table and column names become
            // element names. Renaming any of them stops earlier files from loading into these
            // columns.
            DataSetName = "ZaprDataSet";

            DataTable items = Tables.Add("ShareItems");
            // Rows are numbered 1, 2, 3 as they are added. As the primary key, a duplicate ItemID
            // is refused.
            DataColumn itemID = items.Columns.Add("ItemID", typeof(int));
            itemID.AutoIncrement = true;
            itemID.AutoIncrementSeed = 1;
            items.PrimaryKey = new DataColumn[] { itemID };
            // Columns left unset on a new row hold DBNull, not 0 or an empty string.
            items.Columns.Add("UserID", typeof(int));
            items.Columns.Add("GroupID", typeof(int));
            items.Columns.Add("Security", typeof(int));
            items.Columns.Add("Password", typeof(string));
            items.Columns.Add("LocalPath", typeof(string));
            items.Columns.Add("HashCode", typeof(string));
            items.Columns.Add("IsDirectory", typeof(bool));
            items.Columns.Add("Title", typeof(string));
            items.Columns.Add("Description", typeof(string));
            items.Columns.Add("Tags", typeof(string));
            items.Columns.Add("CreateDateTime", typeof(DateTime));
            items.Columns.Add("LastModifyDateTime", typeof(DateTime));
            items.Columns.Add("Thumbnail", typeof(string));
            items.Columns.Add("ThumbnailSize", typeof(int));
            items.Columns.Add("PageView", typeof(int));
            items.Columns.Add("Download", typeof(int));

            // Neither this table nor Plugins has a primary key, so two rows with the same GroupID
            // or FileName are both kept.
            DataTable groups = Tables.Add("Groups");
            groups.Columns.Add("GroupID", typeof(int));
            groups.Columns.Add("UserID", typeof(int));
            groups.Columns.Add("GroupLang", typeof(string));
            groups.Columns.Add("GroupName", typeof(string));
            groups.Columns.Add("Description", typeof(string));
            groups.Columns.Add("JoinDateTime", typeof(DateTime));
            groups.Columns.Add("Icon", typeof(string));
            groups.Columns.Add("IconSet", typeof(string));
            // These counters are long here but int in ShareItems.
            groups.Columns.Add("ShareCount", typeof(long));
            groups.Columns.Add("PageView", typeof(long));
            groups.Columns.Add("Download", typeof(long));
            groups.Columns.Add("SortColumn", typeof(int));
            groups.Columns.Add("SortOrder", typeof(int));

            DataTable plugins = Tables.Add("Plugins");
            plugins.Columns.Add("FileName", typeof(string));
            plugins.Columns.Add("UserID", typeof(int));
            plugins.Columns.Add("InstallDateTime", typeof(DateTime));
            plugins.Columns.Add("Name", typeof(string));
            plugins.Columns.Add("Author", typeof(string));
            plugins.Columns.Add("Version", typeof(string));
            plugins.Columns.Add("Description", typeof(string));
            plugins.Columns.Add("Url", typeof(string));
            plugins.Columns.Add("Enable", typeof(bool));
            plugins.Columns.Add("Config", typeof(string));
        }
    }
}
