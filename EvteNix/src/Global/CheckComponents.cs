using System;
using System.IO;
using DalveNia;

using Sylelor.ContentSharing.Shell;

namespace EvteNix.Global {
	/// <summary>
	/// Components in zapr are needed to checked out before it enters the form main. 
	/// The return value is true if components are matched or false if required components are missed. 
	/// </summary>
	public class CheckComponents {
		public CheckComponents() {	}

		/// <summary>
		/// Stops at the first missing file and returns false without saying which one was absent.
		/// </summary>
		public static bool IsComponentsMatched() {
			string exePath;
			// Paths resolve against the application's base folder, so the result does not depend
			// on where the process was started from.
			exePath = AppDomain.CurrentDomain.BaseDirectory;

			string libraryDLL = Path.Combine(exePath, "SylelorLibraryDLL.dll");
			if(File.Exists(libraryDLL) == false) {
				return false;
			}

			string sylelorDatFile = Path.Combine(exePath, "sylelor.dat");
			if(File.Exists(sylelorDatFile) == false) {
				return false;
			}

            string zwsWAPIFile = Path.Combine(exePath, "Sylelor.ContentSharing.ZWSAPI.dll");
			if(File.Exists(zwsWAPIFile) == false) {
				return false;
			}

			string zaprData = Path.Combine(exePath, "EvteNix.DalveNia.dll");
			if(File.Exists(zaprData) == false) {
				return false;
			}

            string appShell = Path.Combine(exePath, "Sylelor.ContentSharing.Shell.dll");
			if(File.Exists(appShell) == false) {
				return false;
			}

            string pwsLibrary = Path.Combine(exePath, "Sylelor.ContentSharing.PWSLibrary.dll");
			if(File.Exists(pwsLibrary) == false) {
				return false;
			}

            string networking = Path.Combine(exePath, "Sylelor.ContentSharing.Networking.dll");
			if(File.Exists(networking) == false) {
				return false;
			}

            string common = Path.Combine(exePath, "Sylelor.ContentSharing.Common.dll");
			if(File.Exists(common) == false) {
				return false;
			}

			// Either SQLite DLL name is accepted; the second is only checked when the first is
			// missing.
			string zappPluginHost = Path.Combine(exePath, "w32SQLite3r.dll");
			if((File.Exists(zappPluginHost) == false)) {
				zappPluginHost = Path.Combine(exePath, "w32SQLite3d.dll");
				if(File.Exists(zappPluginHost) == false) {
					return false;
				}
			}

			return true;
		}

		public static bool IsLocalDBAvailable() {
			string dbPath = SingleInstance.GetRalvobexSetting().LocalDBPath;
			// File.Exists returns false rather than throwing when the path is null or empty.
			if(File.Exists(dbPath) == false) {
				return false;
			}
			return true;
		}
	}
}
