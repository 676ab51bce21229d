/*
 * Holds one typed DsSylelor data set, shared through GetInstace, and fills its five tables from
 * domain objects. Each Add method creates a detached row from the matching table and lets
 * DataConverting.LoadObjectToDataSet copy the object's values into it. It then adds the row to the
 * table and returns it to the caller. The Get methods give views over these same tables, so rows
 * added later, or removed by ClearDataSet, show up in views already handed out. Dispose releases
 * the data set held by this instance.
 */
using System.Data;
using System.Globalization;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Common;
using EvteNix.Global;

namespace EvteNix.XMLSchema
{
    public class DataSetAPI
    {
        private DsSylelor _dsSylelor1;
        private static DataSetAPI _DataSetAPIInstace;

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call; the constructor stays public, so instances built directly hold their own
        /// separate data sets.
        /// </summary>
        public static DataSetAPI GetInstace()
        {
            if (_DataSetAPIInstace == null)
            {
                _DataSetAPIInstace = new DataSetAPI();
            } 
            return _DataSetAPIInstace;
        }

        public DataSetAPI()
        {
            _dsSylelor1 = new DsSylelor();
            _dsSylelor1.DataSetName = "DsSylelor";
            // Fixing the locale to en-US makes string comparison, sorting and filtering in the
            // data set behave the same whatever culture the machine runs under.
            _dsSylelor1.Locale = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            _dsSylelor1.Dispose(); 
        }

        public DsSylelor DsSylelor1
        {
            get
            {
                return _dsSylelor1;
            }
        }

        public DsSylelor.GroupTableRow AddGroup(ObjGroup objGroup)
        {
            // The new row stays detached until AddGroupTableRow, so its values are filled first;
            // if loading throws, the table is left unchanged.
            DsSylelor.GroupTableRow row = _dsSylelor1.GroupTable.NewGroupTableRow();
            DataConverting.LoadObjectToDataSet(objGroup, row, true);
            _dsSylelor1.GroupTable.AddGroupTableRow(row);

            return row;
        }

        /// <summary>
        /// Uses the same ObjGroup type as AddGroup, so calling both puts one group into two tables.
        /// </summary>
        public DsSylelor.GroupAndContactRow AddGroupAndContact(ObjGroup objGroup)
        {
            DsSylelor.GroupAndContactRow row = _dsSylelor1.GroupAndContact.NewGroupAndContactRow();
            DataConverting.LoadObjectToDataSet(objGroup, row, true);
            _dsSylelor1.GroupAndContact.AddGroupAndContactRow(row); 
            
            return row; 
        }

        /// <summary>
        /// Follows the same three steps as AddGroup; AddContactAndDevice and AddDevice take the
        /// same ObjectContactDevice, so one object can be loaded into up to three tables.
        /// </summary>
        public DsSylelor.ZgClientTableRow AddContact(ObjectContactDevice objContactDevice)
        {
            DsSylelor.ZgClientTableRow row = _dsSylelor1.ZgClientTable.NewZgClientTableRow();
            DataConverting.LoadObjectToDataSet(objContactDevice, row, true);
            _dsSylelor1.ZgClientTable.AddZgClientTableRow(row);

            return row;
        }

        public DsSylelor.ZgClientAndDeviceRow AddContactAndDevice(ObjectContactDevice objContactDevice)
        {
            DsSylelor.ZgClientAndDeviceRow row = _dsSylelor1.ZgClientAndDevice.NewZgClientAndDeviceRow();
            DataConverting.LoadObjectToDataSet(objContactDevice, row, true);
            _dsSylelor1.ZgClientAndDevice.AddZgClientAndDeviceRow(row); 

            return row; 
        }

        public DsSylelor.DeviceTableRow AddDevice(ObjectContactDevice objContactDevice)
        {
            DsSylelor.DeviceTableRow row = _dsSylelor1.DeviceTable.NewDeviceTableRow();
            DataConverting.LoadObjectToDataSet(objContactDevice, row, true);
            _dsSylelor1.DeviceTable.AddDeviceTableRow(row);

            return row;
        }

        /// <summary>
        /// DataSet.Clear removes every row from every table but keeps the schema, so the tables
        /// stay usable for later Add calls.
        /// </summary>
        public void ClearDataSet()
        {
            _dsSylelor1.Clear(); 
        }

        public DataView GetGroupDataView()
        {
            // Each call returns a new view with no filter or sort over the live table, so a sort
            // or filter set on one view leaves the others untouched.
            DataView dataview = new DataView();
            dataview.Table = _dsSylelor1.GroupTable; 
            return dataview;
        }

        public DataView GetDeviceDataView()
        {
            DataView dataview = new DataView();
            dataview.Table = _dsSylelor1.DeviceTable;
            return dataview;
        }

        public DataView GetContactDataView()
        {
            DataView dataview = new DataView();
            dataview.Table = _dsSylelor1.ZgClientTable;
            return dataview;
        }

        public DataView GetContactAndDeviceDataView()
        {
            DataView dataview = new DataView();
            dataview.Table = _dsSylelor1.ZgClientAndDevice;
            return dataview;
        }

        public DataView GetGroupAndContactDataView()
        {
            DataView dataview = new DataView();
            dataview.Table = _dsSylelor1.GroupAndContact;
            return dataview;
        }
    }
}
