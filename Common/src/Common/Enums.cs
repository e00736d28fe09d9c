/*
 * Language choices, with NotSet at -1, and screen orientation values.
 */
namespace Common
{
    public enum LanguagePref
    {
        NotSet = -1,
        English,
        French,
        Spanish,
        Italian,
        German
    }

    public enum Orientation
    {
        Portrait = 0,
        Landscape,
        Unknown
    }
}
