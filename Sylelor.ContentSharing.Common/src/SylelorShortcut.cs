using System;
using System.IO;
using IWshRuntimeLibrary;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
    /// This class defines the methods used for changing the Activation state of the Sylelor on which it has been shared.
	/// </summary>
	public class SylelorShortcut
	{
        ///<summary>
        ///This method defines the creation of an shortcut for Sylelor in the specified folder path parameter once the Sylelor is activated.(Absolute path of the shortcut directory is required).
        ///</summary>
		public static void CreateShortcut(string folder, string name, string target, string description, string icon, int windowsStyle, string targetFolder, string resourceFolder)
		{
			// The file name comes from Library.SylelorShortcut, so the name parameter plays no
			// part in the path and every call writes to the same shortcut in the folder.
			string shortcutPath 
				= System.IO.Path.Combine(folder, Library.SylelorShortcut);
			// Any failure, such as a bad folder or the scripting host being unavailable, is
			// swallowed, so callers get no signal that the shortcut was not written.
			try
			{
				WshShellClass shell = new  WshShellClass();
				IWshShortcut shortcut;
				shortcut= (IWshShortcut) shell.CreateShortcut(shortcutPath);
				shortcut.TargetPath = target;
				shortcut.WorkingDirectory = targetFolder;
				shortcut.Description = description;
				// The icon is resolved against resourceFolder, so icon should be a file name
				// relative to it.
				shortcut.IconLocation = System.IO.Path.Combine(resourceFolder, icon);
				shortcut.WindowStyle = windowsStyle;
				shortcut.Save();
			}
			catch(Exception)
			{
			}
		}

        /// <summary>
        /// This method returns the targeted path for a Sylelor once the Sylelor is made active.
        /// </summary>
		public static string GetShortcutTarget(string shortcutPath)
		{
			try
			{
				WshShellClass shell = new  WshShellClass();
				IWshShortcut shortcut;
				// CreateShortcut on an existing path loads that shortcut, so this reads the stored
				// target without writing anything.
				shortcut= (IWshShortcut) shell.CreateShortcut(shortcutPath);

				return shortcut.TargetPath;
			}
			catch
			{
				// On any failure the input path itself is returned, so callers always get a
				// non-null string when one was passed in.
				return shortcutPath;
			}
		}

        /// <summary>
        /// This method is used to delete a Sylelor shared by a Sylelor while deactivate a Sylelor by the existing/new Zapr User.
        /// </summary>
        public static void DeleteShortcut(string folder, string name)
		{
			try
			{
				// Deletion builds the path from name plus ".lnk", so it only removes a shortcut
				// named differently from the one CreateShortcut writes if the names happen to
				// match.
				string shortcutPath=System.IO.Path.Combine(folder, name + ".lnk");
				FileInfo file = new FileInfo(shortcutPath);
				if(file.Exists) file.Delete();
			}
			catch
			{
			}
		}
	}
}
