/*
 * Supplies SQL text for Zast queries. It provides fixed fragments for Wkli additions, a
 * manual-article union and a memory-search WHERE clause, plus a complete statement for each
 * ArtDesZastStatements value.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Datenzugriff
{
    public interface IZastMapperStatementFabrik
    {
        string SqlWkliErgaenzung { get; }
        string SqlWkliFilterErgaenzung { get; }
        string SqlManuArtUnionErgaenzung { get; }
        string SqlFuerAuswahlArtikelUeberMemSuchWhereKeineManuelleArtikel { get; }
        string ErmittleStatement(ArtDesZastStatements artDesZastStatements);
    }

}
