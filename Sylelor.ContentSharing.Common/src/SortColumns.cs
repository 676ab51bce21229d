/*
 * Sort-order strings: Owner ascending, FileSize and LastModified descending, FileName with no
 * direction.
 */
namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// Database Sort fileds.
	/// </summary>
	public class SortColumns
	{ 
		public const string Owner = "ZUserID ASC";
		public const string FileName = "LocalPath";
		public const string FileSize = "FileSize DESC";
		public const string LastModified = "LastModified DESC";

	}
}
