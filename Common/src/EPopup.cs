// \class EPopup
// Enum that has all type of popups
public enum EPopup
{
    /// <summary>
    /// Later members count up from 0, so reordering changes their stored integer values.
    /// </summary>
    GenericPopup = 0,
    InputFieldPopup,
    PasswordInputFieldPopup,
    EmptyBlocker,
    CreateAccountPopup,
    AccountWelcomePopup,
    AccountLoginAndPass
}
