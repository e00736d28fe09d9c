/*
 * Identifies every card, numbered implicitly in declaration order from RedDoor1 at 0, with None at
 * -1 meaning no card.
 */
namespace Game.GameCommon
{
    public enum CardId
    {
        /// <summary>
        /// Sits below zero so that no real card shares its value.
        /// </summary>
        None = -1,
        RedDoor1 = 0,
        RedDoor2,
        RedKey1,
        RedKey2,
        RedKey3,
        RedMoon1,
        RedMoon2,
        RedMoon3,
        RedMoon4,
        RedSun1,
        RedSun2,        
        RedSun3,
        RedSun4,
        RedSun5,
        RedSun6,
        RedSun7,
        RedSun8,
        RedSun9,

        /// <summary>
        /// Each color block follows the previous one without gaps: red holds 0–17, so BlueDoor1 is
        /// 18, blue ends at 34, green runs 35–50 and brown 51–65.
        /// </summary>
        BlueDoor1,
        BlueDoor2,
        BlueKey1,
        BlueKey2,
        BlueKey3,
        BlueMoon1,
        BlueMoon2,
        BlueMoon3,
        BlueMoon4,
        BlueSun1,
        BlueSun2,
        BlueSun3,
        BlueSun4,
        BlueSun5,
        BlueSun6,
        BlueSun7,
        BlueSun8,

        GreenDoor1,
        GreenDoor2,
        GreenKey1,
        GreenKey2,
        GreenKey3,
        GreenMoon1,
        GreenMoon2,
        GreenMoon3,
        GreenMoon4,
        GreenSun1,
        GreenSun2,
        GreenSun3,
        GreenSun4,
        GreenSun5,
        GreenSun6,
        GreenSun7,

        BrownDoor1,
        BrownDoor2,
        BrownKey1,
        BrownKey2,
        BrownKey3,
        BrownMoon1,
        BrownMoon2,
        BrownMoon3,
        BrownMoon4,
        BrownSun1,
        BrownSun2,
        BrownSun3,
        BrownSun4,
        BrownSun5,
        BrownSun6,

        /// <summary>
        /// Nightmares take 66–75 and the glyph cards 76–87, so adding or moving any member
        /// renumbers everything after it.
        /// </summary>
        Nightmare1,
        Nightmare2,
        Nightmare3,
        Nightmare4,
        Nightmare5,
        Nightmare6,
        Nightmare7,
        Nightmare8,
        Nightmare9,
        Nightmare10,

        GlyphsRedDoor1,
        GlyphsRedGlyph1,
        GlyphsRedGlyph2,
        GlyphsBlueDoor1,
        GlyphsBlueGlyph1,
        GlyphsBlueGlyph2,
        GlyphsGreenDoor1,
        GlyphsGreenGlyph1,
        GlyphsGreenGlyph2,
        GlyphsBrownDoor1,
        GlyphsBrownGlyph1,
        GlyphsBrownGlyph2,
    }
}
