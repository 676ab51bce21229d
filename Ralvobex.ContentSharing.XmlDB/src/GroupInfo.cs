/*
 * Holds one group's record as a plain mutable object: each property reads and writes its own
 * backing field directly, with no validation or shared state.
 */
using System;
using System.Windows.Forms;

namespace Ralvobex.ContentSharing.XmlDB
{
    /// <summary>
    /// This class provides the properties used to define Group content. 
    /// </summary>
    public class GroupInfo
    {   
		/// <summary>
		/// Until set, fields keep language defaults: numbers 0, strings null, join time
		/// DateTime.MinValue.
		/// </summary>
		int _groupID;
		int _userID;
        string _lang;
        string _name;
		string _description;
		DateTime _dtJoin;
		string _icon;
        string _iconset;
        /// <summary>
        /// These counters accept any long value, negatives included; nothing here increments them.
        /// </summary>
        long _sharecount;
        long _pageview;
        long _download;
        /// <summary>
        /// A bare int that nothing here checks against a column count.
        /// </summary>
        int _sortcolumn;
        /// <summary>
        /// Defaults to SortOrder.None, the enum's zero value, until Ascending or Descending is
        /// assigned.
        /// </summary>
        SortOrder _sortorder;

        public int GroupID
        {
            get { return _groupID; }
            set { _groupID = value; }
        }
        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        public string Lang
        {
            get { return _lang; }
            set { _lang = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public DateTime JoinDateTime
        {
            get { return _dtJoin; }
            set { _dtJoin = value; }
        }
        public string Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        public string IconSet
        {
            get { return _iconset; }
            set { _iconset = value; }
        }
        public long ShareCount
        {
            get { return _sharecount; }
            set { _sharecount = value; }
        }
        public long PageView
        {
            get { return _pageview; }
            set { _pageview = value; }
        }
        public long Download
        {
            get { return _download; }
            set { _download = value; }
        }
        public int SortColumn
        {
            get { return _sortcolumn; }
            set { _sortcolumn = value; }
        }
        public SortOrder SortOrder
        {
            get { return _sortorder; }
            set { _sortorder = value; }
        }
    }   
} // End of name-space
