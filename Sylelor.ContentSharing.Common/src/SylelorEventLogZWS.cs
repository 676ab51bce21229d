using System.Diagnostics;
namespace Sylelor.ContentSharing.Common
{
#if !V1
	/// <summary>
	/// EventLog for ContentSharing Service
	/// </summary>
	public class SylelorEventLogZWS
	{
        #region Public Methods.

        private TextWriterTraceListener ZWSListener = new TextWriterTraceListener();

		private SylelorEventLogZWS()
		{
		}

        public static SylelorEventLogZWS sylelorEventLog = new SylelorEventLogZWS();


		public static void WriteEntry(string message)
		{
		}
		#endregion
	}
#endif
}
