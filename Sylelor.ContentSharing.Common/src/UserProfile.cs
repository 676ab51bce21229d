/*
 * Holds one user's profile by value: id and name, online and multi-device flags, email and display
 * name, country as both id and name, gender as a char, biography and image, messenger, Skype and
 * Yahoo names, home page and away message, visibility and newsletter flags, and page style
 * settings.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	public struct UserProfile
	{
		public int SylelorUserID;
		public string userName;
		
		public bool isOnline;
		public bool hasMultidevice;
				
		public string emailAddress;
		public string displayName;
        public short countryID;
		public string countryName;
		public Char gender;
		public string biography;
		public string imagelink;
		public string messengerName;
		public string skypeName;
		public string yahooName;
		public string homePage;
		public string awayMessage;
		public bool showProfile;
		public bool isNewsLetterAllowed;
		public string alternateURL;
		public string CssStyle;
		public string TemplateName;
		public string UserArea;
	}
}
