/*
 * Lazily creates one shared object whose constructor builds its user-info and stat-info members.
 */
using Sylelor.ContentSharing.Common;

namespace Sylelor.ContentSharing.Common
{
    public class ZaprRuntimeInfo
    {
        private static ZaprRuntimeInfo _instance;
        public ZaprRuntimeUserInfo user;
        public ZaprRuntimeStatInfo stat;

        public static ZaprRuntimeInfo GetInstance()
        {
            // The first call creates the instance, and later calls return the same one.
            if (_instance == null)
            {
                _instance = new ZaprRuntimeInfo();
            }
            return _instance;
        }


        /// <summary>
        /// Public, so separate instances besides the shared one can exist.
        /// </summary>
        public ZaprRuntimeInfo()
        {
            user = new ZaprRuntimeUserInfo();
            stat = new ZaprRuntimeStatInfo();
        }
    }
}
