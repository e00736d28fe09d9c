/*
 * Identifies the background music tracks, with None as zero.
 */
namespace Common.Music
{
    public enum MusicEnum
    {
        None = 0,
        MainMenu,
        Game
    }
}
