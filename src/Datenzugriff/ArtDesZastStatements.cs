/*
 * Lists the kinds of Zast query statement a factory can build. The first member is 1, so a default
 * value of 0 matches no member.
 */
namespace ElvoNex.Datenzugriff
{
    public enum ArtDesZastStatements
    {
        NurZastMemEan = 1,
        NurZastMemSuch,
        MemEanUndMemSuch,
        UberMemSuchKurz,
        UeberMemEanKurz,
        UeberMemEanUdnMemSuchKurz,
        BildnameUeberEan,
        NurZast
    }

}
