/*
 * Maps rows of the dbo.prdp table to Prdp objects and back for the DatenMapper base class. The two
 * _Definiere methods fill the SQL text fields that the base class runs. Statements for one row
 * address it by mandant plus prdp_key_prik and prdp_key_prip, while the list and filter-delete
 * statements take only a @Mandant parameter. ErzeugeDatenObjektAus builds an object from a read
 * row, and the two parameter-list methods supply values whose names match the placeholders.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  /// <summary>
  /// Der Mapper für das Objekt Prdp
  /// </summary>
  public class PrdpMapper : DatenMapper<Prdp>, IPrdpMapper
  {
    /// <summary>
    /// Datenbankabhängige Sql Abfragen definieren
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // The short list selects just the mandant column, filtered by the same @Mandant parameter as
      // _SqlSelectAlle.
      _SqlSelectKurzliste = "SELECT prdp_mandant " +
                            " FROM dbo.prdp WHERE prdp_mandant  = @Mandant";
    }

    /// <summary>
    /// Datenbankunabhängige Sql Abfragen definieren
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      _SqlSelectAlle = "SELECT * FROM dbo.prdp WHERE prdp_mandant = @Mandant";
      _SqlSelectEinen = "SELECT * FROM dbo.prdp " +
                        "WHERE prdp_mandant = @PrdpMandant " +
                        "  AND prdp_key_prik = @PrdpKeyPrik " +
                        "  AND prdp_key_prip = @PrdpKeyPrip";
      _SqlDelete = "DELETE FROM dbo.prdp " +
                   "WHERE prdp_mandant = @PrdpMandant " +
                   "  AND prdp_key_prik = @PrdpKeyPrik " +
                   "  AND prdp_key_prip = @PrdpKeyPrip";
      // An update can change only prdp_ean_komponente; the three key columns serve solely to find
      // the row.
      _SqlUpdate = " UPDATE dbo.prdp " +
                   "   SET prdp_ean_komponente = @PrdpEanKomponente " +
                   "WHERE prdp_mandant = @PrdpMandant " +
                   "  AND prdp_key_prik = @PrdpKeyPrik " +
                   "  AND prdp_key_prip = @PrdpKeyPrip";
      _SqlInsert = "INSERT dbo.prdp " +
                   "(prdp_mandant, prdp_key_prik, prdp_key_prip, " +
                   "  prdp_ean_komponente) " +
                   "VALUES (@PrdpMandant, @PrdpKeyPrik, @PrdpKeyPrip, " +
                   "  @PrdpEanKomponente)";
      // Removes every row of one mandant at once, whatever the two key columns hold.
      _SqlDeleteFuerFilter = "DELETE FROM dbo.prdp WHERE prdp_mandant = @Mandant";
    }

    /// <summary>
    /// Prüft ob in der übergebenen Abbildung alle Schlüsselfelder gesetzt sind
    /// </summary>
    /// <exception cref="System.ArgumentException">Die Abbildung kann dieser Datenquelle nicht eindeutig zugeordnet werden.</exception>
    protected override void _PruefeSchluesselFelder(Prdp element)
    {
      // A mandant of zero or less is rejected with an ArgumentException that carries no message.
      if (element.prdp_mandant <= 0)
      {
        throw new ArgumentException();
      }
    }

    /// <summary>
    /// Erstellt aus der übergebenen Datenbankzeile die entsprechende Prdp-Datenobjekt
    /// </summary>
    public override Prdp ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var prdpAbbildung = new Prdp();
      prdpAbbildung.prdp_mandant = _ErmittleWert<byte>(datensatz, "prdp_mandant");
      prdpAbbildung.prdp_key_prik = _ErmittleWert<int>(datensatz, "prdp_key_prik");
      prdpAbbildung.prdp_key_prip = _ErmittleWert<int>(datensatz, "prdp_key_prip");
      prdpAbbildung.prdp_ean_komponente = _ErmittleWert<string>(datensatz, "prdp_ean_komponente");
      // A loaded object gets the status Bereit, whereas objects built in code, such as the Edli
      // record in FtpDownload, start as Neu.
      prdpAbbildung.Status = ElementStatus.Bereit;

      return prdpAbbildung;
    }

    /// <summary>
    /// Erstellt die Parameterliste fuer die Update-Abfrage
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prdp element)
    {
      // These four names cover every placeholder of both _SqlInsert and _SqlUpdate, so the same
      // list fits either statement.
      return new[]
      {
        Abfragen.ErzeugeParameter("@PrdpMandant", element.prdp_mandant),
        Abfragen.ErzeugeParameter("@PrdpKeyPrik", element.prdp_key_prik),
        Abfragen.ErzeugeParameter("@PrdpKeyPrip", element.prdp_key_prip),
        Abfragen.ErzeugeParameter("@PrdpEanKomponente", element.prdp_ean_komponente),
      };
    }

    /// <summary>
    /// Erstellt die Parameter für die Löschung des übergebenen Elements
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prdp element)
    {
      // Only the three key values are needed, matching the placeholders of _SqlSelectEinen and
      // _SqlDelete.
      return new[]
      {
        Abfragen.ErzeugeParameter("@PrdpMandant", element.prdp_mandant),
        Abfragen.ErzeugeParameter("@PrdpKeyPrik", element.prdp_key_prik),
        Abfragen.ErzeugeParameter("@PrdpKeyPrip", element.prdp_key_prip),
      };
    }

    /// <summary>
    /// Setzt die Fehlermeldungen.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Prdp element)
    {
      // Replaces the previous messages with the result of a fresh PrdpPruefung run on this
      // element.
      AktuelleFehlermeldungen = new PrdpPruefung().Pruefe(element);
    }
  }
}
