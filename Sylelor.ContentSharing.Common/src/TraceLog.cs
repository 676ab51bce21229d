using System;
using System.IO;
using System.Diagnostics;

namespace Sylelor.ContentSharing.Common
{
#if !V1
	/// <summary>
	/// Traces the text logs to different files on the basis of the component.
	/// </summary>
	public class TraceLog
	{
		#region Variables

		private static TextWriterTraceListener CommonListener;
		private static TextWriterTraceListener ClientListener;
		private static TextWriterTraceListener AppShellListener;
		private static TextWriterTraceListener AppCommonShellListener;
		private static TextWriterTraceListener PWSListener;

		#endregion
		
		#region Constructor

		public TraceLog(){}

		#endregion

		#region Private Methods

		private static TextWriterTraceListener GetDebugListener()
		{
			if( CommonListener == null )
			{
				string absoluteFileName=Path.Combine(Environment.CurrentDirectory, Environment.UserName + "_CommonLog.txt");
				FileStream fs = new FileStream(absoluteFileName, FileMode.OpenOrCreate);
				CommonListener = new TextWriterTraceListener(fs);
				System.Diagnostics.Trace.Listeners.Add(CommonListener);
			}
			return CommonListener;
		}

		private static TextWriterTraceListener GetClientListener()
		{
			if( ClientListener == null )
			{
				string absoluteFileName=Path.Combine(Environment.CurrentDirectory, Environment.UserName + "_ClientLog.txt");
				FileStream fs = new FileStream(absoluteFileName, FileMode.OpenOrCreate);
				ClientListener = new TextWriterTraceListener(fs);
				System.Diagnostics.Trace.Listeners.Add(ClientListener);
			}
			return ClientListener;
		}

		private static TextWriterTraceListener GetAppShellListener()
		{
			if( AppShellListener == null )
			{
				string absoluteFileName=Path.Combine(Environment.CurrentDirectory, Environment.UserName + "_AppShellLog.txt");
				FileStream fs = new FileStream(absoluteFileName, FileMode.OpenOrCreate);
				AppShellListener = new TextWriterTraceListener(fs);
				System.Diagnostics.Trace.Listeners.Add(AppShellListener);
			}
			return AppShellListener;
		}

		private static TextWriterTraceListener GetAppShellCommonListener()
		{
			if( AppCommonShellListener == null )
			{
				string absoluteFileName=Path.Combine(Environment.CurrentDirectory, Environment.UserName + "_AppShellCommonLog.txt");
				FileStream fs = new FileStream(absoluteFileName, FileMode.OpenOrCreate);
				AppCommonShellListener = new TextWriterTraceListener(fs);
				System.Diagnostics.Trace.Listeners.Add(AppCommonShellListener);
			}
			return AppCommonShellListener;
		}

		/// <summary>
		/// Absolute path for the SylelorWebServicePublish log file is specified here.
		/// </summary>
		public static TextWriterTraceListener GetPWSListener()
		{
			if( PWSListener == null )
			{
				string absoluteFileName=Path.Combine(Environment.CurrentDirectory, Environment.UserName + "_PWSLog.txt");
				FileStream fs = new FileStream(absoluteFileName, FileMode.OpenOrCreate);
				PWSListener = new TextWriterTraceListener(fs);
				System.Diagnostics.Trace.Listeners.Add(PWSListener);
			}
			return PWSListener;
		}

		#endregion

		#region Public Methods

		public static void WriteToTrace(string message)
		{
		}

		public static void WriteToExceptionLog(string message)
		{
		}

		public static void WriteForAppShell(string message)
		{
		}

		public static void WriteForAppShellCommon(string message)
		{
		}

		public static void WriteForPWS(string message)
		{
		}

		public static void CloseListeners()
		{
            if (CommonListener != null)
            {
				System.Diagnostics.Trace.Listeners.Remove( CommonListener );
				CommonListener.Close();
			}

            if (ClientListener != null)
            {
				System.Diagnostics.Trace.Listeners.Remove( ClientListener );
				ClientListener.Close();
			}

            if (AppShellListener != null)
            {
				System.Diagnostics.Trace.Listeners.Remove( AppShellListener );
				AppShellListener.Close();
			}
			
            if (PWSListener != null)
            {
				System.Diagnostics.Trace.Listeners.Remove( PWSListener);
				PWSListener.Close();
			}

            if (AppCommonShellListener != null)
            {
				System.Diagnostics.Trace.Listeners.Remove( AppCommonShellListener );
				AppCommonShellListener.Close();
			}
		}
		#endregion
	}
#endif

}
