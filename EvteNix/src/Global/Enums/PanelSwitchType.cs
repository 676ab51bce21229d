/*
 * Panels the main view can switch between: login, tree, processing and updating.
 */
namespace EvteNix.Global.Enums
{
    public enum PanelSwitchType
    {
        LoginPanel,
        Tree,
        Processing,
        Updating      
    }
}
