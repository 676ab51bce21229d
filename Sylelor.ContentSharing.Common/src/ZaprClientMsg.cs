/*
 * Holds one message for client-side handling as a plain set of properties with no logic. Fields
 * start at fixed defaults rather than null: numbers at -1, strings empty, flags false and both
 * dates at DateTime.MinValue.
 */
using System;

namespace Sylelor.ContentSharing.Common {

  /// <summary>
  /// Message being processed at client side
  /// </summary>
  public class ZaprClientMsg {
    private int _type = -1;
    private int _subtype = -1;
    /// <summary>
    /// Icon is 64-bit, while Type and SubType are int.
    /// </summary>
    private Int64 _icon = -1;
    /// <summary>
    /// Strings start empty, so reading Title or Content on a new message gives "" instead of null.
    /// </summary>
    private string _title = "";
    private string _fulltitle = "";
    private string _content = "";
    private string _contentLink = "";
    private string _link = "";
    private string _param = "";
    private bool _scroll = false;
    private bool _notify = false;
    /// <summary>
    /// Both dates start at DateTime.MinValue, and nothing here checks that expiry falls after
    /// creation.
    /// </summary>
    private DateTime _dtCreate = DateTime.MinValue;
    private DateTime _dtExpire = DateTime.MinValue;

    public int Type {
      get { return _type; }
      set { _type = value; }
    }

    public int SubType {
      get { return _subtype; }
      set { _subtype = value; }
    }

    public Int64 Icon {
      get { return _icon; }
      set { _icon = value; }
    }

    public string Title {
      get { return _title; }
      set { _title = value; }
    }

    public string FullTitle {
      get { return _fulltitle; }
      set { _fulltitle = value; }
    }

    public string Content {
      get { return _content; }
      set { _content = value; }
    }

    public string ContentLink {
      get { return _contentLink; }
      set { _contentLink = value; }
    }

    public string Link {
      get { return _link; }
      set { _link = value; }
    }

    public string Param {
      get { return _param; }
      set { _param = value; }
    }

    public bool IsScroll {
      get { return _scroll; }
      set { _scroll = value; }
    }

    public bool IsNotify {
      get { return _notify; }
      set { _notify = value; }
    }

    public DateTime CreateDateTime {
      get { return _dtCreate; }
      set { _dtCreate = value; }
    }

    public DateTime ExpireDateTime {
      get { return _dtExpire; }
      set { _dtExpire = value; }
    }


  } // end class

} // end namespace
