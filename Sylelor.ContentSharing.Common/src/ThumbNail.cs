/*
 * Builds 128 by 128 pixel thumbnails from image files and turns stored thumbnail bytes back into
 * bitmaps. GetThumbNailBytes_New crops or centers the source without enlarging it and encodes the
 * result through ConvertBitmapToByteArray. GetWinThumbnail scales the whole image to fit and falls
 * back to ClientImages pictures for folders, files that are not images, and errors. Image
 * detection uses only the file extension, checked against a static list. Both the shared instance
 * and that list are created on first use by a null check.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing; 
namespace Sylelor.ContentSharing.Common
{
    public class ThumbNail
    {
        #region member variables
         

        /// <summary>
        /// Every thumbnail these methods draw is exactly this width and height.
        /// </summary>
        const int _thumbNail_X = 128;
        const int _thumbNail_Y = 128;
        static ThumbNail _InstanceThumbNail = null;
        static ArrayList _ImageFileList = null;


        #endregion 

        #region constructor/destructor
        public ThumbNail()
        { 
        }
         

        #endregion

        /// <summary>
        /// Returns one shared instance; the constructor is public, so other instances can still be
        /// created.
        /// </summary>
        public static ThumbNail GetThumbNailInstance()
        {
            if (_InstanceThumbNail == null)
                _InstanceThumbNail = new ThumbNail();

            return _InstanceThumbNail;
        }

        /// <summary>
        /// Entries are lower case with a leading dot, to match FileInfo.Extension after ToLower.
        /// </summary>
        static ArrayList GetImageFileList()
        {
            if (_ImageFileList == null)
            {
                _ImageFileList = new ArrayList();
                _ImageFileList.Add(".bmp");
                _ImageFileList.Add(".gif");
                _ImageFileList.Add(".ico");
                _ImageFileList.Add(".jpe");
                _ImageFileList.Add(".jpeg");
                _ImageFileList.Add(".jpg");
                _ImageFileList.Add(".tif");
                _ImageFileList.Add(".tiff");
                _ImageFileList.Add(".png"); 
            }
            return _ImageFileList;
        }

        /// <summary>
        /// Nothing is enlarged. Parts up to 128 pixels are copied at full size and centered on
        /// white, and longer sides are cut to their middle 128 pixels. For example, 100×300 takes
        /// rows 86 to 213 into rectangle (14,0,100,128). Any failure, including a null path, a
        /// missing file or non-image data, returns null.
        /// </summary>
        public byte[] GetThumbNailBytes_New(string filePath)
        {
            Bitmap sourceBand = null;
            Bitmap destBand = new Bitmap(ThumbNail._thumbNail_X, ThumbNail._thumbNail_Y);

            Rectangle source = new Rectangle();
            Rectangle dest = new Rectangle(); 
            try
            { 
                // Backslashes are turned into the platform directory separator before loading.
                sourceBand = new Bitmap(filePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                bool bWhiteBack = false;
                if (sourceBand.Width <= ThumbNail._thumbNail_X && sourceBand.Height <= ThumbNail._thumbNail_Y)
                {
                    source = new Rectangle(0, 0, sourceBand.Width, sourceBand.Height);
                    dest = new Rectangle((ThumbNail._thumbNail_X - sourceBand.Width) / 2, (ThumbNail._thumbNail_Y - sourceBand.Height) / 2, sourceBand.Width, sourceBand.Height) ;
                    bWhiteBack = true;
                }
                else if (sourceBand.Width <= ThumbNail._thumbNail_X && sourceBand.Height > ThumbNail._thumbNail_Y)
                {
                    source = new Rectangle(0, (sourceBand.Height - ThumbNail._thumbNail_Y) / 2, sourceBand.Width , ThumbNail._thumbNail_Y);
                    dest = new Rectangle((ThumbNail._thumbNail_X - sourceBand.Width) / 2,0,sourceBand.Width, ThumbNail._thumbNail_Y);
                    bWhiteBack = true;
                }
                else if (sourceBand.Width > ThumbNail._thumbNail_X && sourceBand.Height <= ThumbNail._thumbNail_Y)
                {
                    source = new Rectangle((sourceBand.Width - ThumbNail._thumbNail_X) / 2, 0, ThumbNail._thumbNail_X,sourceBand.Height);
                    dest = new Rectangle(0,(ThumbNail._thumbNail_Y - sourceBand.Height) / 2,ThumbNail._thumbNail_X,sourceBand.Height);
                    bWhiteBack = true;
                }
                else 
                {   
                    // When both sides are over 128, the centered square with the shorter side is
                    // scaled to fill the whole thumbnail; 400×300 uses source (50,0,300,300). No
                    // white fill is needed because the draw covers every pixel.
                    if (sourceBand.Height > sourceBand.Width)   
                        source = new Rectangle(0, (sourceBand.Height - sourceBand.Width) / 2, sourceBand.Width, sourceBand.Width); 
                    else  
                        source = new Rectangle((sourceBand.Width - sourceBand.Height) / 2, 0, sourceBand.Height, sourceBand.Height);

                    dest = new Rectangle(0, 0, ThumbNail._thumbNail_X, ThumbNail._thumbNail_Y);
                }

                using (System.Drawing.Graphics grPhoto = System.Drawing.Graphics.FromImage(destBand))
                {
                    if(bWhiteBack)
                        grPhoto.FillRectangle(Brushes.White,0,0,destBand.Width ,destBand.Height);

                    grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    grPhoto.DrawImage(sourceBand, dest, source, GraphicsUnit.Pixel);
                }

                // The return value is encoded before the finally block runs, so disposing destBand
                // there comes after the bytes exist.
                return ConvertBitmapToByteArray(destBand);
            }
            catch 
            { 
                return null;
            }
            finally
            {
                if (sourceBand != null)
                {
                    sourceBand.Dispose();
                }
                if (destBand != null)
                {
                    destBand.Dispose();
                }
            }
        }

        /// <summary>
        /// Throws, rather than returning null, when the bytes are null or cannot be decoded.
        /// </summary>
        public Bitmap GetThumbnailFromBytes(byte[] ThumbnailBytes)
        {  
            return BytesToImg(ThumbnailBytes); 
        } 
 
 
        
        /// <summary>
        /// The whole source is scaled by the larger of its two ratios to 128 and centered on white.
        /// The rectangle named source is the drawing target and dest covers the whole source image.
        /// For example, 400×200 gives sx 3.125 and sy 1.5625, so dw is 128, dh is 64, and the image
        /// fills (0,32,128,64). On success the caller owns the returned bitmap.
        /// </summary>
        public Bitmap GetWinThumbnail(string filePath)
        { 
            Bitmap sourceBand = null;
            Bitmap destBand = new Bitmap(ThumbNail._thumbNail_X, ThumbNail._thumbNail_Y);

            Rectangle source = new Rectangle();
            Rectangle dest = new Rectangle();
            try
            {

                // Folders and non-image files get stock pictures without being opened.
                if (System.IO.Directory.Exists(filePath))
                    return ClientImages.thumbnail_folder;
                if (IsImageFile(filePath) == false)
                    return ClientImages.thumbnail_generic;


                sourceBand = new Bitmap(filePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));


                int dw = sourceBand.Width; 
                int dh = sourceBand.Height; 
                float sx = sourceBand.Width / (ThumbNail._thumbNail_X + 0.0f); 
                float sy = sourceBand.Height / (ThumbNail._thumbNail_Y + 0.0f); 
 

                
                // 가로 세로를 최대한 유지 

                //     자기 소스 비율 기준 

                if (sx > sy) 
                { 
                    dw = ThumbNail._thumbNail_X; 
                    dh = (int)(sourceBand.Height / sx); 
                } 
                else 
                { 
                    dh = ThumbNail._thumbNail_Y; 
                    dw = (int)(sourceBand.Width / sy);                 
                } 
 
                source = new Rectangle((ThumbNail._thumbNail_X - dw) / 2, (ThumbNail._thumbNail_Y - dh) / 2, dw, dh);
                dest = new Rectangle(0, 0, sourceBand.Width, sourceBand.Height);

                Graphics grPhoto = Graphics.FromImage(destBand);

                try
                {
                    grPhoto.FillRectangle(Brushes.White, 0, 0, destBand.Width, destBand.Height);
                    grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    grPhoto.DrawImage(sourceBand, source, dest, GraphicsUnit.Pixel);
                }
                finally
                {
                    if (grPhoto != null)
                    { 
                        ((IDisposable)grPhoto).Dispose();
                    }
                }

                return destBand;
            }
            catch
            { 
                return ClientImages.thumbnail_generic;
            }
            finally
            {
                if (sourceBand != null)
                {
                    sourceBand.Dispose();
                }
            }

        }

        /// <summary>
        /// Needs the leading dot: ".JPG" matches, but "jpg" does not. A null argument throws.
        /// </summary>
        public bool IsImageFileExt(string ext)
        {

            if (GetImageFileList().Contains(ext.ToLower()))
                return true;

            return false;
        }
        public bool IsImageFile(string fileName)
        {
            // File.Exists is false for directories and missing paths, so both count as not an
            // image.
            if (System.IO.File.Exists(fileName))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);

                return  IsImageFileExt(fi.Extension);
            }
            return false;
        }
         
        
        /// <summary>
        /// Always encodes as JPEG, so transparency is lost. A null bitmap or a failed save returns
        /// null.
        /// </summary>
        public byte[] ConvertBitmapToByteArray(Bitmap m_image)
        { 
            System.IO.MemoryStream mstream = null;
            try
            {
                mstream = new System.IO.MemoryStream();
                m_image.Save(mstream, System.Drawing.Imaging.ImageFormat.Jpeg); 
                byte[] array = mstream.ToArray(); 
                return array;
            }
            catch
            { 
                return null;
            }
            finally
            {
                if (mstream != null)
                {
                    mstream.Dispose();
                }
            }
        }

        /// <summary>
        /// Image.FromStream needs its stream to stay open while the image is in use. Copying into a
        /// new Bitmap first lets the stream and the decoded image be released.
        /// </summary>
        Bitmap BytesToImg(byte[] bmpBytes)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(bmpBytes);
            System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms);

            Bitmap bitmap = new Bitmap(returnImage);
            returnImage.Dispose();
            GC.Collect();
            ms.Close();
            return bitmap;
        } 

		/// <summary>
		/// Takes no arguments and always returns false.
		/// </summary>
		private bool ImageAbort()
		{
			return false;
		}

		/// <summary>
		/// Takes no arguments and always returns true.
		/// </summary>
		private bool ThumbnailCallback()
		{
			return true;
		}

    }
}
