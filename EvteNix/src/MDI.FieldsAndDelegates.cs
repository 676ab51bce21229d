/*
 * Declares the MDI form's shared static fields and the delegate signatures it uses for group and
 * share-data binding, page-view and timestamp statistics, message notification and scrolling, and
 * bracketing list-view updates.
 */
namespace EvteNix
{
    using System;
    using System.Windows.Forms;
    using EvteNix.Classes;
    using Sylelor.ContentSharing.Common;
    using EvteNix.Classes.Networking;
    using Sylelor.ContentSharing.Common.Objects;
    using Ralvobex.ContentSharing.Localization;

    public partial class MDI : Form
    {
        #region -- Class's fields --

        /// <summary>
        /// Static, so one value is shared by every MDI instance. It starts at 0.
        /// </summary>
        internal static int ReturnCode = 0;
        /// <summary>
        /// A static field rather than a const, so code in the class can change it at run time.
        /// </summary>
        private static int REFRESH_PERIOD = 60000;

        #region -- Handlers declaration --

        internal delegate void Handler_BindingRalvobexGroup();
        internal delegate void Handler_BindingShareData();
        internal delegate void Delegate_StatChange(long pageview);
        internal delegate void Delegate_StatChange_UpdateDateTime(DateTime dt);

        #endregion

        #endregion  // end: Class's fields

        internal delegate void Delegate_Message_DoNotify(ZaprClientMsg msg);
        internal delegate void Delegate_Message_DoScroll(ZaprClientMsg msg);

        private delegate void DalveNiaListView_BeginUpdate();
        private delegate void DalveNiaListView_EndUpdate();
    }
}
