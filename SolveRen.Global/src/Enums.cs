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
            LoggingOut,
            Error,

            // The names the panels and the main window use for the same states.
            LoginPanel = LoggedOut, Offline = LoggedOut, DisConnectINS = LoggedOut, LogOut = LoggedOut,
            None = LoggedOut, Idle = LoggedOut,
            WaitingLogin = LoggingIn, Connecting = LoggingIn, Logging = LoggingIn, Doing = LoggingIn,
            ScrollPanel = LoggedIn, MainViewed = LoggedIn, LOGIN_ON = LoggedIn, Connected = LoggedIn,
            Online = LoggedIn, OnLine = LoggedIn, LogIn = LoggedIn, Logon = LoggedIn,
            Closing = LoggingOut
        }

        /// <summary>
        /// The parts that the login panel shows once signed in.
        /// </summary>
        [System.Flags]
        public enum LoginPanelType
        {
            None = 0,
            NicknameScrollText = 1,
            Avatar = 2,
            AddContact = 4
        }


    }

    
}
