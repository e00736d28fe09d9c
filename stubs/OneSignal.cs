// Stand-in for the push-notification SDK's OneSignal class: only the LOG_LEVEL type that
// OneSignalPlatform names. It is not the real SDK; nothing here sends notifications.
public class OneSignal
{
    /// <summary>
    /// Logging levels of the SDK; no member is named by the project's code.
    /// </summary>
    public enum LOG_LEVEL
    {
    }
}
