using System;
using System.Data;

namespace Sylelor.ContentSharing.Common.Dataset
{
    /// <summary>
    /// Typed DataSet of the localized error-message table (Template_ErrorMessage), one row per
    /// error code.
    /// </summary>
    public class ZaprErrorMessage : DataSet
    {
        private ZaprErrorMessagesDataTable tableZaprErrorMessages;

        public ZaprErrorMessage()
        {
            DataSetName = "ZaprErrorMessage";
            tableZaprErrorMessages = new ZaprErrorMessagesDataTable();
            Tables.Add(tableZaprErrorMessages);
        }

        public ZaprErrorMessagesDataTable ZaprErrorMessages
        {
            get { return tableZaprErrorMessages; }
        }

        public class ZaprErrorMessagesDataTable : DataTable
        {
            public ZaprErrorMessagesDataTable() : base("ZaprErrorMessages")
            {
                DataColumn code = Columns.Add("ErrorCode", typeof(int));
                Columns.Add("MessageText", typeof(string));
                Columns.Add("Titile", typeof(string));
                Columns.Add("HelpLink", typeof(string));
                Columns.Add("Caption", typeof(string));
                Columns.Add("CheckBoxMessage", typeof(string));
                Columns.Add("ButtonType", typeof(string));
                // ErrorCode is the key. A second row with the same code throws
                // ConstraintException, and Rows.Find needs this key to work.
                PrimaryKey = new DataColumn[] { code };
            }

            /// <summary>
            /// Returns null when no row has that code.
            /// </summary>
            public ZaprErrorMessagesRow FindByErrorCode(int errorCode)
            {
                return (ZaprErrorMessagesRow)Rows.Find(errorCode);
            }

            /// <summary>
            /// These two overrides make every row of this table a ZaprErrorMessagesRow, which the
            /// cast in FindByErrorCode relies on.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ZaprErrorMessagesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ZaprErrorMessagesRow(builder);
            }
        }

        public class ZaprErrorMessagesRow : DataRow
        {
            internal ZaprErrorMessagesRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// A DBNull cell comes back as null instead of throwing on the string cast.
            /// </summary>
            string Text(string column)
            {
                return IsNull(column) ? null : (string)this[column];
            }

            public string MessageText { get { return Text("MessageText"); } }
            public string Titile { get { return Text("Titile"); } }
            public string HelpLink { get { return Text("HelpLink"); } }
            public string Caption { get { return Text("Caption"); } }
            public string CheckBoxMessage { get { return Text("CheckBoxMessage"); } }
            public string ButtonType { get { return Text("ButtonType"); } }
        }
    }
}
