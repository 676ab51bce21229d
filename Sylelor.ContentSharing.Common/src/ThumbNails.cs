namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// ThumbNail Constants used in the ZWS.
	/// </summary>
	public class ThumbNails
	{
		/// <summary>
		/// Relative paths, resolved against the site root of whatever serves them.
		/// </summary>
		public static readonly string GenericThumbNail="images/thumbnail-genericfile.gif";
		public static readonly string FolderThumbnail="images/thumbnail-filefolder.gif";
		/// <summary>
		/// Sizes are held as strings, ready to drop into markup.
		/// </summary>
		public static readonly string DefaultThumbnailWidth="128";
		public static readonly string DefaultThumbnailHeight="128";

		//New thumbnail server code
		public static readonly string ThumbNailPhotoPrefix="images/thumbnail/file_type_";
		public static readonly string ThumbNailSuffix=".png";
	}
}
