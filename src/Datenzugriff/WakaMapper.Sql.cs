/*
 * Maps rows of dbo.waka to Waka objects and back for the generic DatenMapper base. The SQL text,
 * the reader mapping and the parameter arrays are tied together only by names. Each @Waka...
 * placeholder in the statements has a matching entry in a parameter list, and each column the
 * statements write is read back in ErzeugeDatenObjektAus. A row is identified by the three columns
 * waka_key_wkat, waka_key_wart and waka_key_waka, which every single-row statement uses in its
 * WHERE clause. Validation is handed to WakaPruefung, whose result replaces the mapper's current
 * error messages.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
public partial class WakaMapper {

	    /// <summary>
	    /// Fills the statement fields the base class works with. A new column has to be added
	    /// consistently here, in ErzeugeDatenObjektAus and in
	    /// _ErstelleParameterListeFuerSpeicherung. Otherwise a placeholder is left without a
	    /// parameter, or a column is written but never read back.
	    /// </summary>
	    protected override void _DefiniereGenerierteSqlStatements() {
	    _SqlSelectAlle = @"SELECT * FROM dbo.waka ";

	    // Filters on all three key columns; a lookup needs the full key values, not just one of
	    // them.
	    _SqlSelectEinen = @"SELECT * FROM dbo.waka WHERE waka_key_wkat = @WakaKeyWkat   AND waka_key_wart = @WakaKeyWart   AND waka_key_waka = @WakaKeyWaka";

	    // The three placeholders here are exactly the three parameters built in
	    // _ErstelleParameterListeFuerLoeschung.
	    _SqlDelete = @"DELETE FROM dbo.waka WHERE waka_key_wkat = @WakaKeyWkat   AND waka_key_wart = @WakaKeyWart   AND waka_key_waka = @WakaKeyWaka";

	    // Sets the 37 non-key columns. The three key columns appear only in the WHERE clause, so
	    // this statement can never move a row to a different key.
	    _SqlUpdate = @" UPDATE dbo.waka    SET waka_artnr = @WakaArtnr,        waka_bez = @WakaBez,        waka_modell = @WakaModell,        waka_wgru_eas = @WakaWgruEas,        waka_wgru_fedas = @WakaWgruFedas,        waka_eas_farbe = @WakaEasFarbe,        waka_farbe = @WakaFarbe,        waka_farb_bez = @WakaFarbBez,        waka_material = @WakaMaterial,        waka_material_bez = @WakaMaterialBez,        waka_gg = @WakaGg,        waka_gg_fedas = @WakaGgFedas,        waka_marke = @WakaMarke,        waka_saison_info = @WakaSaisonInfo,        waka_saison_parameter = @WakaSaisonParameter,        waka_saison_name = @WakaSaisonName,        waka_saison_jahr = @WakaSaisonJahr,        waka_land = @WakaLand,        waka_bildname = @WakaBildname,        waka_mindestbestellmenge = @WakaMindestbestellmenge,        waka_bestelleinheit = @WakaBestelleinheit,        waka_vpe1 = @WakaVpe1,        waka_vpe2 = @WakaVpe2,        waka_vpe3 = @WakaVpe3,        waka_vpe4 = @WakaVpe4,        waka_vpe5 = @WakaVpe5,        waka_nachlieferung = @WakaNachlieferung,        waka_lieferbar_von = @WakaLieferbarVon,        waka_lieferbar_bis = @WakaLieferbarBis,        waka_bestellbar_von = @WakaBestellbarVon,        waka_bestellbar_bis = @WakaBestellbarBis,        waka_vpe6 = @WakaVpe6,        waka_ausfuehrung = @WakaAusfuehrung,        waka_ek_set = @WakaEkSet,        waka_nos_faehig = @WakaNosFaehig,        waka_editdat = @WakaEditdat,        waka_displayartikel = @WakaDisplayartikel WHERE waka_key_wkat = @WakaKeyWkat   AND waka_key_wart = @WakaKeyWart   AND waka_key_waka = @WakaKeyWaka";

	    // Names all 40 columns, keys included, in the same order in the column list and the VALUES
	    // list. The parameters are linked by name, not by position.
	    _SqlInsert = @"INSERT dbo.waka (waka_key_wkat, waka_key_wart, waka_key_waka, waka_artnr,   waka_bez, waka_modell, waka_wgru_eas, waka_wgru_fedas,   waka_eas_farbe, waka_farbe, waka_farb_bez, waka_material,   waka_material_bez, waka_gg, waka_gg_fedas, waka_marke,   waka_saison_info, waka_saison_parameter, waka_saison_name, waka_saison_jahr,   waka_land, waka_bildname, waka_mindestbestellmenge, waka_bestelleinheit,   waka_vpe1, waka_vpe2, waka_vpe3, waka_vpe4,   waka_vpe5, waka_nachlieferung, waka_lieferbar_von, waka_lieferbar_bis,   waka_bestellbar_von, waka_bestellbar_bis, waka_vpe6, waka_ausfuehrung,   waka_ek_set, waka_nos_faehig, waka_editdat, waka_displayartikel) VALUES (@WakaKeyWkat, @WakaKeyWart, @WakaKeyWaka, @WakaArtnr,   @WakaBez, @WakaModell, @WakaWgruEas, @WakaWgruFedas,   @WakaEasFarbe, @WakaFarbe, @WakaFarbBez, @WakaMaterial,   @WakaMaterialBez, @WakaGg, @WakaGgFedas, @WakaMarke,   @WakaSaisonInfo, @WakaSaisonParameter, @WakaSaisonName, @WakaSaisonJahr,   @WakaLand, @WakaBildname, @WakaMindestbestellmenge, @WakaBestelleinheit,   @WakaVpe1, @WakaVpe2, @WakaVpe3, @WakaVpe4,   @WakaVpe5, @WakaNachlieferung, @WakaLieferbarVon, @WakaLieferbarBis,   @WakaBestellbarVon, @WakaBestellbarBis, @WakaVpe6, @WakaAusfuehrung,   @WakaEkSet, @WakaNosFaehig, @WakaEditdat, @WakaDisplayartikel)";

	    // Carries no WHERE clause of its own; executed exactly as written, it removes every row of
	    // dbo.waka.
	    _SqlDeleteFuerFilter= @"DELETE FROM dbo.waka ";
	    }

		protected override void _PruefeSchluesselFelder(Waka element){

		}


		/// <summary>
		/// Builds a Waka from the current reader row. Each type argument has to match the
		/// nullability of the target property. Keys are read as non-nullable Int32. The season
		/// year, order quantities, packing units and dates use nullable types. The flags are read
		/// as non-nullable Boolean.
		/// </summary>
		public override Waka ErzeugeDatenObjektAus(IDataRecord datensatz){
			Waka element=new Waka ();
			element.waka_key_wkat = _ErmittleWert<Int32>(datensatz,"waka_key_wkat");
			element.waka_key_wart = _ErmittleWert<Int32>(datensatz,"waka_key_wart");
			element.waka_key_waka = _ErmittleWert<Int32>(datensatz,"waka_key_waka");
			element.waka_artnr = _ErmittleWert<String>(datensatz,"waka_artnr");
			element.waka_bez = _ErmittleWert<String>(datensatz,"waka_bez");
			element.waka_modell = _ErmittleWert<String>(datensatz,"waka_modell");
			element.waka_wgru_eas = _ErmittleWert<String>(datensatz,"waka_wgru_eas");
			element.waka_wgru_fedas = _ErmittleWert<String>(datensatz,"waka_wgru_fedas");
			element.waka_eas_farbe = _ErmittleWert<String>(datensatz,"waka_eas_farbe");
			element.waka_farbe = _ErmittleWert<String>(datensatz,"waka_farbe");
			element.waka_farb_bez = _ErmittleWert<String>(datensatz,"waka_farb_bez");
			element.waka_material = _ErmittleWert<String>(datensatz,"waka_material");
			element.waka_material_bez = _ErmittleWert<String>(datensatz,"waka_material_bez");
			element.waka_gg = _ErmittleWert<String>(datensatz,"waka_gg");
			element.waka_gg_fedas = _ErmittleWert<String>(datensatz,"waka_gg_fedas");
			element.waka_marke = _ErmittleWert<String>(datensatz,"waka_marke");
			element.waka_saison_info = _ErmittleWert<String>(datensatz,"waka_saison_info");
			element.waka_saison_parameter = _ErmittleWert<String>(datensatz,"waka_saison_parameter");
			element.waka_saison_name = _ErmittleWert<String>(datensatz,"waka_saison_name");
			element.waka_saison_jahr = _ErmittleWert<Int16?>(datensatz,"waka_saison_jahr");
			element.waka_land = _ErmittleWert<String>(datensatz,"waka_land");
			element.waka_bildname = _ErmittleWert<String>(datensatz,"waka_bildname");
			element.waka_mindestbestellmenge = _ErmittleWert<Decimal?>(datensatz,"waka_mindestbestellmenge");
			element.waka_bestelleinheit = _ErmittleWert<Boolean>(datensatz,"waka_bestelleinheit");
			element.waka_vpe1 = _ErmittleWert<Decimal?>(datensatz,"waka_vpe1");
			element.waka_vpe2 = _ErmittleWert<Decimal?>(datensatz,"waka_vpe2");
			element.waka_vpe3 = _ErmittleWert<Decimal?>(datensatz,"waka_vpe3");
			element.waka_vpe4 = _ErmittleWert<Decimal?>(datensatz,"waka_vpe4");
			element.waka_vpe5 = _ErmittleWert<Decimal?>(datensatz,"waka_vpe5");
			element.waka_nachlieferung = _ErmittleWert<Boolean>(datensatz,"waka_nachlieferung");
			element.waka_lieferbar_von = _ErmittleWert<DateTime?>(datensatz,"waka_lieferbar_von");
			element.waka_lieferbar_bis = _ErmittleWert<DateTime?>(datensatz,"waka_lieferbar_bis");
			element.waka_bestellbar_von = _ErmittleWert<DateTime?>(datensatz,"waka_bestellbar_von");
			element.waka_bestellbar_bis = _ErmittleWert<DateTime?>(datensatz,"waka_bestellbar_bis");
			element.waka_vpe6 = _ErmittleWert<Decimal?>(datensatz,"waka_vpe6");
			element.waka_ausfuehrung = _ErmittleWert<String>(datensatz,"waka_ausfuehrung");
			element.waka_ek_set = _ErmittleWert<Boolean>(datensatz,"waka_ek_set");
			element.waka_nos_faehig = _ErmittleWert<Boolean>(datensatz,"waka_nos_faehig");
			element.waka_editdat = _ErmittleWert<DateTime?>(datensatz,"waka_editdat");
			element.waka_displayartikel = _ErmittleWert<Boolean>(datensatz,"waka_displayartikel");

			// Marks the object as already present in the database. _SetzeEditdat skips elements in
			// this status, so loading and re-saving an unchanged object leaves waka_editdat as
			// read.
			element.Status = ElementStatus.ExistiertDatenbank;
			return element;

		}

		/// <summary>
		/// Returns one parameter for every placeholder of _SqlInsert and _SqlUpdate, keys included,
		/// so the same array fits both statements. The editdat value is whatever
		/// element.waka_editdat holds, which Speichere and SpeichereListe stamp before handing the
		/// element to the base save.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Waka element) {
			return new[]{ Abfragen.ErzeugeParameter("@WakaKeyWkat",element.waka_key_wkat) 
					    , Abfragen.ErzeugeParameter("@WakaKeyWart",element.waka_key_wart) 
					    , Abfragen.ErzeugeParameter("@WakaKeyWaka",element.waka_key_waka) 
					    , Abfragen.ErzeugeParameter("@WakaArtnr",element.waka_artnr) 
					    , Abfragen.ErzeugeParameter("@WakaBez",element.waka_bez) 
					    , Abfragen.ErzeugeParameter("@WakaModell",element.waka_modell) 
					    , Abfragen.ErzeugeParameter("@WakaWgruEas",element.waka_wgru_eas) 
					    , Abfragen.ErzeugeParameter("@WakaWgruFedas",element.waka_wgru_fedas) 
					    , Abfragen.ErzeugeParameter("@WakaEasFarbe",element.waka_eas_farbe) 
					    , Abfragen.ErzeugeParameter("@WakaFarbe",element.waka_farbe) 
					    , Abfragen.ErzeugeParameter("@WakaFarbBez",element.waka_farb_bez) 
					    , Abfragen.ErzeugeParameter("@WakaMaterial",element.waka_material) 
					    , Abfragen.ErzeugeParameter("@WakaMaterialBez",element.waka_material_bez) 
					    , Abfragen.ErzeugeParameter("@WakaGg",element.waka_gg) 
					    , Abfragen.ErzeugeParameter("@WakaGgFedas",element.waka_gg_fedas) 
					    , Abfragen.ErzeugeParameter("@WakaMarke",element.waka_marke) 
					    , Abfragen.ErzeugeParameter("@WakaSaisonInfo",element.waka_saison_info) 
					    , Abfragen.ErzeugeParameter("@WakaSaisonParameter",element.waka_saison_parameter) 
					    , Abfragen.ErzeugeParameter("@WakaSaisonName",element.waka_saison_name) 
					    , Abfragen.ErzeugeParameter("@WakaSaisonJahr",element.waka_saison_jahr) 
					    , Abfragen.ErzeugeParameter("@WakaLand",element.waka_land) 
					    , Abfragen.ErzeugeParameter("@WakaBildname",element.waka_bildname) 
					    , Abfragen.ErzeugeParameter("@WakaMindestbestellmenge",element.waka_mindestbestellmenge) 
					    , Abfragen.ErzeugeParameter("@WakaBestelleinheit",element.waka_bestelleinheit) 
					    , Abfragen.ErzeugeParameter("@WakaVpe1",element.waka_vpe1) 
					    , Abfragen.ErzeugeParameter("@WakaVpe2",element.waka_vpe2) 
					    , Abfragen.ErzeugeParameter("@WakaVpe3",element.waka_vpe3) 
					    , Abfragen.ErzeugeParameter("@WakaVpe4",element.waka_vpe4) 
					    , Abfragen.ErzeugeParameter("@WakaVpe5",element.waka_vpe5) 
					    , Abfragen.ErzeugeParameter("@WakaNachlieferung",element.waka_nachlieferung) 
					    , Abfragen.ErzeugeParameter("@WakaLieferbarVon",element.waka_lieferbar_von) 
					    , Abfragen.ErzeugeParameter("@WakaLieferbarBis",element.waka_lieferbar_bis) 
					    , Abfragen.ErzeugeParameter("@WakaBestellbarVon",element.waka_bestellbar_von) 
					    , Abfragen.ErzeugeParameter("@WakaBestellbarBis",element.waka_bestellbar_bis) 
					    , Abfragen.ErzeugeParameter("@WakaVpe6",element.waka_vpe6) 
					    , Abfragen.ErzeugeParameter("@WakaAusfuehrung",element.waka_ausfuehrung) 
					    , Abfragen.ErzeugeParameter("@WakaEkSet",element.waka_ek_set) 
					    , Abfragen.ErzeugeParameter("@WakaNosFaehig",element.waka_nos_faehig) 
					    , Abfragen.ErzeugeParameter("@WakaEditdat",element.waka_editdat) 
					    , Abfragen.ErzeugeParameter("@WakaDisplayartikel",element.waka_displayartikel) 
					    };
		}

		/// <summary>
		/// Only the three key values are needed, matching the placeholders in _SqlDelete and
		/// _SqlSelectEinen.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Waka element) {
			return new[]{ Abfragen.ErzeugeParameter("@WakaKeyWkat",element.waka_key_wkat) 
					    , Abfragen.ErzeugeParameter("@WakaKeyWart",element.waka_key_wart) 
					    , Abfragen.ErzeugeParameter("@WakaKeyWaka",element.waka_key_waka) 
					    };
		}


		/// <summary>
		/// Runs WakaPruefung on the element and assigns its result, replacing rather than adding to
		/// whatever AktuelleFehlermeldungen held before.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Waka element){
			AktuelleFehlermeldungen=new WakaPruefung().Pruefe(element);
		}
	}
}
