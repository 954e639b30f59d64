/*
 * Defines a set of language values stored as int, numbered from 1 so that the default value 0
 * matches no member.
 */
namespace garbeTo
{
    public enum EnumLingua : int
    {
        ARABO = 1,
        BULGARO,
        DANESE,
        EBRAICO,
        FARSI,
        FILLANDESE,
        FRANCESE,
        GRECO,
        INGLESE,
        ISLANDESE,
        ITALIANO,
        NORVEGESE,
        OLANDESE,
        POLACCO,
        PORTOGHESE,
        RUMENO,
        RUSSO,
        SPAGNOLO,
        SVEDESE,
        TEDESCO,
        TURCO,
        UNGHERESE
    };
}
