namespace LANBENO.ExtensionInterfaces
{
    /// <summary>
    /// Outcome of the logon of a script line. Explicit values are shared with add-ons; keep
    /// existing numbers unchanged.
    /// </summary>
    public enum LogonResult : int
    {
        NotLoggedOn = 0,
        LoggedOn = 1,
        LogonFailed = 2
    }
}
