/*
 * Holds four strings (IP address, mask, gateway, MAC address) and a long speed as plain get/set
 * properties; setters store values without checks, so the strings start null and Speed starts at
 * zero.
 */
namespace Sylelor.ContentSharing.Common.Objects
{
	/// <summary>
	/// Summary description for ObjectIPInfo.
	/// </summary>
	public class ObjectIPInfo
	{
		#region Fields

		private string _IPAddress;
		private string _Mask;
		private string _GateWay;
		private string _MACAddress;
		/// <summary>
		/// No unit for Speed is defined here; it keeps whatever long the caller assigns.
		/// </summary>
		private long _Speed;

		#endregion

		#region Constructor

		public ObjectIPInfo()
		{
		}

		#endregion

		#region Properties

		public long Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}

		public string IPAddress
		{
			get { return _IPAddress; }
			set { _IPAddress = value; }
		}

		public string Mask
		{
			get { return _Mask; }
			set { _Mask = value; }
		}

		public string GateWay
		{
			get { return _GateWay; }
			set { _GateWay = value; }
		}

		public string MACAddress
		{
			get { return _MACAddress; }
			set { _MACAddress = value; }
		}

		#endregion
	}
}
