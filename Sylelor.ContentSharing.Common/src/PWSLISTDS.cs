using System;
using System.Data;

namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// Typed DataSet of a LISTLINKS answer: one ListLinks row per shared item.
    /// </summary>
    public class PWSLISTDS : DataSet
    {
        private readonly ListLinksDataTable tableListLinks;

        public PWSLISTDS()
        {
            DataSetName = "PWSLISTDS";
            tableListLinks = new ListLinksDataTable();
            Tables.Add(tableListLinks);
        }

        public ListLinksDataTable ListLinks
        {
            get { return tableListLinks; }
        }

        public class ListLinksDataTable : DataTable
        {
            /// <summary>
            /// There is no primary key, so the same item can appear twice. FileSize and
            /// LastModified are strings, so sorting on them is by text: "10" comes before "9".
            /// </summary>
            public ListLinksDataTable() : base("ListLinks")
            {
                Columns.Add("Thumbnail", typeof(byte[]));
                Columns.Add("DisplayName", typeof(string));
                Columns.Add("CallbackURL", typeof(string));
                Columns.Add("FileName", typeof(string));
                Columns.Add("Comments", typeof(string));
                Columns.Add("FileSize", typeof(string));
                Columns.Add("LastModified", typeof(string));
                Columns.Add("Status", typeof(int));
            }

            /// <summary>
            /// The row is detached and is not in the table until AddListLinksRow adds it.
            /// </summary>
            public ListLinksRow NewListLinksRow()
            {
                return (ListLinksRow)NewRow();
            }

            public void AddListLinksRow(ListLinksRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// This override, with NewRowFromBuilder, makes NewRow build a ListLinksRow, so the
            /// cast in NewListLinksRow holds.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ListLinksRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ListLinksRow(builder);
            }
        }

        public class ListLinksRow : DataRow
        {
            internal ListLinksRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
