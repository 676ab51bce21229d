/*
 * Builds the XML page that the personal web server sends for a shared listing from data put into
 * public fields. XmlShareInfo.toXml opens a share root and writes the xslt block, the account with
 * its stat, the device, the page with its crumbs, the items and the groups. Each crumb, item and
 * group writes itself through its own toXml on the same writer. The lists are untyped ArrayLists,
 * so toXml casts every entry. A null string is written as an empty value, never left out.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// A crumb of the page's path, from the shared root down.
	/// </summary>
	public class XmlCrumb : XmlInfo
	{
		/// <summary>
		/// Written as the index attribute as it stands; toXml does not number crumbs by their place
		/// in arrCrumbs.
		/// </summary>
		public int index;
		public string Name = "";
		public string Url = "";

		/// <summary>
		/// Writes one empty crumb element whose data is all in attributes.
		/// </summary>
		public override void toXml(XmlWriter xw)
		{
			xw.WriteStartElement("crumb");
			xw.WriteAttributeString("index", index.ToString());
			xw.WriteAttributeString("name", Name ?? "");
			xw.WriteAttributeString("url", Url ?? "");
			xw.WriteEndElement();
		}
	}

	/// <summary>
	/// A shared file or folder as the page lists it.
	/// </summary>
	public class XmlShareItem : XmlInfo
	{
		public int Security;
		public DateTime LastModify;
		public DateTime FileDateTime;
		public bool isDir;
		public long Size;
		public string IconUrl = "";
		public string FileName = "";
		public string FileExt = "";
		public string Tag = "";
		public string Title = "";
		public string Description = "";
		public string Key = "";
		public string ViewUrl = "";
		public string DownloadUrl = "";

		/// <summary>
		/// Flags, size, dates, key and URLs go out as attributes, followed by title, description
		/// and tag as child elements.
		/// </summary>
		public override void toXml(XmlWriter xw)
		{
			xw.WriteStartElement("item");
			// Written as 1 or 0, not true or false; the group's selected attribute follows the
			// same rule.
			xw.WriteAttributeString("dir", isDir ? "1" : "0");
			xw.WriteAttributeString("security", Security.ToString());
			xw.WriteAttributeString("size", Size.ToString());
			// Both dates use a fixed 24-hour pattern with no time zone, so 2:05:09 PM is written
			// as 14:05:09 whatever the DateTime's Kind.
			xw.WriteAttributeString("lastmodify", LastModify.ToString("yyyy-MM-dd HH:mm:ss"));
			xw.WriteAttributeString("filedatetime", FileDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
			xw.WriteAttributeString("filename", FileName ?? "");
			xw.WriteAttributeString("fileext", FileExt ?? "");
			xw.WriteAttributeString("key", Key ?? "");
			xw.WriteAttributeString("icon", IconUrl ?? "");
			xw.WriteAttributeString("view", ViewUrl ?? "");
			xw.WriteAttributeString("download", DownloadUrl ?? "");
			xw.WriteElementString("title", Title ?? "");
			xw.WriteElementString("description", Description ?? "");
			xw.WriteElementString("tag", Tag ?? "");
			xw.WriteEndElement();
		}
	}

	/// <summary>
	/// A server group that the user has joined, as the page's group list shows it.
	/// </summary>
	public class XmlGroupItem : XmlInfo
	{
		public int GroupID;
		public string Name = "";
		public string Description = "";
		public DateTime JoinDateTime;
		public long ShareCount;
		public long PageView;
		public long Download;
		public string Url = "";
		public bool Selected;

		/// <summary>
		/// Unlike the other fields, Description becomes the text content of the group element,
		/// after all its attributes.
		/// </summary>
		public override void toXml(XmlWriter xw)
		{
			xw.WriteStartElement("group");
			xw.WriteAttributeString("id", GroupID.ToString());
			xw.WriteAttributeString("name", Name ?? "");
			xw.WriteAttributeString("join", JoinDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
			xw.WriteAttributeString("sharecount", ShareCount.ToString());
			xw.WriteAttributeString("pageview", PageView.ToString());
			xw.WriteAttributeString("download", Download.ToString());
			xw.WriteAttributeString("url", Url ?? "");
			xw.WriteAttributeString("selected", Selected ? "1" : "0");
			xw.WriteString(Description ?? "");
			xw.WriteEndElement();
		}
	}

	/// <summary>
	/// The listing page of a user's shared space that the personal web server sends: the
	/// stylesheet to show it with, the account and device, the page (with its crumbs), the items
	/// and the groups.
	/// </summary>
	public class XmlShareInfo
	{
		public class XmlAccount
		{
			public string UserName = "";
			public string NickName = "";
			public string PortraitUrl = "";
			public XmlStat stat = new XmlStat();
		}

		public class XmlDevice
		{
			public string DeviceID = "";
		}

		public class XmlPage
		{
			public int PageIndex;
			public int PageCount;
			public string Comment = "";
			public string CopyUrl = "";
			public string PageUrl = "";
			public string PageKey = "";
			/// <summary>
			/// Each entry must be an XmlCrumb; toXml casts every entry, so another type throws
			/// InvalidCastException while the page is written.
			/// </summary>
			public ArrayList arrCrumbs = new ArrayList();
		}

		public string xslType = "";
		public string xslLink = "";
		public string iconset = "";
		public XmlXslt xslt = new XmlXslt();
		public XmlAccount account = new XmlAccount();
		public XmlDevice device = new XmlDevice();
		public XmlPage page = new XmlPage();
		/// <summary>
		/// items must hold only XmlShareItem and groups only XmlGroupItem, for the same cast reason
		/// as arrCrumbs.
		/// </summary>
		public ArrayList items = new ArrayList();
		public ArrayList groups = new ArrayList();

		public string toXml()
		{
			StringWriter sw = new StringWriter();
			XmlWriterSettings settings = new XmlWriterSettings();
			// A StringWriter reports UTF-16, so the writer's own declaration would say utf-16; it
			// is left out and a utf-8 one is added at the end.
			settings.OmitXmlDeclaration = true;
			using (XmlWriter xw = XmlWriter.Create(sw, settings))
			{
				// The stylesheet instruction has to come before the root element, so it is written
				// first, and only when a link is set.
				if (!string.IsNullOrEmpty(xslLink))
				{
					xw.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + xslLink + "\"");
				}
				xw.WriteStartElement("share");
				xw.WriteAttributeString("type", xslType ?? "");
				xw.WriteAttributeString("iconset", iconset ?? "");
				xslt.toXml(xw);

				xw.WriteStartElement("account");
				xw.WriteAttributeString("username", account.UserName ?? "");
				xw.WriteAttributeString("nickname", account.NickName ?? "");
				xw.WriteAttributeString("portrait", account.PortraitUrl ?? "");
				account.stat.toXml(xw);
				xw.WriteEndElement();

				xw.WriteStartElement("device");
				xw.WriteAttributeString("id", device.DeviceID ?? "");
				xw.WriteEndElement();

				xw.WriteStartElement("page");
				xw.WriteAttributeString("index", page.PageIndex.ToString());
				xw.WriteAttributeString("count", page.PageCount.ToString());
				xw.WriteAttributeString("key", page.PageKey ?? "");
				xw.WriteAttributeString("url", page.PageUrl ?? "");
				xw.WriteAttributeString("copyurl", page.CopyUrl ?? "");
				xw.WriteElementString("comment", page.Comment ?? "");
				xw.WriteStartElement("crumbs");
				// An empty list still gives an empty crumbs element; the same holds for items and
				// groups below.
				foreach (XmlCrumb crumb in page.arrCrumbs) crumb.toXml(xw);
				xw.WriteEndElement();
				xw.WriteEndElement();

				xw.WriteStartElement("items");
				foreach (XmlShareItem item in items) item.toXml(xw);
				xw.WriteEndElement();

				xw.WriteStartElement("groups");
				foreach (XmlGroupItem group in groups) group.toXml(xw);
				xw.WriteEndElement();

				xw.WriteEndElement();
			}
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + sw.ToString();
		}
	}
}
