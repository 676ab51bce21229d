/*
 * Resolves localized strings, images, templates and font styles from a set of languages built by
 * init: the embedded language from this assembly's own resources, plus one language per matching
 * satellite DLL in the startup folder. Languages live in a static table keyed by lowercased code;
 * one of them is the current selection, and the static lookups delegate to that instance. Each
 * instance searches its INI file if set, then its DLL resources, then the embedded resources, so
 * missing entries fall back to the embedded language. init must run before the menu and lookup
 * methods, and changing the selection raises the shared language-change event.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Ralvobex.ContentSharing.Localization
{
    public class local
    {
        //event
        public static LanguageChangeEvent evtLanguageChange = new LanguageChangeEvent();

        //Page section part
        public const string LOCAL_LANGUAGE = "Language";
        /// <summary>
        /// Section names double as resource-name prefixes: lookups join section and key with an
        /// underscore, e.g. Form and Title read "Form_Title".
        /// </summary>
        public const string LOCAL_FORM = "Form";
        public const string LOCAL_ERROR = "Error";
        public const string LOCAL_IMAGE = "Image";
        public const string LOCAL_TEMPLATE = "Template";
        public const string LOCAL_FONTSTYLE = "FontStyle";
        public const string LOCAL_URL = "Url";
        public const string LOCAL_MESSAGE = "Message";

        //Local Template keys
        public const string TEMPLATE_MAIN = "MainTemplate"; // 配置文件的Key
        public const string TEMPLATE_LISTVIEW = "ListViewTemplate"; // 配置文件的Key
        public const string TEMPALTE_ONEPAGE = "OnePageTemplate"; // 配置文件的Key
        public const string TEMPLATE_EMPTY = "EmptyTemplate"; // 配置文件的Key
        public const string TEMPALTE_ERROR = "ErrorTemplate"; // 配置文件的Key
        public const string TEMPALTE_SECURITY = "SecurityPasswordTemplate"; // 配置文件的Key

        /// <summary>
        /// The embedded language is stored under this internal code (map key "ralvobex-embed"), and
        /// getLangList and getCurrentLanguage report it as LOCAL_LANG_EMBED_REALCODE;
        /// parseAcceptLanguage maps that code back.
        /// </summary>
        public const string LOCAL_LANG_EMBED_CODE = "Ralvobex-Embed";
        public const string LOCAL_LANG_EMBED_REALCODE = "en-US";

        #region Local-Embed

        /// <summary>
        /// Set by init: the executing assembly and a ResourceManager over its ".lang" resources,
        /// which are the last fallback of every lookup.
        /// </summary>
        protected static Assembly embedAsmb;
        protected static ResourceManager embedRM;
        /// <summary>
        /// The embedded language's instance; selectLanguage falls back to it for codes not in the
        /// table.
        /// </summary>
        protected static local embedLocal;
        /// <summary>
        /// Menu whose drop-down items selectLanguage ticks; null until initMenu.
        /// </summary>
        protected static ToolStripMenuItem menuLang;
        /// <summary>
        /// Language table keyed by lowercased code; each init call rebuilds it from scratch.
        /// </summary>
        protected static Hashtable mapLang;
        /// <summary>
        /// Current selection read by every static lookup; null until init finishes, so lookups
        /// return null before then.
        /// </summary>
        protected static local currentLocal = null;

        /// <summary>
        /// sCode keeps the code as read, case preserved, and is compared exactly against menu item
        /// names and requested codes; sMenuTxt is the menu label.
        /// </summary>
        protected string sLang;
        protected string sCode;
        protected string sMenuTxt;
        /// <summary>
        /// These flags enable the INI and DLL steps of each lookup; both start false.
        /// </summary>
        protected bool hasINI;
        protected bool hasDLL;
        protected string sDllPath;
        protected string sIniPath;
        protected Assembly resAsmb;
        protected ResourceManager rm;
        protected AppDomain domain;

        #endregion

        #region External-INI/DLL-related functions, (P/Invoke)

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", SetLastError = true)]
        static extern int GetPrivateProfileString(
                string pSection, string pKey, string pDefault,
                [Out] byte[] prReturn, int pBufferLen, string pFile);

        /// <summary>
        /// Reads section/key through the ANSI API and decodes the returned bytes as UTF-8. It
        /// returns null when no path is set, or when the value is missing or empty, because the
        /// null default makes the API report length 0. Values longer than the 4096-byte buffer come
        /// back truncated.
        /// </summary>
        static string ini_getString(string iniPath, string section, string key)
        {
            string sVal = null;
            byte[] buffer = new byte[4096];
            if (iniPath != null)
            {
                int length = GetPrivateProfileString(section, key, null, buffer, 4096, iniPath);
                if (length > 0)
                {
                    sVal = Encoding.GetEncoding("utf-8").GetString(buffer, 0, length).TrimEnd('\0');
                }
            }
            return sVal;
        }

        static Bitmap ini_getImage(string iniPath, string key)
        {
            Bitmap bmp = null;
            // N/A
            return bmp;
        }
        /// <summary>
        /// Same read as ini_getString, with the section fixed to Template.
        /// </summary>
        static string ini_getTemplate(string iniPath, string key)
        {
            string sVal = null;
            byte[] buffer = new byte[4096];
            if (iniPath != null)
            {
                int length = GetPrivateProfileString(LOCAL_TEMPLATE, key, null, buffer, 4096, iniPath);
                if (length > 0)
                {
                    sVal = Encoding.GetEncoding("utf-8").GetString(buffer, 0, length).TrimEnd('\0');
                }
            }
            return sVal;
        }
        /// <summary>
        /// Same read with the section fixed to FontStyle; the value uses the five-field format
        /// parsed by GetFontStyle.
        /// </summary>
        static string ini_getFontStyle(string iniPath, string key)
        {
            string sVal = null;
            byte[] buffer = new byte[4096];
            if (iniPath != null)
            {
                int length = GetPrivateProfileString(LOCAL_FONTSTYLE, key, null, buffer, 4096, iniPath);
                if (length > 0)
                {
                    sVal = Encoding.GetEncoding("utf-8").GetString(buffer, 0, length).TrimEnd('\0');
                }
            }
            return sVal;
        }
        #endregion

        #region EMBED

        /// <summary>
        /// Looks up section_key in the embedded resources, e.g. ("Language", "Name") reads
        /// "Language_Name". A missing name gives null, and so does any exception, including embedRM
        /// still being null before init.
        /// </summary>
        protected static string getEmbedString(string section, string key)
        {
            try
            {
                return (string)embedRM.GetString(section + "_" + key);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Images are stored as "Image_" + key; a resource that is not a Bitmap also gives null,
        /// because the failed cast is caught.
        /// </summary>
        protected static Bitmap getEmbedImage(string key)
        {
            try
            {
                return (Bitmap)embedRM.GetObject("Image_" + key);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Read as an object and cast to string, so a non-string resource gives null like a missing
        /// one.
        /// </summary>
        protected static string getEmbedTemplate(string key)
        {
            try
            {
                return (string)embedRM.GetObject("Template_" + key);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same as getEmbedTemplate but under the "FontStyle_" prefix.
        /// </summary>
        protected static string getEmbedFontStyle(string key)
        {
            try
            {
                return (string)embedRM.GetObject("FontStyle_" + key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region static functions
        /// <summary>
        /// Rebuilds the language table: registers the embedded language, then one entry per
        /// satellite DLL, then selects sSettingLang. When the setting is null or empty it uses the
        /// UI culture instead. Calling it again replaces the table and selects again.
        /// </summary>
        public static void init(string sSettingLang)
        {
            string sCode;
            string sLang;

            // This local shadows the static currentLocal, so the static selection keeps its old
            // value until selectLanguage runs at the end.
            local currentLocal;

            mapLang = new Hashtable();

            embedAsmb = Assembly.GetExecutingAssembly();
            embedRM = new ResourceManager("Ralvobex.ContentSharing.Localization.lang", embedAsmb);

            // The embedded language's code is the internal LOCAL_LANG_EMBED_CODE, not a culture
            // name; its display name comes from the embedded Language_Name.
            sCode = LOCAL_LANG_EMBED_CODE;
            sLang = getEmbedString(local.LOCAL_LANGUAGE, "Name");

            currentLocal = new local(sCode, sLang);
            string sMapCode = sCode.ToLower();
            mapLang[sMapCode] = currentLocal;

            embedLocal = currentLocal;

            //add dll language
            DirectoryInfo di = new DirectoryInfo(Application.StartupPath);
            // Each pack's resource base name is its file name plus ".lang". For example,
            // "Ralvobex.ContentSharing.Localization.fr.dll" gives
            // "Ralvobex.ContentSharing.Localization.fr.lang".
            FileInfo[] fis = di.GetFiles("Ralvobex.ContentSharing.Localization.*.dll");

            string sResName;

            Assembly asmb;
            ResourceManager resManager;

            foreach (FileInfo fi in fis)
            {
                try
                {
                    sResName = Path.GetFileNameWithoutExtension(fi.FullName) + ".lang";
                    asmb = Assembly.LoadFile(fi.FullName);
                    resManager = new ResourceManager(sResName, asmb);

                    // Each pack must carry Language_Code and Language_Name. A missing code makes
                    // ToLower throw; the catch reports it and moves on to the next file.
                    sCode = resManager.GetString(local.LOCAL_LANGUAGE + "_" + "Code");
                    sLang = resManager.GetString(local.LOCAL_LANGUAGE + "_" + "Name");

                    sMapCode = sCode.ToLower();

                    // Packs with the same code, compared case-insensitively, share one entry, and
                    // the last one processed supplies its DLL; a pack whose code is the embedded
                    // code attaches to the embedded entry.
                    if (mapLang.ContainsKey(sMapCode))
                    {
                        currentLocal = (local)mapLang[sMapCode];
                    }
                    else
                    {
                        currentLocal = new local(sCode, sLang);
                        mapLang[sMapCode] = currentLocal;
                    }

                    currentLocal.setDll(asmb, resManager);
                }
                catch (Exception ex)
                {
                    // Load and lookup failures are shown and skipped, so one bad pack does not
                    // stop the rest from loading.
                    MessageBox.Show(ex.Message);
                }
            }

            // select menu
            if (sSettingLang == null || sSettingLang.Length == 0)
                sSettingLang = CultureInfo.CurrentUICulture.Name;
            // For example, an empty setting on a system whose UI culture is fr-FR selects the
            // entry "fr-fr" if a pack supplied it, and otherwise the embedded language.
            selectLanguage(sSettingLang);
        }
        /// <summary>
        /// Appends one item per language, labelled with its menu text and named by its code so the
        /// click handler can pass that name to selectLanguage. Order follows the Hashtable, not the
        /// load order, and items already in the menu are kept. init must run first, because the
        /// last step reads currentLocal.sCode to tick the current item.
        /// </summary>
        public static bool initMenu(ToolStripMenuItem menuLang)
        {
            local.menuLang = menuLang;
            ToolStripItem tsmi;

            foreach (DictionaryEntry de in mapLang)
            {
                local itemLocal = (local)de.Value;

                tsmi = menuLang.DropDownItems.Add(itemLocal.sMenuTxt);
                tsmi.Click += new EventHandler(LanguageMenuItem_Click);
                tsmi.Name = itemLocal.sCode;
            }

            selectLanguage(currentLocal.sCode);
            return true;
        }

        /// <summary>
        /// Returns code-to-menu-text pairs, with the embedded entry reported under en-US.
        /// Hashtable.Add throws if two entries produce the same code, e.g. a pack whose code is
        /// exactly "en-US" alongside the embedded entry.
        /// </summary>
        public static Hashtable getLangList()
        {
            Hashtable lst = new Hashtable();

            foreach (DictionaryEntry de in mapLang)
            {
                local currentLocal = (local)de.Value;
                // (2010-4-26 add local REAL_LANG_EMBEDED) 获得语言列表时返回一个真实语言（英文）的语言名字
                if (currentLocal.sCode == LOCAL_LANG_EMBED_CODE)
                    lst.Add(LOCAL_LANG_EMBED_REALCODE, currentLocal.sMenuTxt);
                else
                    lst.Add(currentLocal.sCode, currentLocal.sMenuTxt);
            }

            return lst;
        }

        /// <summary>
        /// Get current language code, if no language specified we will return current system language code
        /// </summary>
        /// <returns></returns>
        public static string getCurrentLanguage()
        {
            // With nothing selected, init(null) builds the table and selects the UI culture or the
            // embedded language. That always leaves currentLocal set, so the recursive call
            // returns on its second pass.
            if (local.currentLocal == null)
            {
                init(null);
                return getCurrentLanguage();
            }
            else
            {
                //return cur lang code, but for the embedded language return its real language code
                if (local.currentLocal.sCode == LOCAL_LANG_EMBED_CODE)
                    return LOCAL_LANG_EMBED_REALCODE;
                else
                    return local.currentLocal.sCode;
            }
        }
        /// <summary>
        /// Raises the shared event unconditionally; selectLanguage calls it only when the code
        /// differs, and callers can call it to force subscribers to reload.
        /// </summary>
        public static void refresh()
        {
            evtLanguageChange.LanguageChange();
        }

        /// <summary>
        /// The change test compares codes exactly while the lookup lowercases, so requesting
        /// "FR-FR" while "fr-FR" is current selects the same entry again and still raises the
        /// event. An unknown code selects the embedded language. The method always returns true.
        /// </summary>
        public static bool selectLanguage(string sLangCode)
        {
            if (currentLocal == null || currentLocal.sCode != sLangCode)
            {
                local lc = (local)mapLang[sLangCode.ToLower()];
                if (lc == null) currentLocal = local.embedLocal;
                else currentLocal = lc;
                refresh();
            }

            // Ticks the item whose Name equals the current code and unticks the rest; every
            // drop-down item is cast to ToolStripMenuItem.
            if (menuLang != null)
            {
                int iMenuItemQty = local.menuLang.DropDownItems.Count;
                ToolStripMenuItem menuItem;
                for (int i = 0; i < iMenuItemQty; i++)
                {
                    menuItem = ((ToolStripMenuItem)local.menuLang.DropDownItems[i]);
                    menuItem.Checked = (menuItem.Name == local.currentLocal.sCode);
                }
            }

            return true;
        }

        /// <summary>
        /// Each language item's Name holds its code, set in initMenu.
        /// </summary>
        public static void LanguageMenuItem_Click(Object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            selectLanguage(menuItem.Name);
        }


        #endregion

        #region Static Methods
        // get a string
        public static string getString(string section, string key)
        {
            // Returns null before init; afterwards the current language's chain can still give
            // null when no source has section_key.
            if (local.currentLocal != null)
            {
                return currentLocal.getLocalString(section, key);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same current-language chain for images, returning null before init.
        /// </summary>
        public static Bitmap getImage(string key)
        {
            if (local.currentLocal != null)
            {
                return local.currentLocal.getLocalImage(key);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// lang is matched against the table as given, without lowercasing, so it must already be a
        /// lowercase key such as parseAcceptLanguage returns. A missing language or template falls
        /// back to the current language.
        /// </summary>
        public static string getTemplate(string key, string lang)
        {
            string value = null;
            // custom lang
            if (lang != null && mapLang.ContainsKey(lang))
            {
                local newLocal = (local)mapLang[lang];
                value = newLocal.getLocalTemplate(key);
            }
            // cur lang
            if (value == null && local.currentLocal != null)
            {
                value = local.currentLocal.getLocalTemplate(key);
            }

            return value;
        }

        /// <summary>
        /// Get a string for a special language display
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="key">key name</param>
        /// <param name="lang">language code</param>
        /// <returns>required string</returns>
        public static string getStringLang(string section, string key, string lang)
        {
            // lang must not be null, since ToLower is called on it; an unknown code falls back to
            // the current language through getString.
            local langLocal = (local)local.mapLang[lang.ToLower()];
            if (langLocal == null) return getString(section, key);
            return langLocal.getLocalString(section, key);
        }


        /// <summary>
        /// Get language setting of client browser
        /// </summary>
        /// <param name="sHttpHead">http head info, to get AcceptLanguage variable</param>
        /// <returns>language code, use ISO 639-1 Language Code and ISO 3166-1 for the two-character country code</returns>
        /// <example>Following an example of the response from a browser
        /// "Action=GET"
        /// "Host=localhost:2102"
        /// "Connection=keep-alive"
        /// "User-Agent=Mozilla/5.0"
        /// "Accept=application/xml"
        /// "Accept-Encoding=gzip, deflate"
        /// "Accept-Language=en-US"
        /// "Referer=http://localhost:2102/myhome"
        /// "myhome"
        /// ""
        /// </example>
        public static string parseAcceptLanguage(string sHttpHead)
        {
            string sNLS = sHttpHead;
            string row;
            foreach (string one in sNLS.Split('\r', '\n'))
            {
                row = one.Trim();
                // Find AcceptLanguage
                if (row.Length > 15 && row.Substring(0, 15) == "Accept-Language")
                {
                    row = row.Substring(16);
                    // Captures hyphenated tags only and ignores q weights, trying tags in header
                    // order. For example, "fr-FR,fr;q=0.9,en-US;q=0.8" tries "fr-fr" then "en-us"
                    // and skips the bare "fr".
                    Regex reg = new Regex(@"(\w+-\w+)\s*(\;\s*q\s*=\s*[0-9.]+)?", RegexOptions.Compiled);
                    MatchCollection mc = reg.Matches(row);
                    for (int i = 0; i < mc.Count; i++)
                    {
                        Match m = mc[i];
                        string lang = m.Groups[1].Value.ToLower();
                        // This is a substring test against the list: zh-hk, zh-tw, zh-mo and zh-sg
                        // all become zh-tw.
                        if ("zh-hk,zh-tw,zh-mo,zh-sg".Contains(lang))
                        {
                            lang = "zh-tw";
                        }

                        // A tag wins only if a language is loaded under it; en-us maps to the
                        // embedded key only when no pack registered en-us itself.
                        if (mapLang.ContainsKey(lang))
                            return lang;
                        // LOCAL_LANG_EMBED_REALCODE = "en-US"
                        else if (lang == LOCAL_LANG_EMBED_REALCODE.ToLower())
                            return LOCAL_LANG_EMBED_CODE.ToLower();
                    }
                }
            }

            // not found accept language, return current language
            {
                // With no usable tag this falls back to the current language, initialising if
                // needed, and again turns en-US into the embedded key; other codes come back in
                // their stored case.
                string syslang = local.getCurrentLanguage();
                if (syslang == LOCAL_LANG_EMBED_REALCODE)
                    return LOCAL_LANG_EMBED_CODE.ToLower();
                else
                    return syslang; // "zh-cn"
            }
        }


        /// <summary>
        /// Parses the current language's style for key: exactly five fields split on commas or
        /// semicolons, namely family, style letters, size, unit and colour. For example,
        /// "Tahoma,bi,9.5,pt,#000000" gives Tahoma 9.5 pt Bold and Italic; the colour must be
        /// present but is unused here. Returns null when nothing is selected, no entry exists, the
        /// field count differs or parsing throws.
        /// </summary>
        public static Font GetFontStyle(string key)
        {
            string sFont = null;
            if (local.currentLocal != null)
            {
                sFont = local.currentLocal.getFontStyle(key);
            }

            if (sFont == null) return null;

            string[] arrStyles = sFont.Split(',', ';');
            Font fontRetn;
            try
            {
                // Size is parsed with the invariant culture, so "9.5" works whatever the system's
                // decimal separator is; a parse error lands in the catch and returns null.
                if (arrStyles.Length == 5)
                {
                    // size = double - 精度IE更高 use float
                    float fSize = (float)double.Parse(arrStyles[2], CultureInfo.InvariantCulture);
                    // style
                    FontStyle style = FontStyle.Regular;
                    // Each flag is set if its letter appears anywhere in the field, in either
                    // case, so letters combine freely.
                    if (arrStyles[1].IndexOfAny(new char[] { 'b', 'B' }) != -1)
                    {
                        style = style | FontStyle.Bold;
                    }
                    if (arrStyles[1].IndexOfAny(new char[] { 'i', 'I' }) != -1)
                    {
                        style = style | FontStyle.Italic;
                    }
                    if (arrStyles[1].IndexOfAny(new char[] { 'u', 'U' }) != -1)
                    {
                        style = style | FontStyle.Underline;
                    }
                    if (arrStyles[1].IndexOfAny(new char[] { 's', 'S' }) != -1)
                    {
                        style = style | FontStyle.Strikeout;
                    }
                    // unit - px or pt
                    GraphicsUnit unit = GraphicsUnit.Pixel;
                    // Fields are not trimmed, so " pt" with a leading space, like any unit other
                    // than px or pt, stays Pixel.
                    switch (arrStyles[3].ToLower())
                    {
                        case "px":
                            unit = GraphicsUnit.Pixel;
                            break;
                        case "pt":
                            unit = GraphicsUnit.Point;
                            break;
                    }

                    fontRetn = new Font(arrStyles[0], fSize, style, unit);
                }
                else
                {
                    // error
                    return null;
                }
            }
            catch
            {
                return null;
            }

            return fontRetn;
        }

        /// <summary>
        /// Applies the same five-field style to each target and sets its fore colour from the fifth
        /// field via ColorTranslator.FromHtml, e.g. "#FF0000" or a colour name. Controls, tool
        /// strip items and tree nodes each get their own new Font; other objects are skipped.
        /// Returns silently when there is no style, the field count differs or anything throws.
        /// </summary>
        public static void ApplyFontStyle(object[] arrCtrls, string key)
        {
            // follow CSS width/height issue:http://www.w3schools.com/CSS/pr_dim_width.asp

            string sFont = null;
            if (local.currentLocal != null)
            {
                sFont = local.currentLocal.getFontStyle(key);
            }

            if (sFont == null) return;

            string[] arrStyles = sFont.Split(',', ';');
            Color foreColor;
            try
            {
                if (arrStyles.Length == 5)
                {
                    // color
                    foreColor = ColorTranslator.FromHtml(arrStyles[4]);
                    // size = double - 精度IE更高 use float
                    float fSize = (float)double.Parse(arrStyles[2], CultureInfo.InvariantCulture);
                    // style
                    FontStyle style = FontStyle.Regular;
                    if (arrStyles[1].IndexOfAny(new char[] { 'b', 'B' }) != -1)
                    {
                        style = style | FontStyle.Bold;
                    }
                    if (arrStyles[1].IndexOfAny(new char[] { 'i', 'I' }) != -1)
                    {
                        style = style | FontStyle.Italic;
                    }
                    if (arrStyles[1].IndexOfAny(new char[] { 'u', 'U' }) != -1)
                    {
                        style = style | FontStyle.Underline;
                    }
                    if (arrStyles[1].IndexOfAny(new char[] { 's', 'S' }) != -1)
                    {
                        style = style | FontStyle.Strikeout;
                    }
                    // unit - px or pt
                    GraphicsUnit unit = GraphicsUnit.Pixel;
                    switch (arrStyles[3].ToLower())
                    {
                        case "px":
                            unit = GraphicsUnit.Pixel;
                            break;
                        case "pt":
                            unit = GraphicsUnit.Point;
                            break;
                    }

                    #region Apply Ctrls
                    // An exception part-way through ends the loop silently, leaving earlier
                    // targets updated and later ones unchanged.
                    for (int i = 0; i < arrCtrls.Length; i++)
                    {
                        if (arrCtrls[i] is Control)
                        {
                            // Controls like Form
                            Control ctrl = (Control)arrCtrls[i];
                            ctrl.Font = new Font(arrStyles[0], fSize, style, unit);
                            ctrl.ForeColor = foreColor;
                        }
                        else if (arrCtrls[i] is ToolStripItem)
                        {
                            // ToolStripItem not Control
                            // ToolStripItem like Menu
                            ToolStripItem tsi = (ToolStripItem)arrCtrls[i];
                            tsi.Font = new Font(arrStyles[0], fSize, style, unit);
                            tsi.ForeColor = foreColor;
                        }
                        else if (arrCtrls[i] is TreeNode)
                        {
                            // other like TreeNode
                            TreeNode tn = (TreeNode)arrCtrls[i];
                            tn.NodeFont = new Font(arrStyles[0], fSize, style, unit);
                            tn.ForeColor = foreColor;
                        }
                    }
                    #endregion
                }
            }
            catch
            {
            }
        }
        #endregion

        #region non-static Methods

        /// <summary>
        /// Builds the menu label "name (code)", e.g. "Français" and "fr-FR" give "Français
        /// (fr-FR)". The embedded entry shows its Language_Code resource instead of the internal
        /// code, which relies on init having set embedRM first. Both sources start disabled until
        /// setIni or setDll.
        /// </summary>
        protected local(string langCode, string langName)
        {
            this.sCode = langCode;
            this.sLang = langName;
            if (this.sCode == LOCAL_LANG_EMBED_CODE)
                this.sMenuTxt = langName + " (" + getEmbedString(local.LOCAL_LANGUAGE, "Code") + ")";
            else
                this.sMenuTxt = langName + " (" + langCode + ")";

            this.hasINI = false;
            this.hasDLL = false;

            this.sDllPath = null;
            this.sIniPath = null;
        }

        /// <summary>
        /// Enables the INI step for this language with the given file path.
        /// </summary>
        protected bool setIni(string iniPath)
        {
            this.hasINI = true;
            this.sIniPath = iniPath;

            return true;
        }

        /// <summary>
        /// Enables the DLL step only when both the assembly and the manager are non-null; passing
        /// nulls switches it off.
        /// </summary>
        protected bool setDll(Assembly asmb, ResourceManager resManager)
        {
            this.resAsmb = asmb;
            this.rm = resManager;

            if (asmb != null && rm != null)
                this.hasDLL = true;
            else
                this.hasDLL = false;

            return true;
        }

        /// <summary>
        /// Tries the INI file, then the pack's resources, then the embedded resources, stopping at
        /// the first non-null value. Because the embedded step always remains, a pack need only
        /// hold the entries it overrides.
        /// </summary>
        protected string getLocalString(string section, string key)
        {
            string value = null;
            if ((value == null) && hasINI)
            {
                value = ini_getString(this.sIniPath, section, key);
            }
            if ((value == null) && hasDLL)
            {
                // Unlike the embedded step, exceptions from the pack's ResourceManager are not
                // caught here and reach the caller.
                value = (string)rm.GetString(section + "_" + key);
            }
            if (value == null)
            {
                value = getEmbedString(section, key);
            }

            return value;
        }

        /// <summary>
        /// Same three-step chain for images under "Image_" + key.
        /// </summary>
        protected Bitmap getLocalImage(string key)
        {
            Bitmap value = null;
            if ((value == null) && hasINI)
            {
                value = ini_getImage(this.sIniPath, key);
            }
            if ((value == null) && hasDLL)
            {
                value = (Bitmap)rm.GetObject("Image_" + key);
            }
            if (value == null)
            {
                value = getEmbedImage(key);
            }

            return value;
        }

        /// <summary>
        /// Same chain for templates; the pack step reads Template_key as a string resource, while
        /// the embedded step reads an object and casts it.
        /// </summary>
        protected string getLocalTemplate(string key)
        {
            string value = null;
            if ((value == null) && hasINI)
            {
                value = ini_getTemplate(this.sIniPath, key);
            }
            if ((value == null) && hasDLL)
            {
                value = (string)rm.GetString("Template_" + key);
            }
            if (value == null)
            {
                value = getEmbedTemplate(key);
            }

            return value;
        }

        /// <summary>
        /// Same chain for font-style strings under FontStyle_key, which GetFontStyle and
        /// ApplyFontStyle parse.
        /// </summary>
        protected string getFontStyle(string key)
        {
            string value = null;
            if ((value == null) && hasINI)
            {
                value = ini_getFontStyle(this.sIniPath, key);
            }
            if ((value == null) && hasDLL)
            {
                value = (string)rm.GetString("FontStyle_" + key);
            }
            if (value == null)
            {
                value = getEmbedFontStyle(key);
            }

            return value;
        }

        #endregion

    }

}
