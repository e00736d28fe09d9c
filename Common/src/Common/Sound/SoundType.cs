/*
 * Kind of sound trigger, click or release, with None as zero.
 */
namespace Common.Sound
{
    public enum SoundType
    {
        None = 0,
        Click,
        Release
    }    
}
