/*
 * Holds five in-memory tables: contacts keyed by email, devices keyed by device code,
 * contact-to-device links keyed by the pair, groups keyed by id, and group membership keyed by
 * group and email. Each table subclass sets its columns and primary key in its constructor, and
 * overrides row creation so that NewRow hands back the matching typed row class. Callers create a
 * detached row with the table's New method, fill it, then attach it with the Add method, and the
 * FindBy methods look rows up by their key. No relations are declared between the tables, so the
 * link tables hold keys only and nothing cascades on delete.
 */
using System;
using System.Data;

namespace EvteNix.XMLSchema
{
    /// <summary>
    /// The main window's in-memory view of the contacts, their devices and the local groups: typed
    /// tables with only the columns, keys and members the program uses.
    /// </summary>
    public class DsSylelor : DataSet
    {
        /// <summary>
        /// Each instance creates its own five tables, because a DataTable can belong to only one
        /// DataSet and so cannot be shared with another set.
        /// </summary>
        private readonly ZgClientTableDataTable _ZgClientTable = new ZgClientTableDataTable();
        private readonly DeviceTableDataTable _DeviceTable = new DeviceTableDataTable();
        private readonly ZgClientAndDeviceDataTable _ZgClientAndDevice = new ZgClientAndDeviceDataTable();
        private readonly GroupTableDataTable _GroupTable = new GroupTableDataTable();
        private readonly GroupAndContactDataTable _GroupAndContact = new GroupAndContactDataTable();

        public DsSylelor()
        {
            // The set and table names become the element names when the set is written to or read
            // from XML.
            DataSetName = "DsSylelor";
            // Tables are added in this order, so Tables[0] is the contact table and Tables[4] the
            // membership table.
            Tables.Add(_ZgClientTable);
            Tables.Add(_DeviceTable);
            Tables.Add(_ZgClientAndDevice);
            Tables.Add(_GroupTable);
            Tables.Add(_GroupAndContact);
        }

        /// <summary>
        /// Each property returns the same table object for the life of the set, so rows added
        /// through it also show up in Tables.
        /// </summary>
        public ZgClientTableDataTable ZgClientTable { get { return _ZgClientTable; } }
        public DeviceTableDataTable DeviceTable { get { return _DeviceTable; } }
        public ZgClientAndDeviceDataTable ZgClientAndDevice { get { return _ZgClientAndDevice; } }
        public GroupTableDataTable GroupTable { get { return _GroupTable; } }
        public GroupAndContactDataTable GroupAndContact { get { return _GroupAndContact; } }

        public class ZgClientTableDataTable : DataTable, System.Collections.IEnumerable
        {
            public ZgClientTableDataTable() : base("ZgClientTable")
            {
                Columns.Add("UserEmail", typeof(string));
                Columns.Add("UserName", typeof(string));
                Columns.Add("NickName", typeof(string));
                // Not part of the key, so several contacts may carry the same ZgClientID value.
                Columns.Add("ZgClientID", typeof(int));
                Columns.Add("RecordIndex", typeof(int));
                Columns.Add("IsRegistered", typeof(bool));
                Columns.Add("IsBlock", typeof(bool));
                Columns.Add("Isvisible", typeof(bool));
                Columns.Add("IsLogin", typeof(bool));
                Columns.Add("PublicKey", typeof(string));
                Columns.Add("NewFilesForMe", typeof(int));
                Columns.Add("LastNewFilesForMe", typeof(int));
                // The set does not link this column to GroupTable or GroupAndContact.
                Columns.Add("GroupID", typeof(int));
                // Setting the key makes UserEmail unique and non-null, so adding a second row with
                // the same email throws ConstraintException and adding one with no email throws
                // NoNullAllowedException. With the default case-insensitive comparison, "A@x" and
                // "a@x" count as the same key.
                PrimaryKey = new DataColumn[] { Columns["UserEmail"] };
            }

            /// <summary>
            /// Throws IndexOutOfRangeException when index is outside 0 to Rows.Count - 1. The cast
            /// holds because every row of this table is built by NewRowFromBuilder below.
            /// </summary>
            public ZgClientTableRow this[int index] { get { return (ZgClientTableRow)Rows[index]; } }
            /// <summary>
            /// The new row is detached: its fields are DBNull, so the getters return null, 0 or
            /// false, and it is not in Rows and cannot be found until AddZgClientTableRow attaches
            /// it.
            /// </summary>
            public ZgClientTableRow NewZgClientTableRow() { return (ZgClientTableRow)NewRow(); }
            /// <summary>
            /// The key checks run here, not when the row's fields are set.
            /// </summary>
            public void AddZgClientTableRow(ZgClientTableRow row) { Rows.Add(row); }
            /// <summary>
            /// Removes the row outright instead of marking it Deleted, so no pending change is left
            /// for AcceptChanges or GetChanges.
            /// </summary>
            public void RemoveZgClientTableRow(ZgClientTableRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null when no row has the email. Because of the case-insensitive comparison,
            /// a lookup that differs only in letter case still matches.
            /// </summary>
            public ZgClientTableRow FindByUserEmail(string userEmail) { return (ZgClientTableRow)Rows.Find(new object[] { userEmail }); }
            /// <summary>
            /// Yields each row as object, so callers cast it to ZgClientTableRow.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
            protected override Type GetRowType() { return typeof(ZgClientTableRow); }
            /// <summary>
            /// NewRow calls this to build each row, which is why the casts to ZgClientTableRow
            /// above hold for rows this table made.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ZgClientTableRow(builder); }
        }

        public class ZgClientTableRow : DataRow
        {
            internal ZgClientTableRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Each getter turns DBNull into the type's default, so an unset IsBlock reads as false
            /// and an unset ZgClientID as 0, the same as stored values. Use IsNull with the column
            /// name to tell them apart.
            /// </summary>
            public string UserEmail { get { return IsNull("UserEmail") ? default(string) : (string)this["UserEmail"]; } set { this["UserEmail"] = value; } }
            public string UserName { get { return IsNull("UserName") ? default(string) : (string)this["UserName"]; } set { this["UserName"] = value; } }
            public string NickName { get { return IsNull("NickName") ? default(string) : (string)this["NickName"]; } set { this["NickName"] = value; } }
            public int ZgClientID { get { return IsNull("ZgClientID") ? default(int) : (int)this["ZgClientID"]; } set { this["ZgClientID"] = value; } }
            public int RecordIndex { get { return IsNull("RecordIndex") ? default(int) : (int)this["RecordIndex"]; } set { this["RecordIndex"] = value; } }
            public bool IsRegistered { get { return IsNull("IsRegistered") ? default(bool) : (bool)this["IsRegistered"]; } set { this["IsRegistered"] = value; } }
            public bool IsBlock { get { return IsNull("IsBlock") ? default(bool) : (bool)this["IsBlock"]; } set { this["IsBlock"] = value; } }
            public bool Isvisible { get { return IsNull("Isvisible") ? default(bool) : (bool)this["Isvisible"]; } set { this["Isvisible"] = value; } }
            public bool IsLogin { get { return IsNull("IsLogin") ? default(bool) : (bool)this["IsLogin"]; } set { this["IsLogin"] = value; } }
            public string PublicKey { get { return IsNull("PublicKey") ? default(string) : (string)this["PublicKey"]; } set { this["PublicKey"] = value; } }
            public int NewFilesForMe { get { return IsNull("NewFilesForMe") ? default(int) : (int)this["NewFilesForMe"]; } set { this["NewFilesForMe"] = value; } }
            public int LastNewFilesForMe { get { return IsNull("LastNewFilesForMe") ? default(int) : (int)this["LastNewFilesForMe"]; } set { this["LastNewFilesForMe"] = value; } }
            public int GroupID { get { return IsNull("GroupID") ? default(int) : (int)this["GroupID"]; } set { this["GroupID"] = value; } }
        }

        public class DeviceTableDataTable : DataTable, System.Collections.IEnumerable
        {
            public DeviceTableDataTable() : base("DeviceTable")
            {
                // ZgClientAndDevice keeps its own PrivateIpAddress and PublicIpAddress for each
                // contact-device pair, and those are separate columns from the ones in this table.
                Columns.Add("DeviceCode", typeof(string));
                Columns.Add("DeviceName", typeof(string));
                Columns.Add("IsLogin", typeof(bool));
                Columns.Add("RecordIndex", typeof(int));
                Columns.Add("PublicKey", typeof(string));
                Columns.Add("PublicIpAddress", typeof(string));
                Columns.Add("PrivateIpAddress", typeof(string));
                Columns.Add("NewFilesForMe", typeof(int));
                // This column holds a DateTime, unlike the int column of the same name in the
                // contact table.
                Columns.Add("LastNewFilesForMe", typeof(System.DateTime));
                // As with the contact table, adding a duplicate or empty DeviceCode throws.
                PrimaryKey = new DataColumn[] { Columns["DeviceCode"] };
            }

            public DeviceTableRow this[int index] { get { return (DeviceTableRow)Rows[index]; } }
            public DeviceTableRow NewDeviceTableRow() { return (DeviceTableRow)NewRow(); }
            public void AddDeviceTableRow(DeviceTableRow row) { Rows.Add(row); }
            public void RemoveDeviceTableRow(DeviceTableRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null when the code is absent.
            /// </summary>
            public DeviceTableRow FindByDeviceCode(string deviceCode) { return (DeviceTableRow)Rows.Find(new object[] { deviceCode }); }
            public System.Collections.IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
            protected override Type GetRowType() { return typeof(DeviceTableRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DeviceTableRow(builder); }
        }

        public class DeviceTableRow : DataRow
        {
            internal DeviceTableRow(DataRowBuilder builder) : base(builder) { }
            public string DeviceCode { get { return IsNull("DeviceCode") ? default(string) : (string)this["DeviceCode"]; } set { this["DeviceCode"] = value; } }
            public string DeviceName { get { return IsNull("DeviceName") ? default(string) : (string)this["DeviceName"]; } set { this["DeviceName"] = value; } }
            public bool IsLogin { get { return IsNull("IsLogin") ? default(bool) : (bool)this["IsLogin"]; } set { this["IsLogin"] = value; } }
            public int RecordIndex { get { return IsNull("RecordIndex") ? default(int) : (int)this["RecordIndex"]; } set { this["RecordIndex"] = value; } }
            public string PublicKey { get { return IsNull("PublicKey") ? default(string) : (string)this["PublicKey"]; } set { this["PublicKey"] = value; } }
            public string PublicIpAddress { get { return IsNull("PublicIpAddress") ? default(string) : (string)this["PublicIpAddress"]; } set { this["PublicIpAddress"] = value; } }
            public string PrivateIpAddress { get { return IsNull("PrivateIpAddress") ? default(string) : (string)this["PrivateIpAddress"]; } set { this["PrivateIpAddress"] = value; } }
            public int NewFilesForMe { get { return IsNull("NewFilesForMe") ? default(int) : (int)this["NewFilesForMe"]; } set { this["NewFilesForMe"] = value; } }
            /// <summary>
            /// An unset value reads as DateTime.MinValue, which cannot be told apart from a stored
            /// MinValue.
            /// </summary>
            public System.DateTime LastNewFilesForMe { get { return IsNull("LastNewFilesForMe") ? default(System.DateTime) : (System.DateTime)this["LastNewFilesForMe"]; } set { this["LastNewFilesForMe"] = value; } }
        }

        public class ZgClientAndDeviceDataTable : DataTable, System.Collections.IEnumerable
        {
            public ZgClientAndDeviceDataTable() : base("ZgClientAndDevice")
            {
                Columns.Add("UserEmail", typeof(string));
                Columns.Add("DeviceCode", typeof(string));
                Columns.Add("PrivateIpAddress", typeof(string));
                Columns.Add("PingIpAddress", typeof(string));
                Columns.Add("PublicIpAddress", typeof(string));
                // A plain column: nothing in the set updates it when the row changes.
                Columns.Add("LastUpdate", typeof(System.DateTime));
                Columns.Add("IsLogin", typeof(bool));
                // The composite key allows many rows per contact and many per device, but only one
                // per pair. Adding ("a", "D1") twice throws ConstraintException, while ("a", "D2")
                // and ("b", "D1") are both accepted.
                PrimaryKey = new DataColumn[] { Columns["UserEmail"], Columns["DeviceCode"] };
            }

            public ZgClientAndDeviceRow this[int index] { get { return (ZgClientAndDeviceRow)Rows[index]; } }
            public ZgClientAndDeviceRow NewZgClientAndDeviceRow() { return (ZgClientAndDeviceRow)NewRow(); }
            public void AddZgClientAndDeviceRow(ZgClientAndDeviceRow row) { Rows.Add(row); }
            public void RemoveZgClientAndDeviceRow(ZgClientAndDeviceRow row) { Rows.Remove(row); }
            /// <summary>
            /// Values go in key order, email first and then device code. Returns null when the pair
            /// is absent.
            /// </summary>
            public ZgClientAndDeviceRow FindByUserEmailDeviceCode(string userEmail, string deviceCode) { return (ZgClientAndDeviceRow)Rows.Find(new object[] { userEmail, deviceCode }); }
            public System.Collections.IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
            protected override Type GetRowType() { return typeof(ZgClientAndDeviceRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ZgClientAndDeviceRow(builder); }
        }

        public class ZgClientAndDeviceRow : DataRow
        {
            internal ZgClientAndDeviceRow(DataRowBuilder builder) : base(builder) { }
            public string UserEmail { get { return IsNull("UserEmail") ? default(string) : (string)this["UserEmail"]; } set { this["UserEmail"] = value; } }
            public string DeviceCode { get { return IsNull("DeviceCode") ? default(string) : (string)this["DeviceCode"]; } set { this["DeviceCode"] = value; } }
            public string PrivateIpAddress { get { return IsNull("PrivateIpAddress") ? default(string) : (string)this["PrivateIpAddress"]; } set { this["PrivateIpAddress"] = value; } }
            public string PingIpAddress { get { return IsNull("PingIpAddress") ? default(string) : (string)this["PingIpAddress"]; } set { this["PingIpAddress"] = value; } }
            public string PublicIpAddress { get { return IsNull("PublicIpAddress") ? default(string) : (string)this["PublicIpAddress"]; } set { this["PublicIpAddress"] = value; } }
            public System.DateTime LastUpdate { get { return IsNull("LastUpdate") ? default(System.DateTime) : (System.DateTime)this["LastUpdate"]; } set { this["LastUpdate"] = value; } }
            public bool IsLogin { get { return IsNull("IsLogin") ? default(bool) : (bool)this["IsLogin"]; } set { this["IsLogin"] = value; } }
        }

        public class GroupTableDataTable : DataTable, System.Collections.IEnumerable
        {
            public GroupTableDataTable() : base("GroupTable")
            {
                // Group ids are supplied by the caller: the column has no AutoIncrement, so the
                // caller must pick an unused id or the add throws.
                Columns.Add("GroupID", typeof(int));
                Columns.Add("GroupName", typeof(string));
                PrimaryKey = new DataColumn[] { Columns["GroupID"] };
            }

            public GroupTableRow this[int index] { get { return (GroupTableRow)Rows[index]; } }
            public GroupTableRow NewGroupTableRow() { return (GroupTableRow)NewRow(); }
            public void AddGroupTableRow(GroupTableRow row) { Rows.Add(row); }
            /// <summary>
            /// Removing a group leaves its GroupAndContact rows in place, since the set declares no
            /// relation between the tables.
            /// </summary>
            public void RemoveGroupTableRow(GroupTableRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null when no group has the id.
            /// </summary>
            public GroupTableRow FindByGroupID(int groupID) { return (GroupTableRow)Rows.Find(new object[] { groupID }); }
            public System.Collections.IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
            protected override Type GetRowType() { return typeof(GroupTableRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupTableRow(builder); }
        }

        public class GroupTableRow : DataRow
        {
            internal GroupTableRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// An unset GroupID reads as 0, but a key column cannot be unset once the row is in the
            /// table.
            /// </summary>
            public int GroupID { get { return IsNull("GroupID") ? default(int) : (int)this["GroupID"]; } set { this["GroupID"] = value; } }
            public string GroupName { get { return IsNull("GroupName") ? default(string) : (string)this["GroupName"]; } set { this["GroupName"] = value; } }
        }

        public class GroupAndContactDataTable : DataTable, System.Collections.IEnumerable
        {
            public GroupAndContactDataTable() : base("GroupAndContact")
            {
                Columns.Add("GroupID", typeof(int));
                Columns.Add("UserEmail", typeof(string));
                // One row per (group, contact) pair: a contact can be in several groups, but
                // adding the same pair twice throws ConstraintException.
                PrimaryKey = new DataColumn[] { Columns["GroupID"], Columns["UserEmail"] };
            }

            public GroupAndContactRow this[int index] { get { return (GroupAndContactRow)Rows[index]; } }
            public GroupAndContactRow NewGroupAndContactRow() { return (GroupAndContactRow)NewRow(); }
            public void AddGroupAndContactRow(GroupAndContactRow row) { Rows.Add(row); }
            public void RemoveGroupAndContactRow(GroupAndContactRow row) { Rows.Remove(row); }
            /// <summary>
            /// Key order is group id, then email.
            /// </summary>
            public GroupAndContactRow FindByGroupIDUserEmail(int groupID, string userEmail) { return (GroupAndContactRow)Rows.Find(new object[] { groupID, userEmail }); }
            public System.Collections.IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
            protected override Type GetRowType() { return typeof(GroupAndContactRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupAndContactRow(builder); }
        }

        public class GroupAndContactRow : DataRow
        {
            internal GroupAndContactRow(DataRowBuilder builder) : base(builder) { }
            public int GroupID { get { return IsNull("GroupID") ? default(int) : (int)this["GroupID"]; } set { this["GroupID"] = value; } }
            public string UserEmail { get { return IsNull("UserEmail") ? default(string) : (string)this["UserEmail"]; } set { this["UserEmail"] = value; } }
        }
    }
}
