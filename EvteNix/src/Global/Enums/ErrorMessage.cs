namespace EvteNix.Global.Enums
{
    /// <summary>
    /// Codes of the error-message table that the main window shows.
    /// </summary>
    public enum ErrorMessage
    {
        GroupQuit = 24,
        WebTemplateOptionSaveSuccessfully = 25,
        CopyShareUrl = 47,
        CopyUrlFail = 49
    }

    /// <summary>
    /// Codes of the error-message table for sign-in; ZWSStatusHandler.LoginZWS hands back the
    /// numbered ones.
    /// </summary>
    public enum LoginMessage
    {
        None = 0,
        DeviceNotUpnp = 2,
        UserNameCanNotBeEmpty = 6,
        PasswordCanNotBeEmpty = 7,
        ServerNotReached = 10,
        RegisterDeviceFailed = 15,
        UserNotFound = 16,
        LoggedOnElsewhere = 44,
        LoginDetected = 45
    }
}
