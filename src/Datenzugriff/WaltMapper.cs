/*
 * Maps rows of dbo.walt, identified by walt_key_wart and walt_key_walt, to Walt objects and back
 * through the DatenMapper base. The statements, the reader mapping and the parameter arrays are
 * linked by matching placeholder names, and validation is handed to WaltPruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;
using ElvoNex;


namespace ElvoNex.Datenzugriff {
	public  partial class WaltMapper : DatenMapper<Walt>, IWaltMapper {

	    /// <summary>
	    /// The short list uses the same full-table select as _SqlSelectAlle.
	    /// </summary>
	    protected override void _DefiniereZusaetzlicheSqlStatements() {
	        _SqlSelectKurzliste =
	            @"SELECT * FROM dbo.walt ";
	    }

	    protected override void _DefiniereGenerierteSqlStatements() {
	    _SqlSelectAlle = @"SELECT * FROM dbo.walt ";

	    _SqlSelectEinen = @"SELECT * FROM dbo.walt WHERE walt_key_wart = @WaltKeyWart   AND walt_key_walt = @WaltKeyWalt";

	    _SqlDelete = @"DELETE FROM dbo.walt WHERE walt_key_wart = @WaltKeyWart   AND walt_key_walt = @WaltKeyWalt";

	    // Updates the five non-key columns; the key pair appears only in the WHERE clause, so a
	    // row cannot be moved to another key.
	    _SqlUpdate = @" UPDATE dbo.walt    SET walt_land = @WaltLand,        walt_bez = @WaltBez,        walt_wgru_text = @WaltWgruText,        walt_farbe_bez = @WaltFarbeBez,        walt_material_bez = @WaltMaterialBez WHERE walt_key_wart = @WaltKeyWart   AND walt_key_walt = @WaltKeyWalt";

	    _SqlInsert = @"INSERT dbo.walt (walt_key_wart, walt_key_walt, walt_land, walt_bez,   walt_wgru_text, walt_farbe_bez, walt_material_bez) VALUES (@WaltKeyWart, @WaltKeyWalt, @WaltLand, @WaltBez,   @WaltWgruText, @WaltFarbeBez, @WaltMaterialBez)";

	    // Has no WHERE clause; executed as written, it deletes every row of dbo.walt.
	    _SqlDeleteFuerFilter= @"DELETE FROM dbo.walt ";
	    }

		protected override void _PruefeSchluesselFelder(Walt element){

		}


		public override Walt ErzeugeDatenObjektAus(IDataRecord datensatz){
			Walt element=new Walt ();
			element.walt_key_wart = _ErmittleWert<Int32>(datensatz,"walt_key_wart");
			element.walt_key_walt = _ErmittleWert<Int32>(datensatz,"walt_key_walt");
			element.walt_land = _ErmittleWert<String>(datensatz,"walt_land");
			element.walt_bez = _ErmittleWert<String>(datensatz,"walt_bez");
			element.walt_wgru_text = _ErmittleWert<String>(datensatz,"walt_wgru_text");
			element.walt_farbe_bez = _ErmittleWert<String>(datensatz,"walt_farbe_bez");
			element.walt_material_bez = _ErmittleWert<String>(datensatz,"walt_material_bez");

			// Marks the object as already stored in the database once it has been read.
			element.Status = ElementStatus.ExistiertDatenbank;
			return element;

		}

		/// <summary>
		/// Supplies all seven placeholders of _SqlInsert and _SqlUpdate, keys included, so one
		/// array fits both statements.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Walt element) {
			return new[]{ Abfragen.ErzeugeParameter("@WaltKeyWart",element.walt_key_wart) 
					    , Abfragen.ErzeugeParameter("@WaltKeyWalt",element.walt_key_walt) 
					    , Abfragen.ErzeugeParameter("@WaltLand",element.walt_land) 
					    , Abfragen.ErzeugeParameter("@WaltBez",element.walt_bez) 
					    , Abfragen.ErzeugeParameter("@WaltWgruText",element.walt_wgru_text) 
					    , Abfragen.ErzeugeParameter("@WaltFarbeBez",element.walt_farbe_bez) 
					    , Abfragen.ErzeugeParameter("@WaltMaterialBez",element.walt_material_bez) 
					    };
		}

		/// <summary>
		/// Only the two key values, matching the placeholders in _SqlDelete and _SqlSelectEinen.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Walt element) {
			return new[]{ Abfragen.ErzeugeParameter("@WaltKeyWart",element.walt_key_wart) 
					    , Abfragen.ErzeugeParameter("@WaltKeyWalt",element.walt_key_walt) 
					    };
		}


		/// <summary>
		/// Replaces AktuelleFehlermeldungen with the result of WaltPruefung for this element.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Walt element){
			AktuelleFehlermeldungen=new WaltPruefung().Pruefe(element);
		}

	}



	
}
