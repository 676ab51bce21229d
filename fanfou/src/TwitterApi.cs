/*
 * Sends one form-encoded HTTP POST carrying a status text to a configurable endpoint with network
 * credentials, and keeps the response body as a string. Callers first set the endpoint, username
 * and password (initServer sets all three), then call sendData. Afterwards getResponseData returns
 * either the body read back or the message of a caught exception.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Xml.XPath;
using System.Web;

namespace fanfou
{
	/// <summary>
	/// 饭否，class TwitterApi，wrapper.
	/// </summary>
	public class TwitterApi{
		private string	username = "";
		private string	password = "";
		/// <summary>
		/// Default endpoint; setApiurl ignores an empty string, so initServer with an empty URL
		/// keeps this value.
		/// </summary>
		private string	apiurl = "http://api.fanfou.com/statuses/update.xml";
		
		private string	responseEncoding = "";
		private string	responseData = "";
		
		private string preData = "status=";
		private string srcData = "&source=Zapr";
		
		public TwitterApi(){
		}
		
		protected WebRequest  wreq;
		protected WebResponse wrps;
		protected NetworkCredential nc;
		
		public string getUsername(){
			return this.username;
		}
		public string getPassword(){
			return this.password;
		}
		public string getApiurl(){
			return this.apiurl;
		}
		public void setApiurl(string str){
			if ( str.Length > 0 ){
				this.apiurl = str;
			}
		}
	
		public void setUsername (string str){
			this.username = str;
		}
		public void setPassword( string str ){
			this.password = str;
		}
		public string getResponseEncoding(){
			return this.responseEncoding;
		}
		public void setResponseEncoding( string str ){
			this.responseEncoding = str;
		}
		public string getResponseData(){
			return this.responseData;
		}
		public void setResponseData(string str ){
			this.responseData = str;
		}


		public void initServer( string apiurl, string uname, string passwd ){
			this.setApiurl( apiurl );
			this.setUsername( uname );
			this.setPassword( passwd );
		}

		public int sendData( string strData )
		{
			int ret = 0;
			// The text is URL-encoded between a fixed prefix and suffix; for "hi there" the body
			// is status=hi+there&source=Zapr, which is 27 bytes.
			string postData = this.preData + HttpUtility.UrlEncode(strData) + this.srcData;
			// If the URL, username or password is empty, nothing is sent, 0 is returned and
			// responseData is left unchanged.
			if ( this.apiurl.CompareTo("") != 0 && this.username.CompareTo("")!= 0 && this.password.CompareTo("") != 0 )
			{
				this.wreq = WebRequest.Create (this.apiurl );
				this.wreq.Method = "POST";
				this.wreq.ContentType = "application/x-www-form-urlencoded";
				this.nc = new NetworkCredential( this.username, this.password, "" );
				this.wreq.Credentials = nc;
				
				StringBuilder sblm = new StringBuilder();
				byte[] bytes = null;
				if ( postData != null )
				{
					Encoding utf8 = Encoding.GetEncoding("utf-8");
					bytes = utf8.GetBytes(postData);

					wreq.ContentLength = bytes.Length;
					// Writing the body sits outside the try below, so a failure here reaches the
					// caller as an exception.
					System.IO.Stream reqos = wreq.GetRequestStream();
					reqos.Write( bytes, 0, bytes.Length );
					reqos.Close();
				}
				else
				{
					wreq.ContentLength = 0;
				}
				
				// The success value is the request body length, not anything taken from the
				// response; the catch resets it to 0.
				ret = ( int ) wreq.ContentLength;
				try{
					wrps = wreq.GetResponse();
					System.IO.Stream respos = wrps.GetResponseStream();
					byte[] buff = new byte[512];
					this.responseData = "";
					int posL = 0;
					// Reads the response in 512-byte chunks until Read returns 0, appending each
					// decoded chunk.
					posL = respos.Read(buff, 0, 512);
					Encoding rdu8 = Encoding.GetEncoding("utf-8");
					while (posL > 0 )
					{
						this.responseData += rdu8.GetString( buff, 0, posL );
						posL = respos.Read( buff, 0, 512);
					}
					wrps.Close();
				} catch ( Exception ex )
				{
					ret = 0 ;
					this.responseData = ex.Message;
				}
			}
			return ret;
		}
	}
}
