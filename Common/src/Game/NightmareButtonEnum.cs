/*
 * Options named after hand, deck, door and key, with None last at value 4.
 */
namespace Game
{
    public enum NightmareButtonEnum
    {
        Hand,
        Deck,
        Door,
        Key,
        None
    }
}
