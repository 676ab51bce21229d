namespace SolveRen.Global
{
    public class Enums
    {
        public enum LoginPanelStatus
        {
            /// <summary>
            /// First member is zero, so an unset status reads LoggedOut.
            /// </summary>
            LoggedOut,
            LoggingIn,
            LoggedIn,
            LoggingOut
        }


    }

    
}
