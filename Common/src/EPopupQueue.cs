/// <summary>
/// Popup queue priority levels, ordered Low through High from zero.
/// </summary>
public enum EPopupQueue
{
    Low = 0,
    Medium,
    High
}
