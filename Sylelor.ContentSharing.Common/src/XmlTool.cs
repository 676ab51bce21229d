/*
 * Helpers that escape text with the standard web encoders, plus small classes that write
 * themselves into an XmlWriter through the abstract toXml method.
 */
using System;
using System.Xml;
using System.Web;
using Sylelor.ContentSharing.Common;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// static class used to encode url, html content to avoid Xml Exception
	/// </summary>
	public class XmlTool
	{
		/// <summary>
		/// Percent is replaced first so that the escapes added after it are not doubled;
		/// HttpUtility.UrlEncode then encodes those percent signs again, so "a b" becomes "a%20b"
		/// and then "a%2520b". A null url throws at the first Replace.
		/// </summary>
		public static string UrlEncode(string url)
		{
			string tmpurl = url.Replace("%", "%25");
			tmpurl = tmpurl.Replace("&", "%26");
			tmpurl = tmpurl.Replace(" ", "%20");
			tmpurl = tmpurl.Replace("+", "%2B");
			return HttpUtility.UrlEncode(tmpurl);		//using popular UrlEnbode function
		}

		public static string HtmlEncode(string txt)
		{
			string txttmp = txt;
			return (HttpUtility.HtmlEncode(txttmp));	//using popular HtmlEnbode function
		}

	}

	/// <summary>
	/// Summary description for xmlInfo.
	/// </summary>
	public abstract class XmlInfo
	{
		/// <summary>
		/// Each subclass writes its own elements into the writer passed in; the caller owns the
		/// writer and closes it.
		/// </summary>
		public abstract void toXml(System.Xml.XmlWriter xw);    
	}

	/// <summary>
	/// Summary description for xmlStat.
	/// </summary>
	public class XmlStat : XmlInfo
	{
		private long _pageview;
		private long _download;

		public long PageView
		{
			get { return _pageview;}
			set { _pageview = value;}
		}

		public long Download
		{
			get { return _download;}
			set { _download = value;}
		}

		/// <summary>
		/// Writes &lt;stat&gt;&lt;total pageview="..." download="..."/&gt;&lt;/stat&gt;, with both
		/// counts in their default string form.
		/// </summary>
		public override void toXml(System.Xml.XmlWriter xw)
		{
			xw.WriteStartElement ("stat");
			xw.WriteStartElement ("total");
			xw.WriteAttributeString ("pageview", _pageview.ToString());
			xw.WriteAttributeString ("download", _download.ToString());
			xw.WriteEndElement();
			xw.WriteEndElement();
		}
	}

	public class XmlXslt : XmlInfo
	{

		private string _lang;
		private string _area;
		private string _vtname;
		private string _css;

		public string Lang
		{
			get { return _lang;}
			set { _lang = value;}
		}

		public string Area
		{
			get { return _area;}
			set { _area = value;}
		}

		public string VTName
		{
			get { return _vtname;}
			set { _vtname = value;}
		}

		public string CssClass
		{
			get { return _css;}
			set { _css = value;}
		}

		public override void toXml(System.Xml.XmlWriter xw)
		{

		}		
	}
}
