/*
 * A plugin that posts a short message to the status API through TwitterApi when the host reports a
 * new share. Initialize creates the ConfigPanel, which holds the account, the password and two
 * publish switches. Load fills the panel from the host's config and Save writes it back;
 * OnNewShare reads it to decide whether to send and what to send. Name, Description, Author and
 * Version come from attributes on this assembly. Initialize must run before any member that
 * touches _panel, and Dispose detaches the change handler and disposes the panel.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using Ralvobex.ContentSharing.Plugin;
using Ralvobex.ContentSharing.Plugin.Param;

namespace fanfou
{
	/// <summary>
	/// Description of fanfou.
	/// </summary>
	public class fanfou : IPlugin, ISignature, IConfigable, IEvtShareNew
	{
		private IPluginHost _host;
		
		private string _homepage = "http://www.sharingclient.example";


        public IPluginHost Host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
            }
        }

        /// <summary>
        /// Returns the assembly's attribute of type T, or default(T) when the attribute is absent
        /// or the lookup throws; the properties below turn that null into an empty string.
        /// </summary>
        private T GetAssemblyAttribute<T>()
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                object attributes = System.Attribute.GetCustomAttribute(assembly, typeof(T));
                T attribute = (T)attributes;
                return attribute;
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        #region IPlugin 成员
        public string Name
        {
            get
            {
                var value = GetAssemblyAttribute<AssemblyTitleAttribute>();
                if (value == null)
                {
                    return "";
                }
                return value.Title;
            }
        }

        public string Description
        {
            get
            {
                var value = GetAssemblyAttribute<AssemblyDescriptionAttribute>();
                if (value == null)
                {
                    return "";
                }
                return value.Description;
            }
        }

        public string Author
        {
            get
            {
                var value = GetAssemblyAttribute<AssemblyCompanyAttribute>();
                if (value == null)
                {
                    return "";
                }
                return value.Company;
            }
        }

        public string Version
        {
            get
            {
                var value = GetAssemblyAttribute<AssemblyVersionAttribute>();
                if (value == null)
                {
                    return "";
                }
                return value.Version;
            }
        }

        public void Initialize()
        {
            _panel = new ConfigPanel();

            // Forwarding the panel's change event lets the host learn of edits through
            // evtConfigChanged.
            _panel.evtConfigChange += new ConfigChanged(ConfigPanel_evtConfigChange);
        }

        public void Dispose()
        {
            // A new delegate for the same method still removes the earlier subscription, because
            // delegate removal compares target and method.
            _panel.evtConfigChange -= new ConfigChanged(ConfigPanel_evtConfigChange);

            _panel.Dispose();
        }

        #endregion

        #region ISignature 成员
        public SignatureKeyType KeyType
        {
            get
            {
                return SignatureKeyType.Ralvobex;
            }
        }

        public string Signature
        {
            get
            {
                return @"ZxeZbHZidK+uNwzGHX7Uj+tzTIg5rRlLCQeXkXDYOu06rg6YhcndWSahzdDBNihIshQdSctDPdol4Y2DjKmxMgYlxbFsV0DCqV/W6W3/d0kOqyx/Ho8VoTqsok8puFFqoe8e3QYHFHIcCssy9Rf1RhCo9AR1of3/VbDYIUFvZ98=";
            }
        }

        public string HomePage
        {
            get
            {
                return _homepage;
            }
        }

        #endregion

        #region IConfigable 成员
        public UserControl pnlConfig
        {
            get
            {
                return _panel;
            }
        }

        public event ConfigChanged evtConfigChanged;
        #endregion

        #region 配置界面
        private ConfigPanel _panel;

        void ConfigPanel_evtConfigChange()
        {
            // The panel's change is raised to the host only if the host has subscribed; otherwise
            // it is dropped.
            if (evtConfigChanged != null)
            {
                evtConfigChanged();
            }
        }
		
		public void Load(IConfig config)
        {
			// Missing or empty keys fall back to defaults: a blank account and password, public
			// shares published and secure shares not published.
			string v = config["UserName"];
            if (string.IsNullOrEmpty(v))
            {
				_panel.Account = "";
            }
            else
            {
				_panel.Account = v;
            }
			
			v = config["Password"];
			if (string.IsNullOrEmpty(v))
			{
				_panel.Password = "";
			}
			else
			{
				_panel.Password = v;
			}
			
			v = config["PublicShare"];
			if (string.IsNullOrEmpty(v))
			{
				_panel.IsPublishPublicShare = true;
			}
			else
			{
				// bool.Parse accepts True or False in any letter case and throws FormatException
				// on any other text, which Load does not catch.
				_panel.IsPublishPublicShare = bool.Parse(v);
			}
			
			v = config["SecureShare"];
			if (string.IsNullOrEmpty(v))
			{
				_panel.IsPublishSecureShare = false;
			}
			else
			{
				_panel.IsPublishSecureShare = bool.Parse(v);
			}
		}

        public void Save(IConfig config)
        {
            config["UserName"] = _panel.Account;
			config["Password"] = _panel.Password;
			// Booleans are stored through ToString as True or False, which Load's bool.Parse reads
			// back.
			config["PublicShare"] = _panel.IsPublishPublicShare.ToString();
			config["SecureShare"] = _panel.IsPublishSecureShare.ToString();
        }
		#endregion
		
		#region IEvtShareNew 成员
        public void OnNewShare(ShareInfo info)
        {
            try
            {
                // Sending needs both credentials. A share whose Secure value is public or secure,
                // compared in lower case, also needs its matching switch on; any other Secure
                // value needs only the credentials.
                bool flag = true;
                if (string.IsNullOrEmpty(_panel.Account) || string.IsNullOrEmpty(_panel.Password))
                {
                    flag = false;
                }
                if (info.Secure.ToLower() == "public" && !_panel.IsPublishPublicShare)
                {
                    flag = false;
                }
                if (info.Secure.ToLower() == "secure" && !_panel.IsPublishSecureShare)
                {
                    flag = false;
                }

                if (flag)
                {
                    string msg = "";
                    // Without a group name the message names the title and the user URL; with one
                    // it also names the group.
                    if (string.IsNullOrEmpty(info.GroupName))
                    {
                        msg = string.Format("共享了精彩内容 {0} ： {1}", info.Title, info.UserUrl);
                    }
                    else
                    {
                        msg = string.Format("在 {0} 群中共享了精彩内容 {1} ： {2}", info.GroupName, info.Title, info.UserUrl);
                    }

					TwitterApi api = new TwitterApi();
					// The empty URL leaves TwitterApi on its default endpoint.
					api.initServer("", _panel.Account, _panel.Password);
					
                    // A positive return means the response was read; 0 covers both missing
                    // settings and a failed response.
                    if (api.sendData(msg) > 0)
                    {
                        System.Diagnostics.Trace.WriteLine("[Plugin - fanfou.dll] - New Share - Send Data Succeed.");
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("[Plugin - fanfou.dll] - New Share - Send Data Failed.");
                    }
                }
			}
            catch (Exception err)
            {
                // Exceptions from checking, formatting or sending are only traced and never reach
                // the host. This includes a null Secure value and errors TwitterApi lets through
                // while writing the request.
                System.Diagnostics.Trace.WriteLine("[Plugin - fanfou.dll] - New Share - Exception");
                System.Diagnostics.Trace.WriteLine("\t" + err.Message);
            }
        }
		#endregion
	}
}
