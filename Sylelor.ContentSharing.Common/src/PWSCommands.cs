using System;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// Commands that are use between SylelorWebServicePublish and Sylelor.
	/// </summary>
	public class PWSCommands
	{
        /// <summary>
        /// Every command ends in "?"; any parameters follow it and are joined with AMP.
        /// </summary>
        public const string ZINGEEPING = "ZING?";
		public const string ZINGEELIST ="LISTLINKS?";
		public const string ZINGEEDIE ="DIE?";
		public const string ZINGEEGET ="GETLINK?";
	    public const string AMP = "&";
		public const string ZINGEETHUMB = "GETTHUMB?";

		//GET  Command is used to send http headers.
		public const string  GET = "GET?";
		
		//GETF Command is used to send whole file to RCS client.
		public const string  GETF = "GETF?";

		//GETD Command is used to send Digital Assest Auto Narrative whole file to RCS client.
		public const string  GETD = "GETD?";

		//GETXSLT Command is used to send XSLT wholefile to RCS client.
		public const string GETXSLT = "GETXSLT?";

		//GETKA Command is user to send Keep Alive Pulse.
		public const string GETKA = "RCSKA?";
		
		public const string ZC2RCSDIE = "RCSDIE?";
		
        //This command is called by ZAPR when sharing begins
        public const string ZAPRAC = "ZAPRAC?";

		public const string CHECKZWS2ZC = "CHECKZC?";
		
		/// <summary>
		/// These two carry a "ZAPRGET " prefix before the command word.
		/// </summary>
		public const string NEWHEADCONN = "ZAPRGET NEWHEADCONN?";
		public const string NEWCONN = "ZAPRGET NEWCONN?";

		public const string HC = "HC?";

		public const string ZINGREPLY = "ZINGREPLY?";
		
		/// <summary>
		/// Port 80 is also the usual HTTP port.
		/// </summary>
		public static readonly Int32 RCSSmsPort = 80;//That is Sylelor Server Port
	}
}
