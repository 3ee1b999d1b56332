-- Schema of database dbo: every table the SQL of src/Datenzugriff reads or writes.
-- Needs a server started with lower_case_table_names=1 (the SQL names some tables in upper case).
-- Loaded by db/start.sh after dropping dbo, so the statements below are not meant to be re-run on
-- an existing dbo.

CREATE DATABASE IF NOT EXISTS dbo DEFAULT CHARACTER SET latin1 COLLATE latin1_german1_ci;
USE dbo;

-- ---------------------------------------------------------------------------------------------
-- Tables with a mapper class (columns as the mappers read and write them)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE edli (
  edli_dateiname  VARCHAR(255)     NOT NULL DEFAULT '',
  edli_dateidatum DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  edli_IstSabu    TINYINT(1)       NOT NULL DEFAULT 0,
  edli_status     TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (edli_dateiname)
);

CREATE TABLE ligg (
  ligg_key_ligg      INT              NOT NULL DEFAULT 0,
  ligg_mandant       TINYINT UNSIGNED NOT NULL DEFAULT 0,
  ligg_gg            VARCHAR(50)      NOT NULL DEFAULT '',
  ligg_gln_lieferant VARCHAR(20)      NOT NULL DEFAULT '',
  ligg_prio          TINYINT UNSIGNED NOT NULL DEFAULT 0,
  ligg_eas           VARCHAR(20)      NULL,
  ligg_fedas         VARCHAR(20)      NULL,
  ligg_dtb           VARCHAR(20)      NULL,
  ligg_lief_lief     DECIMAL(18,4)    NOT NULL DEFAULT 0,
  ligg_bte           VARCHAR(20)      NULL,
  ligg_editor        SMALLINT         NOT NULL DEFAULT 0,
  ligg_editdat       DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (ligg_mandant, ligg_gg, ligg_gln_lieferant)
);

CREATE TABLE prdp (
  prdp_mandant        TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prdp_key_prik       INT              NOT NULL DEFAULT 0,
  prdp_key_prip       INT              NOT NULL DEFAULT 0,
  prdp_ean_komponente VARCHAR(20)      NULL,
  PRIMARY KEY (prdp_mandant, prdp_key_prik, prdp_key_prip)
);

CREATE TABLE prik (
  prik_mandant             TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prik_key_prik            INT              NOT NULL DEFAULT 0,
  prik_format              VARCHAR(20)      NULL,
  prik_dateiname           VARCHAR(255)     NULL,
  prik_ersteller           VARCHAR(35)      NULL,
  prik_empfaenger          VARCHAR(35)      NULL,
  prik_erstelldatum        DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prik_nachrichtentyp      VARCHAR(20)      NULL,
  prik_nachrichtenid       VARCHAR(35)      NULL,
  prik_nachrichtencode     VARCHAR(20)      NULL,
  prik_version             VARCHAR(20)      NULL,
  prik_dokumentencode      VARCHAR(20)      NULL,
  prik_dokumentenname      VARCHAR(100)     NULL,
  prik_dokumentennummer    VARCHAR(35)      NULL,
  prik_gueltig_von         DATETIME         NULL,
  prik_gueltig_bis         DATETIME         NULL,
  prik_verfuegbar_von      DATETIME         NULL,
  prik_verfuegbar_bis      DATETIME         NULL,
  prik_bemerkung           TEXT             NULL,
  prik_kataloginfo         TEXT             NULL,
  prik_katalognr           VARCHAR(35)      NULL,
  prik_gln_lieferant       VARCHAR(20)      NULL,
  prik_gln_kunde           VARCHAR(20)      NULL,
  prik_gln_hersteller      VARCHAR(20)      NULL,
  prik_partnerliste        TEXT             NULL,
  prik_verkaufsland        VARCHAR(50)      NULL,
  prik_anlagedatum         DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prik_editor              SMALLINT         NOT NULL DEFAULT 0,
  prik_editdat             DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prik_status              TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prik_status_verarbeitung TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prik_manuelle_artikel    TINYINT(1)       NOT NULL DEFAULT 0,
  prik_model_bez_getauscht TINYINT(1)       NOT NULL DEFAULT 0,
  prik_IstSabu             TINYINT(1)       NOT NULL DEFAULT 0,
  prik_gln_verband         VARCHAR(20)      NULL,
  prik_key_kund            INT              NULL,
  prik_key_import          INT              NULL,
  prik_ecc_catid           INT              NULL,
  prik_kataloggruppe       VARCHAR(50)      NULL,
  PRIMARY KEY (prik_mandant, prik_key_prik)
);

CREATE TABLE prim (
  prim_mandant    TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prim_key_prik   INT              NOT NULL DEFAULT 0,
  prim_key_prip   INT              NOT NULL DEFAULT 0,
  prim_absatz     VARCHAR(50)      NULL,
  prim_branche    VARCHAR(50)      NULL,
  prim_erlebnis   VARCHAR(50)      NULL,
  prim_form       VARCHAR(50)      NULL,
  prim_futter     VARCHAR(50)      NULL,
  prim_lagerplatz VARCHAR(50)      NULL,
  prim_memo       TEXT             NULL,
  prim_sohle      VARCHAR(50)      NULL,
  PRIMARY KEY (prim_mandant, prim_key_prik, prim_key_prip)
);

CREATE TABLE prip (
  prip_mandant               TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prip_key_prik              INT              NOT NULL DEFAULT 0,
  prip_key_prip              INT              NOT NULL DEFAULT 0,
  prip_ean                   VARCHAR(50)      NULL,
  prip_gln_hersteller        VARCHAR(50)      NULL,
  prip_herst_artnr           VARCHAR(35)      NULL,
  prip_qs_id                 VARCHAR(20)      NULL,
  prip_wgru_eas              VARCHAR(6)       NULL,
  prip_wgru_fedas            VARCHAR(20)      NULL,
  prip_wgru_dtb              VARCHAR(6)       NULL,
  prip_wgru_ble              VARCHAR(6)       NULL,
  prip_wgru_text             VARCHAR(50)      NULL,
  prip_fedas_groesse         VARCHAR(50)      NULL,
  prip_fedas_gg              VARCHAR(50)      NULL,
  prip_lief_artnr            VARCHAR(35)      NULL,
  prip_lief_groesse          VARCHAR(50)      NULL,
  prip_eas_farbe             VARCHAR(30)      NULL,
  prip_lief_farbe            VARCHAR(30)      NULL,
  prip_lief_farbe_bez        VARCHAR(255)     NULL,
  prip_material_id           VARCHAR(15)      NULL,
  prip_lief_gg               VARCHAR(15)      NULL,
  prip_lief_material         VARCHAR(255)     NULL,
  prip_artikelname           VARCHAR(50)      NULL,
  prip_beschreibung          TEXT             NULL,
  prip_marke                 VARCHAR(50)      NULL,
  prip_bildname              VARCHAR(250)     NULL,
  prip_mindestbestellmenge   DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prip_bestelleinheit        TINYINT(1)       NOT NULL DEFAULT 0,
  prip_nos_aktiv             TINYINT(1)       NOT NULL DEFAULT 0,
  prip_vpe1                  DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prip_vpe2                  DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prip_vpe3                  DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prip_vpe4                  DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prip_vpe5                  DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prip_ursprungsland         VARCHAR(10)      NULL,
  prip_nachlieferung         TINYINT(1)       NOT NULL DEFAULT 0,
  prip_lieferbar_von         DATETIME         NULL,
  prip_lieferbar_bis         DATETIME         NULL,
  prip_bestellbar_von        DATETIME         NULL,
  prip_bestellbar_bis        DATETIME         NULL,
  prip_saison_info           VARCHAR(127)     NULL,
  prip_saison_parameter      VARCHAR(30)      NULL,
  prip_saison_name           VARCHAR(30)      NULL,
  prip_saison_jahr           SMALLINT         NULL,
  prip_eveinheit             VARCHAR(20)      NULL,
  prip_fakturiereinheit      TINYINT(1)       NOT NULL DEFAULT 0,
  prip_displayartikel        TINYINT(1)       NOT NULL DEFAULT 0,
  prip_ek_waer               VARCHAR(4)       NULL,
  prip_ek_brutto             DECIMAL(18,4)    NULL,
  prip_vk_waer               VARCHAR(4)       NULL,
  prip_vk_soll               DECIMAL(18,4)    NULL,
  prip_mwst_proz             DECIMAL(18,4)    NULL,
  prip_aktion                VARCHAR(20)      NULL,
  prip_anlagedatum           DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prip_editor                SMALLINT         NOT NULL DEFAULT 0,
  prip_editdat               DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prip_lief_weite            VARCHAR(255)     NULL,
  prip_selviro_artnr         VARCHAR(35)      NULL,
  prip_wgru_selviro          VARCHAR(6)       NULL,
  prip_wgru_selviro_bez      VARCHAR(100)     NULL,
  prip_sortimentskennzeichen VARCHAR(50)      NULL,
  prip_Konditionsgruppe      VARCHAR(50)      NULL,
  prip_laenge                DECIMAL(18,4)    NULL,
  prip_breite                DECIMAL(18,4)    NULL,
  prip_hoehe                 DECIMAL(18,4)    NULL,
  prip_nettogewicht          DECIMAL(18,4)    NULL,
  prip_sortiert              TINYINT UNSIGNED NULL,
  prip_vertriebsstatus       VARCHAR(50)      NULL,
  prip_status                TINYINT(4)       NOT NULL DEFAULT 0,
  PRIMARY KEY (prip_mandant, prip_key_prik, prip_key_prip)
);

CREATE TABLE prok (
  prok_mandant               TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prok_key_prok              INT              NOT NULL DEFAULT 0,
  prok_format                VARCHAR(20)      NULL,
  prok_dateiname             VARCHAR(255)     NULL,
  prok_ersteller             VARCHAR(35)      NULL,
  prok_empfaenger            VARCHAR(35)      NULL,
  prok_erstelldatum          DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prok_nachrichtentyp        VARCHAR(20)      NULL,
  prok_nachrichtenid         VARCHAR(35)      NULL,
  prok_nachrichtencode       VARCHAR(20)      NULL,
  prok_version               VARCHAR(20)      NULL,
  prok_dokumentencode        VARCHAR(20)      NULL,
  prok_dokumentenname        VARCHAR(100)     NULL,
  prok_dokumentennummer      VARCHAR(35)      NULL,
  prok_gueltig_von           DATETIME         NULL,
  prok_gueltig_bis           DATETIME         NULL,
  prok_verfuegbar_von        DATETIME         NULL,
  prok_verfuegbar_bis        DATETIME         NULL,
  prok_bemerkung             TEXT             NULL,
  prok_kataloginfo           TEXT             NULL,
  prok_katalognr             VARCHAR(35)      NULL,
  prok_gln_lieferant         VARCHAR(20)      NULL,
  prok_gln_kunde             VARCHAR(20)      NULL,
  prok_gln_hersteller        VARCHAR(20)      NULL,
  prok_partnerliste          TEXT             NULL,
  prok_verkaufsland          VARCHAR(50)      NULL,
  prok_anlagedatum           DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prok_editor                SMALLINT         NOT NULL DEFAULT 0,
  prok_editdat               DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prok_status                TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prok_funktion              VARCHAR(50)      NULL,
  prok_Produktgruppe         VARCHAR(20)      NULL,
  prok_Produktgruppe_codiert VARCHAR(20)      NULL,
  prok_Produktgruppe_text    VARCHAR(100)     NULL,
  prok_key_prik              INT              NULL,
  prok_key_kund              INT              NULL,
  prok_kataloggruppe         VARCHAR(50)      NULL,
  PRIMARY KEY (prok_mandant, prok_key_prok)
);

CREATE TABLE prop (
  prop_mandant                   TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prop_key_prok                  INT              NOT NULL DEFAULT 0,
  prop_key_prop                  INT              NOT NULL DEFAULT 0,
  prop_ean                       VARCHAR(20)      NULL,
  prop_gln_hersteller            VARCHAR(20)      NULL,
  prop_herst_artnr               VARCHAR(35)      NULL,
  prop_qs_id                     VARCHAR(20)      NULL,
  prop_wgru_eas                  VARCHAR(20)      NULL,
  prop_wgru_fedas                VARCHAR(20)      NULL,
  prop_wgru_dtb                  VARCHAR(20)      NULL,
  prop_wgru_lief                 VARCHAR(20)      NULL,
  prop_wgru_ble                  VARCHAR(20)      NULL,
  prop_wgru_bte                  VARCHAR(20)      NULL,
  prop_wgru_text                 VARCHAR(100)     NULL,
  prop_fedas_gg                  VARCHAR(50)      NULL,
  prop_lief_artnr                VARCHAR(35)      NULL,
  prop_lief_artikelname          VARCHAR(100)     NULL,
  prop_lief_groesse              VARCHAR(50)      NULL,
  prop_lief_groesse2             VARCHAR(50)      NULL,
  prop_herst_groesse1            VARCHAR(50)      NULL,
  prop_eas_farbe                 VARCHAR(50)      NULL,
  prop_bte_farbe                 VARCHAR(50)      NULL,
  prop_lief_farbe                VARCHAR(50)      NULL,
  prop_hersteller_farbe          VARCHAR(50)      NULL,
  prop_material_id               VARCHAR(20)      NULL,
  prop_form                      VARCHAR(50)      NULL,
  prop_lief_gg                   VARCHAR(50)      NULL,
  prop_lief_material             VARCHAR(100)     NULL,
  prop_artikelname               VARCHAR(100)     NULL,
  prop_plu_text                  VARCHAR(100)     NULL,
  prop_beschreibung              TEXT             NULL,
  prop_marke                     VARCHAR(100)     NULL,
  prop_kollektionskennzeichen    VARCHAR(50)      NULL,
  prop_bildname                  VARCHAR(255)     NULL,
  prop_mindestbestellmenge       DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prop_maxbestellmenge           DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prop_bestelleinheit            TINYINT(1)       NOT NULL DEFAULT 0,
  prop_verbrauchereinheit        DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prop_nos_aktiv                 TINYINT(1)       NOT NULL DEFAULT 0,
  prop_vpe1                      DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prop_vpe2                      DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prop_vpe3                      DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prop_vpe4                      DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prop_vpe5                      DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prop_ursprungsland             VARCHAR(10)      NULL,
  prop_nachlieferung             TINYINT(1)       NOT NULL DEFAULT 0,
  prop_lieferbar_von             DATETIME         NULL,
  prop_lieferbar_bis             DATETIME         NULL,
  prop_bestellbar_von            DATETIME         NULL,
  prop_bestellbar_bis            DATETIME         NULL,
  prop_anfangsdatum_von          DATETIME         NULL,
  prop_endedatum_bis             DATETIME         NULL,
  prop_saison_info               VARCHAR(50)      NULL,
  prop_saison_parameter          VARCHAR(50)      NULL,
  prop_saison_name               VARCHAR(100)     NULL,
  prop_saison_jahr               SMALLINT         NULL,
  prop_anlagedatum               DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prop_editor                    SMALLINT         NOT NULL DEFAULT 0,
  prop_editdat                   DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prop_eveinheit                 VARCHAR(20)      NULL,
  prop_verpackungsart            VARCHAR(50)      NULL,
  prop_fakturiereinheit          TINYINT(1)       NOT NULL DEFAULT 0,
  prop_ek_waer                   VARCHAR(4)       NULL,
  prop_ek_brutto                 DECIMAL(18,4)    NULL,
  prop_herst_ek_brutto           DECIMAL(18,4)    NULL,
  prop_vk_waer                   VARCHAR(4)       NULL,
  prop_vk_soll                   DECIMAL(18,4)    NULL,
  prop_vk_grosshandel            DECIMAL(18,4)    NULL,
  prop_grosshandel_waer          VARCHAR(4)       NULL,
  prop_mwst_proz                 DECIMAL(18,4)    NULL,
  prop_aktion                    VARCHAR(20)      NULL,
  prop_lief_weite                VARCHAR(50)      NULL,
  prop_selviro_artnr             VARCHAR(35)      NULL,
  prop_wgru_selviro              VARCHAR(20)      NULL,
  prop_wgru_selviro_bez          VARCHAR(100)     NULL,
  prop_sortimentskennzeichen     VARCHAR(50)      NULL,
  prop_Konditionsgruppe          VARCHAR(50)      NULL,
  prop_laenge                    DECIMAL(18,4)    NULL,
  prop_breite                    DECIMAL(18,4)    NULL,
  prop_hoehe                     DECIMAL(18,4)    NULL,
  prop_masseinheit_abmessung     VARCHAR(20)      NULL,
  prop_nettogewicht              DECIMAL(18,4)    NULL,
  prop_bruttogewicht             DECIMAL(18,4)    NULL,
  prop_masseinheit_gewicht       VARCHAR(20)      NULL,
  prop_handhabung                VARCHAR(50)      NULL,
  prop_handhabung_text           TEXT             NULL,
  prop_sortiert                  SMALLINT         NULL,
  prop_vertriebsstatus           VARCHAR(50)      NULL,
  prop_status                    TINYINT(4)       NOT NULL DEFAULT 0,
  prop_prio_gg_status            TINYINT(4)       NOT NULL DEFAULT 0,
  prop_handlungsanforderung      VARCHAR(50)      NULL,
  prop_verfuegbarkeitshinweis    TEXT             NULL,
  prop_kaeufer_artnr             VARCHAR(35)      NULL,
  prop_Zolltarifeinheit          VARCHAR(20)      NULL,
  prop_seriennr                  VARCHAR(35)      NULL,
  prop_ean_ersatzartiekl         VARCHAR(20)      NULL,
  prop_aktionskennzeichen        VARCHAR(50)      NULL,
  prop_vk_aktion                 DECIMAL(18,4)    NULL,
  prop_aktionspreis_von          DATETIME         NULL,
  prop_aktionspreis_bis          DATETIME         NULL,
  prop_geschlecht                VARCHAR(50)      NULL,
  prop_sonderposten              TINYINT(1)       NOT NULL DEFAULT 0,
  prop_flaechenartikel           TINYINT(1)       NOT NULL DEFAULT 0,
  prop_kommission                TINYINT(1)       NOT NULL DEFAULT 0,
  prop_eigenmarke                TINYINT(1)       NOT NULL DEFAULT 0,
  prop_Praesens                  TINYINT(1)       NOT NULL DEFAULT 0,
  prop_funktion                  VARCHAR(50)      NULL,
  prop_pflegekennzeichen         VARCHAR(50)      NULL,
  prop_design                    VARCHAR(50)      NULL,
  prop_preisbasis                VARCHAR(50)      NULL,
  prop_flaeche                   VARCHAR(50)      NULL,
  prop_verantwortung             VARCHAR(50)      NULL,
  prop_bildname2                 VARCHAR(255)     NULL,
  prop_bildname3                 VARCHAR(255)     NULL,
  prop_bildname4                 VARCHAR(255)     NULL,
  prop_attribut1                 VARCHAR(50)      NULL,
  prop_attribut1_bez             VARCHAR(100)     NULL,
  prop_attribut2                 VARCHAR(50)      NULL,
  prop_attribut2_bez             VARCHAR(100)     NULL,
  prop_attribut3                 VARCHAR(50)      NULL,
  prop_attribut3_bez             VARCHAR(100)     NULL,
  prop_attribut4                 VARCHAR(50)      NULL,
  prop_attribut4_bez             VARCHAR(100)     NULL,
  prop_attribut5                 VARCHAR(50)      NULL,
  prop_attribut5_bez             VARCHAR(100)     NULL,
  prop_fruehester_lieftermin2    DATETIME         NULL,
  prop_spaetester_liefertermin2  DATETIME         NULL,
  prop_fruehester_lieftermin3    DATETIME         NULL,
  prop_spaetester_liefertermin3  DATETIME         NULL,
  prop_fruehester_lieftermin4    DATETIME         NULL,
  prop_spaetester_liefertermin4  DATETIME         NULL,
  prop_fruehester_lieftermin5    DATETIME         NULL,
  prop_spaetester_liefertermin5  DATETIME         NULL,
  prop_geschaeftsmodell_variante VARCHAR(50)      NULL,
  prop_handelsmarke_cl           VARCHAR(100)     NULL,
  prop_saison_cl                 VARCHAR(50)      NULL,
  prop_groesse_cl                VARCHAR(50)      NULL,
  prop_groesse_gecleart          VARCHAR(50)      NULL,
  prop_groesse_erzeugt           TINYINT(1)       NOT NULL DEFAULT 0,
  PRIMARY KEY (prop_mandant, prop_key_prok, prop_key_prop)
);

CREATE TABLE prsk (
  prsk_mandant          TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prsk_key_prsk         INT              NOT NULL DEFAULT 0,
  prsk_format           VARCHAR(20)      NULL,
  prsk_dateiname        VARCHAR(255)     NULL,
  prsk_ersteller        VARCHAR(35)      NULL,
  prsk_empfaenger       VARCHAR(35)      NULL,
  prsk_erstelldatum     DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prsk_nachrichtentyp   VARCHAR(20)      NULL,
  prsk_nachrichtenid    VARCHAR(35)      NULL,
  prsk_nachrichtencode  VARCHAR(20)      NULL,
  prsk_version          VARCHAR(20)      NULL,
  prsk_dokumentencode   VARCHAR(20)      NULL,
  prsk_dokumentenname   VARCHAR(100)     NULL,
  prsk_dokumentennummer VARCHAR(35)      NULL,
  prsk_gueltig_von      DATETIME         NULL,
  prsk_gueltig_bis      DATETIME         NULL,
  prsk_verfuegbar_von   DATETIME         NULL,
  prsk_verfuegbar_bis   DATETIME         NULL,
  prsk_bemerkung        TEXT             NULL,
  prsk_kataloginfo      TEXT             NULL,
  prsk_katalognr        VARCHAR(35)      NULL,
  prsk_gln_lieferant    VARCHAR(20)      NULL,
  prsk_gln_kunde        VARCHAR(20)      NULL,
  prsk_gln_hersteller   VARCHAR(20)      NULL,
  prsk_partnerliste     TEXT             NULL,
  prsk_verkaufsland     VARCHAR(50)      NULL,
  prsk_anlagedatum      DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prsk_editor           SMALLINT         NOT NULL DEFAULT 0,
  prsk_editdat          DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prsk_mwst_proz        DECIMAL(18,4)    NULL,
  PRIMARY KEY (prsk_mandant, prsk_key_prsk)
);

CREATE TABLE prsp (
  prsp_mandant      TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prsp_key_prsk     INT              NOT NULL DEFAULT 0,
  prsp_key_prss     INT              NOT NULL DEFAULT 0,
  prsp_key_prsp     INT              NOT NULL DEFAULT 0,
  prsp_ean_position VARCHAR(20)      NULL,
  prsp_menge        INT              NOT NULL DEFAULT 0,
  prsp_ek_brutto    DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prsp_ek_waer      VARCHAR(4)       NULL,
  prsp_anlagedatum  DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prsp_editor       SMALLINT         NOT NULL DEFAULT 0,
  prsp_editdat      DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prsp_aktion       VARCHAR(20)      NULL,
  PRIMARY KEY (prsp_mandant, prsp_key_prsk, prsp_key_prss, prsp_key_prsp)
);

CREATE TABLE prss (
  prss_mandant                               TINYINT UNSIGNED NOT NULL DEFAULT 0,
  prss_key_prsk                              INT              NOT NULL DEFAULT 0,
  prss_key_prss                              INT              NOT NULL DEFAULT 0,
  prss_ean_sortiment                         VARCHAR(20)      NULL,
  prss_mindestbestellmenge                   SMALLINT         NOT NULL DEFAULT 0,
  prss_gesamtmenge                           SMALLINT         NOT NULL DEFAULT 0,
  prss_keine_nachlieferung_bei_teillieferung TINYINT(1)       NOT NULL DEFAULT 0,
  prss_bestellbar_von                        DATETIME         NULL,
  prss_bestellbar_bis                        DATETIME         NULL,
  prss_ek_brutto_gesamt                      DECIMAL(18,4)    NOT NULL DEFAULT 0,
  prss_ek_waer                               VARCHAR(4)       NULL,
  prss_anlagedatum                           DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prss_editor                                SMALLINT         NOT NULL DEFAULT 0,
  prss_editdat                               DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  prss_lieferbar_von                         DATETIME         NULL,
  prss_lieferbar_bis                         DATETIME         NULL,
  prss_aktion                                VARCHAR(20)      NULL,
  PRIMARY KEY (prss_mandant, prss_key_prsk, prss_key_prss)
);

CREATE TABLE sart (
  sart_key_sart      INT         NOT NULL DEFAULT 0,
  sart_key_wart      INT         NULL,
  sart_gln_lieferant VARCHAR(20) NULL,
  sart_artnr         VARCHAR(35) NULL,
  sart_ausfuehrung   VARCHAR(10) NULL,
  sart_modell        VARCHAR(50) NULL,
  sart_farbe         VARCHAR(30) NULL,
  sart_ean           VARCHAR(20) NULL,
  sart_editdat       DATETIME    NOT NULL DEFAULT CURRENT_TIMESTAMP,
  sart_anlagedatum   DATETIME    NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (sart_key_sart)
);

CREATE TABLE wadp (
  wadp_key_wkat       INT         NOT NULL DEFAULT 0,
  wadp_key_waka       INT         NOT NULL DEFAULT 0,
  wadp_ean_komponente VARCHAR(20) NOT NULL DEFAULT '',
  PRIMARY KEY (wadp_key_wkat, wadp_key_waka, wadp_ean_komponente)
);

CREATE TABLE wagr (
  wagr_key_wart      INT         NOT NULL DEFAULT 0,
  wagr_key_wagr      INT         NOT NULL AUTO_INCREMENT,
  wagr_ean           VARCHAR(20) NULL,
  wagr_ean_bereinigt VARCHAR(20) NULL,
  wagr_pos_ref       INT         NULL,
  wagr_groesse       VARCHAR(20) NULL,
  wagr_groesse_fedas VARCHAR(20) NULL,
  PRIMARY KEY (wagr_key_wart, wagr_key_wagr),
  KEY (wagr_key_wagr)
);

CREATE TABLE waka (
  waka_key_wkat            INT           NOT NULL DEFAULT 0,
  waka_key_wart            INT           NOT NULL DEFAULT 0,
  waka_key_waka            INT           NOT NULL DEFAULT 0,
  waka_artnr               VARCHAR(35)   NULL,
  waka_bez                 VARCHAR(512)  NULL,
  waka_modell              VARCHAR(100)  NULL,
  waka_wgru_eas            VARCHAR(20)   NULL,
  waka_wgru_fedas          VARCHAR(20)   NULL,
  waka_eas_farbe           VARCHAR(50)   NULL,
  waka_farbe               VARCHAR(50)   NULL,
  waka_farb_bez            VARCHAR(100)  NULL,
  waka_material            VARCHAR(50)   NULL,
  waka_material_bez        VARCHAR(100)  NULL,
  waka_gg                  VARCHAR(50)   NULL,
  waka_gg_fedas            VARCHAR(20)   NULL,
  waka_marke               VARCHAR(100)  NULL,
  waka_saison_info         VARCHAR(50)   NULL,
  waka_saison_parameter    VARCHAR(50)   NULL,
  waka_saison_name         VARCHAR(100)  NULL,
  waka_saison_jahr         SMALLINT      NULL,
  waka_land                VARCHAR(10)   NULL,
  waka_bildname            VARCHAR(255)  NULL,
  waka_mindestbestellmenge DECIMAL(18,4) NULL,
  waka_bestelleinheit      TINYINT(1)    NOT NULL DEFAULT 0,
  waka_vpe1                DECIMAL(18,4) NULL,
  waka_vpe2                DECIMAL(18,4) NULL,
  waka_vpe3                DECIMAL(18,4) NULL,
  waka_vpe4                DECIMAL(18,4) NULL,
  waka_vpe5                DECIMAL(18,4) NULL,
  waka_nachlieferung       TINYINT(1)    NOT NULL DEFAULT 0,
  waka_lieferbar_von       DATETIME      NULL,
  waka_lieferbar_bis       DATETIME      NULL,
  waka_bestellbar_von      DATETIME      NULL,
  waka_bestellbar_bis      DATETIME      NULL,
  waka_vpe6                DECIMAL(18,4) NULL,
  waka_ausfuehrung         VARCHAR(10)   NULL,
  waka_ek_set              TINYINT(1)    NOT NULL DEFAULT 0,
  waka_nos_faehig          TINYINT(1)    NOT NULL DEFAULT 0,
  waka_editdat             DATETIME      NULL,
  waka_displayartikel      TINYINT(1)    NOT NULL DEFAULT 0,
  PRIMARY KEY (waka_key_wkat, waka_key_wart, waka_key_waka)
);

CREATE TABLE walt (
  walt_key_wart     INT          NOT NULL DEFAULT 0,
  walt_key_walt     INT          NOT NULL DEFAULT 0,
  walt_land         VARCHAR(10)  NULL,
  walt_bez          VARCHAR(512) NULL,
  walt_wgru_text    VARCHAR(100) NULL,
  walt_farbe_bez    VARCHAR(100) NULL,
  walt_material_bez VARCHAR(100) NULL,
  PRIMARY KEY (walt_key_wart, walt_key_walt)
);

CREATE TABLE waob (
  waob_selviro_artnr  VARCHAR(35) NOT NULL DEFAULT '',
  waob_grunddatentext TEXT        NULL,
  waob_warnhinweise   TEXT        NULL,
  waob_text           TEXT        NULL,
  waob_editdat        DATETIME    NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (waob_selviro_artnr)
);

CREATE TABLE warm (
  warm_key_wart   INT         NOT NULL DEFAULT 0,
  warm_absatz     VARCHAR(50) NULL,
  warm_branche    VARCHAR(50) NULL,
  warm_erlebnis   VARCHAR(50) NULL,
  warm_form       VARCHAR(50) NULL,
  warm_futter     VARCHAR(50) NULL,
  warm_lagerplatz VARCHAR(50) NULL,
  warm_memo       TEXT        NULL,
  warm_sohle      VARCHAR(50) NULL,
  PRIMARY KEY (warm_key_wart)
);

CREATE TABLE wart (
  wart_key_wart                      INT              NOT NULL DEFAULT 0,
  wart_gln                           VARCHAR(20)      NULL,
  wart_artnr                         VARCHAR(35)      NULL,
  wart_ausfuehrung                   VARCHAR(10)      NULL,
  wart_modell                        VARCHAR(100)     NULL,
  wart_wgru_eas                      VARCHAR(20)      NULL,
  wart_wgru_fedas                    VARCHAR(20)      NULL,
  wart_eas_farbe                     VARCHAR(50)      NULL,
  wart_farbe                         VARCHAR(50)      NULL,
  wart_material                      VARCHAR(50)      NULL,
  wart_gg                            VARCHAR(50)      NULL,
  wart_gg_fedas                      VARCHAR(20)      NULL,
  wart_marke                         VARCHAR(100)     NULL,
  wart_land                          VARCHAR(10)      NULL,
  wart_bildname                      VARCHAR(255)     NULL,
  wart_ftp_bildverzeichnis           VARCHAR(255)     NULL,
  wart_weite                         VARCHAR(15)      NULL,
  wart_manueller_artikel             TINYINT(1)       NOT NULL DEFAULT 0,
  wart_selviro_artnr                 VARCHAR(35)      NULL,
  wart_wgru_selviro                  VARCHAR(20)      NULL,
  wart_wgru_selviro_bez              VARCHAR(100)     NULL,
  wart_sortimentskennzeichen         VARCHAR(50)      NULL,
  wart_editdat_sortimentskennzeichen DATETIME         NULL,
  wart_Konditionsgruppe              VARCHAR(50)      NULL,
  wart_laenge                        DECIMAL(18,4)    NULL,
  wart_breite                        DECIMAL(18,4)    NULL,
  wart_hoehe                         DECIMAL(18,4)    NULL,
  wart_nettogewicht                  DECIMAL(18,4)    NULL,
  wart_sortiert                      TINYINT UNSIGNED NULL,
  wart_vertriebsstatus               VARCHAR(50)      NULL,
  wart_abrufzaehler                  INT              NOT NULL DEFAULT 0,
  wart_letztes_abrufdatum            DATETIME         NULL,
  wart_editdat                       DATETIME         NULL,
  PRIMARY KEY (wart_key_wart)
);

CREATE TABLE wber (
  wber_key_wkat  INT         NOT NULL DEFAULT 0,
  wber_wknd_nr   VARCHAR(35) NOT NULL DEFAULT '',
  wber_ecc_catid INT         NOT NULL DEFAULT 0,
  PRIMARY KEY (wber_key_wkat, wber_wknd_nr, wber_ecc_catid)
);

CREATE TABLE wesa (
  wesa_gln_lieferant VARCHAR(16) NOT NULL DEFAULT '',
  wesa_katalognr     VARCHAR(30) NOT NULL DEFAULT '',
  wesa_artikelnr     VARCHAR(30) NOT NULL DEFAULT '',
  wesa_ekset         VARCHAR(11) NOT NULL DEFAULT '',
  wesa_typ           VARCHAR(11) NOT NULL DEFAULT '',
  UNIQUE KEY (wesa_katalognr, wesa_artikelnr, wesa_gln_lieferant, wesa_ekset)
);

CREATE TABLE wesk (
  wesk_gln_lieferant VARCHAR(20) NULL,
  wesk_gln_filiale   VARCHAR(20) NULL,
  wesk_mitgliedsnr   VARCHAR(35) NULL,
  wesk_ekset         VARCHAR(11) NULL,
  wesk_typ           VARCHAR(11) NULL
);

CREATE TABLE wftp (
  wftp_id                  INT              NOT NULL DEFAULT 0,
  wftp_bezeichnung         VARCHAR(100)     NULL,
  wftp_server              VARCHAR(255)     NULL,
  wftp_pfad                VARCHAR(255)     NULL,
  wftp_username            VARCHAR(100)     NULL,
  wftp_passwort            VARCHAR(255)     NULL,
  wftp_passiv              TINYINT(1)       NOT NULL DEFAULT 0,
  wftp_typ                 TINYINT UNSIGNED NOT NULL DEFAULT 0,
  wftp_ersteller           VARCHAR(35)      NULL,
  wftp_loeschen            TINYINT(1)       NOT NULL DEFAULT 0,
  wftp_IstSabu             TINYINT(1)       NOT NULL DEFAULT 0,
  wftp_doppelte_dateinamen TINYINT(1)       NOT NULL DEFAULT 0,
  PRIMARY KEY (wftp_id)
);

CREATE TABLE wgrp (
  wgrp_nr                   INT          NOT NULL DEFAULT 0,
  wgrp_gln                  VARCHAR(20)  NULL,
  wgrp_bez                  VARCHAR(100) NULL,
  wgrp_exakte_eigenschaften TEXT         NULL,
  PRIMARY KEY (wgrp_nr)
);

CREATE TABLE wgzk (
  wgzk_nr       INT         NOT NULL AUTO_INCREMENT,
  wgzk_wknd_iln VARCHAR(20) NULL,
  wgzk_wgrp_gln VARCHAR(20) NULL,
  PRIMARY KEY (wgzk_nr)
);

CREATE TABLE wkat (
  wkat_key_wkat         INT          NOT NULL DEFAULT 0,
  wkat_ursprungsland    VARCHAR(10)  NULL,
  wkat_katalognr        VARCHAR(35)  NULL,
  wkat_katalogbez       VARCHAR(100) NULL,
  wkat_gln              VARCHAR(20)  NULL,
  wkat_format           VARCHAR(20)  NULL,
  wkat_dateiname        VARCHAR(255) NULL,
  wkat_ersteller        VARCHAR(35)  NULL,
  wkat_empfaenger       VARCHAR(35)  NULL,
  wkat_erstelldatum     DATETIME     NULL,
  wkat_nachrichtentyp   VARCHAR(20)  NULL,
  wkat_nachrichtenid    VARCHAR(35)  NULL,
  wkat_nachrichtencode  VARCHAR(20)  NULL,
  wkat_version          VARCHAR(20)  NULL,
  wkat_dokumentencode   VARCHAR(20)  NULL,
  wkat_dokumentenname   VARCHAR(100) NULL,
  wkat_dokumentennummer VARCHAR(35)  NULL,
  wkat_gueltig_von      DATETIME     NULL,
  wkat_gueltig_bis      DATETIME     NULL,
  wkat_verfuegbar_von   DATETIME     NULL,
  wkat_verfuegbar_bis   DATETIME     NULL,
  wkat_bemerkung        TEXT         NULL,
  wkat_partnerliste     TEXT         NULL,
  wkat_verkaufsland     VARCHAR(50)  NULL,
  wkat_anlagedatum      DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  wkat_editdat          DATETIME     NULL,
  wkat_herkunft         SMALLINT     NOT NULL DEFAULT 0,
  wkat_IstSabu          TINYINT(1)   NOT NULL DEFAULT 0,
  wkat_gln_verband      VARCHAR(20)  NULL,
  wkat_key_kund         INT          NULL,
  wkat_key_ekat         INT          NULL,
  wkat_ecc_catid        INT          NULL,
  wkat_kataloggruppe    VARCHAR(50)  NULL,
  PRIMARY KEY (wkat_key_wkat)
);

CREATE TABLE wkli (
  wkli_kund_gln VARCHAR(20) NOT NULL DEFAULT '',
  wkli_lief_gln VARCHAR(20) NOT NULL DEFAULT '',
  wkli_ecc      TINYINT(1)  NOT NULL DEFAULT 0,
  PRIMARY KEY (wkli_kund_gln, wkli_lief_gln, wkli_ecc)
);

CREATE TABLE wknd (
  wknd_iln      VARCHAR(20)      NOT NULL DEFAULT '',
  wknd_nr       VARCHAR(35)      NULL,
  wknd_kurz     VARCHAR(100)     NULL,
  wknd_darf     TINYINT(1)       NOT NULL DEFAULT 0,
  wknd_typ      TINYINT UNSIGNED NOT NULL DEFAULT 0,
  wknd_land     VARCHAR(10)      NULL,
  wknd_mitg     VARCHAR(35)      NULL,
  wknd_ecc      TINYINT(1)       NOT NULL DEFAULT 0,
  wknd_IstSabu  TINYINT(1)       NOT NULL DEFAULT 0,
  wknd_Bte      TINYINT(1)       NOT NULL DEFAULT 0,
  wknd_token    VARCHAR(255)     NULL,
  wknd_passwort VARCHAR(255)     NULL,
  PRIMARY KEY (wknd_iln)
);

CREATE TABLE wkpr (
  wkpr_key_wart      INT              NOT NULL DEFAULT 0,
  wkpr_key_wkat      INT              NOT NULL DEFAULT 0,
  wkpr_key_waka      INT              NOT NULL DEFAULT 0,
  wkpr_key_wkpr      INT              NOT NULL AUTO_INCREMENT,
  wkpr_ean           VARCHAR(20)      NULL,
  wkpr_ean_bereinigt VARCHAR(20)      NULL,
  wkpr_ek_waer       VARCHAR(4)       NULL,
  wkpr_ek_brutto     DECIMAL(18,4)    NULL,
  wkpr_vk_waer       VARCHAR(4)       NULL,
  wkpr_vk_soll       DECIMAL(18,4)    NULL,
  wkpr_mwst_proz     DECIMAL(18,4)    NULL,
  wkpr_mwst_kz       TINYINT UNSIGNED NULL,
  PRIMARY KEY (wkpr_key_wart, wkpr_key_wkat, wkpr_key_waka, wkpr_key_wkpr),
  KEY (wkpr_key_wkpr)
);

CREATE TABLE wksk (
  wksk_key_wkat                              INT           NOT NULL DEFAULT 0,
  wksk_key_wart                              INT           NOT NULL DEFAULT 0,
  wksk_key_waka                              INT           NOT NULL DEFAULT 0,
  wksk_key_wksk                              INT           NOT NULL DEFAULT 0,
  wksk_ean                                   VARCHAR(20)   NULL,
  wksk_ean_bereinigt                         VARCHAR(20)   NULL,
  wksk_mindestbestellmenge                   SMALLINT      NOT NULL DEFAULT 0,
  wksk_gesamtmenge                           SMALLINT      NOT NULL DEFAULT 0,
  wksk_keine_nachlieferung_bei_teillieferung TINYINT(1)    NOT NULL DEFAULT 0,
  wksk_bestellbar_von                        DATETIME      NULL,
  wksk_bestellbar_bis                        DATETIME      NULL,
  wksk_ek_brutto_gesamt                      DECIMAL(18,4) NOT NULL DEFAULT 0,
  wksk_ek_waer                               VARCHAR(4)    NULL,
  wksk_anlagedatum                           DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
  wksk_lieferbar_von                         DATETIME      NULL,
  wksk_lieferbar_bis                         DATETIME      NULL,
  PRIMARY KEY (wksk_key_wkat, wksk_key_wart, wksk_key_waka, wksk_key_wksk)
);

CREATE TABLE wksp (
  wksp_key_wkat    INT           NOT NULL DEFAULT 0,
  wksp_key_wart    INT           NOT NULL DEFAULT 0,
  wksp_key_waka    INT           NOT NULL DEFAULT 0,
  wksp_key_wksk    INT           NOT NULL DEFAULT 0,
  wksp_key_wksp    INT           NOT NULL DEFAULT 0,
  wksp_ean         VARCHAR(20)   NULL,
  wksp_menge       INT           NOT NULL DEFAULT 0,
  wksp_ek_brutto   DECIMAL(18,4) NOT NULL DEFAULT 0,
  wksp_ek_waer     VARCHAR(4)    NULL,
  wksp_anlagedatum DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (wksp_key_wkat, wksp_key_wart, wksp_key_waka, wksp_key_wksk, wksp_key_wksp)
);

CREATE TABLE wlie (
  wlie_key_wlie          INT          NOT NULL AUTO_INCREMENT,
  wlie_gln               VARCHAR(20)  NULL,
  wlie_kurz              VARCHAR(100) NULL,
  wlie_org_liefnr        INT          NOT NULL DEFAULT 0,
  wlie_name1             VARCHAR(100) NULL,
  wlie_name2             VARCHAR(100) NULL,
  wlie_strasse           VARCHAR(100) NULL,
  wlie_hausnr            VARCHAR(10)  NULL,
  wlie_land              VARCHAR(10)  NULL,
  wlie_sprache           VARCHAR(10)  NULL,
  wlie_waehrung          VARCHAR(4)   NULL,
  wlie_plz               VARCHAR(10)  NULL,
  wlie_ort               VARCHAR(100) NULL,
  wlie_ustid             VARCHAR(20)  NULL,
  wlie_telefon           VARCHAR(30)  NULL,
  wlie_fax               VARCHAR(30)  NULL,
  wlie_web               VARCHAR(255) NULL,
  wlie_marken            VARCHAR(255) NULL,
  wlie_schuh             VARCHAR(50)  NULL,
  wlie_sport             VARCHAR(50)  NULL,
  wlie_leder             VARCHAR(50)  NULL,
  wlie_letzte_aenderung  DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  wlie_editdat           DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  wlie_ecc               TINYINT(1)   NOT NULL DEFAULT 0,
  wlie_ModelBez_tauschen TINYINT(1)   NOT NULL DEFAULT 0,
  wlie_EU_Lieferant      TINYINT(1)   NOT NULL DEFAULT 0,
  wlie_abruf_ueber_ecc   TINYINT(1)   NOT NULL DEFAULT 0,
  wlie_ecc_token         VARCHAR(255) NULL,
  PRIMARY KEY (wlie_key_wlie)
);

CREATE TABLE wmkt (
  wmkt_mandant                  TINYINT UNSIGNED NOT NULL DEFAULT 0,
  wmkt_key_wmkt                 INT              NOT NULL DEFAULT 0,
  wmkt_wmkt                     VARCHAR(10)      NULL,
  wmkt_bez                      VARCHAR(100)     NULL,
  wmkt_name                     VARCHAR(100)     NULL,
  wmkt_adresse                  VARCHAR(255)     NULL,
  wmkt_server                   VARCHAR(255)     NULL,
  wmkt_port                     INT              NOT NULL DEFAULT 0,
  wmkt_login                    VARCHAR(100)     NULL,
  wmkt_passwort                 VARCHAR(255)     NULL,
  wmkt_client_id                VARCHAR(100)     NULL,
  wmkt_ssl_tls                  TINYINT(4)       NOT NULL DEFAULT 0,
  wmkt_mailserververbindungsart TINYINT(4)       NOT NULL DEFAULT 0,
  wmkt_loeschen                 TINYINT(1)       NOT NULL DEFAULT 0,
  wmkt_format                   VARCHAR(20)      NULL,
  wmkt_editor                   SMALLINT         NOT NULL DEFAULT 0,
  wmkt_editdat                  DATETIME         NOT NULL DEFAULT CURRENT_TIMESTAMP,
  wmkt_key_kund                 INT              NULL,
  PRIMARY KEY (wmkt_mandant, wmkt_key_wmkt)
);

CREATE TABLE wopt (
  wopt_option      INT          NOT NULL DEFAULT 0,
  wopt_bezeichnung VARCHAR(100) NULL,
  wopt_typ         VARCHAR(20)  NULL,
  wopt_wert        VARCHAR(255) NULL,
  PRIMARY KEY (wopt_option)
);

CREATE TABLE wust (
  wust_kz   SMALLINT      NOT NULL DEFAULT 0,
  wust_land VARCHAR(10)   NOT NULL DEFAULT '',
  wust_wert DECIMAL(18,4) NOT NULL DEFAULT 0,
  PRIMARY KEY (wust_kz, wust_land)
);

CREATE TABLE zast (
  zast_key_wkat                  INT           NOT NULL DEFAULT 0,
  zast_key_waka                  INT           NOT NULL DEFAULT 0,
  zast_key_wart                  INT           NOT NULL DEFAULT 0,
  zast_key_zast                  INT           NOT NULL DEFAULT 0,
  zast_bild_name                 VARCHAR(255)  NULL,
  zast_modell                    VARCHAR(100)  NULL,
  zast_lief_bestellnr            VARCHAR(35)   NULL,
  zast_lief_bestellnr_bereinigt  VARCHAR(35)   NULL,
  zast_lief_ausfuehrung          VARCHAR(20)   NULL,
  zast_herst_bestellnr           VARCHAR(35)   NULL,
  zast_herst_bestellnr_bereinigt VARCHAR(35)   NULL,
  zast_herst_ausfuehrung         VARCHAR(20)   NULL,
  zast_lief_gln                  VARCHAR(20)   NULL,
  zast_lief_kurzbez              VARCHAR(100)  NULL,
  zast_herst_gln                 VARCHAR(20)   NULL,
  zast_herst_kurzbez             VARCHAR(100)  NULL,
  zast_eigenschaften             VARCHAR(255)  NULL,
  zast_katalognr                 VARCHAR(35)   NULL,
  zast_katalogbez                VARCHAR(100)  NULL,
  zast_katalogsaison             VARCHAR(35)   NULL,
  zast_eas                       VARCHAR(20)   NULL,
  zast_fedas                     VARCHAR(20)   NULL,
  zast_bestellbar_von            VARCHAR(20)   NULL,
  zast_bestellbar_bis            VARCHAR(20)   NULL,
  zast_lieferbar_von             VARCHAR(20)   NULL,
  zast_lieferbar_bis             VARCHAR(20)   NULL,
  zast_lieferterminperiode       VARCHAR(50)   NULL,
  zast_ek_brutto                 DECIMAL(18,4) NULL,
  zast_vk_soll                   DECIMAL(18,4) NULL,
  zast_preisspruenge             SMALLINT      NULL,
  zast_mbm                       VARCHAR(30)   NULL,
  zast_vpe                       VARCHAR(30)   NULL,
  zast_sortiment                 SMALLINT      NULL,
  zast_ean                       VARCHAR(20)   NULL,
  zast_ek_set_nr                 VARCHAR(20)   NULL,
  zast_land                      VARCHAR(10)   NULL,
  zast_wkat_editdat              DATETIME      NULL,
  zast_verfuegbar_bis            DATETIME      NULL,
  zast_manueller_artikel         TINYINT(1)    NOT NULL DEFAULT 0,
  zast_editdat                   DATETIME      NULL,
  zast_IstSabu                   TINYINT(1)    NOT NULL DEFAULT 0,
  zast_Marke                     VARCHAR(100)  NULL,
  zast_selviro_artnr             VARCHAR(35)   NULL,
  zast_bestellbar_von_DATE       DATETIME      NULL,
  zast_bestellbar_bis_DATE       DATETIME      NULL,
  zast_lieferbar_von_DATE        DATETIME      NULL,
  zast_lieferbar_bis_DATE        DATETIME      NULL,
  PRIMARY KEY (zast_key_wkat, zast_key_waka, zast_key_zast),
  KEY (zast_key_zast)
) ENGINE=MEMORY;

-- ---------------------------------------------------------------------------------------------
-- Tables only referenced in SQL
-- ---------------------------------------------------------------------------------------------

-- catalogues retrieved over the catalogue exchange (supplier and customer ECC queries)
CREATE TABLE ekat (
  ekat_key_ekat         INT         NOT NULL DEFAULT 0,
  ekat_changeid         INT         NOT NULL DEFAULT 0,
  ekat_lief_gln         VARCHAR(20) NULL,
  ekat_herkunftsland_id VARCHAR(10) NULL,
  ekat_ecc_lastchgdate  DATETIME    NULL,
  ekat_kunden_nr        VARCHAR(35) NULL
);

-- retailer permissions per exchange catalogue (source of wber)
CREATE TABLE eber (
  eber_lief_gln     VARCHAR(20) NULL,
  eber_ecc_catid    INT         NOT NULL DEFAULT 0,
  eber_key_ekat     INT         NOT NULL DEFAULT 0,
  eber_retailer_gln VARCHAR(20) NULL
);

-- clearing: brand, season and size (prop clearing passes)
CREATE TABLE clmk (
  clmk_gln_lieferant VARCHAR(20)  NULL,
  clmk_pricat_marke  VARCHAR(100) NULL,
  clmk_zast_marke    VARCHAR(100) NULL
);

CREATE TABLE clsa (
  clsa_gln_lieferant VARCHAR(20) NULL,
  clsa_pricat_saison VARCHAR(50) NULL,
  clsa_zast_saison   VARCHAR(50) NULL
);

CREATE TABLE clgr (
  clgr_groesse          VARCHAR(50) NULL,
  clgr_groesse_gecleart VARCHAR(50) NULL
);

-- catalogue groups per customer number (article search)
CREATE TABLE kgrp (
  kgrp_kataloggruppe VARCHAR(50) NULL,
  kgrp_kund_nr       VARCHAR(35) NULL
);

-- ---------------------------------------------------------------------------------------------
-- MEMORY tables of the article search (zast above is one too; wesa_mem is created at run time)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE zast_mem_ean (
  zast_key_zast INT         NOT NULL DEFAULT 0,
  zast_ean      VARCHAR(20) NULL,
  KEY (zast_key_zast),
  KEY (zast_ean)
) ENGINE=MEMORY;

CREATE TABLE zast_mem_such (
  zast_key_zast                  INT          NOT NULL DEFAULT 0,
  zast_key_wkat                  INT          NOT NULL DEFAULT 0,
  zast_key_waka                  INT          NOT NULL DEFAULT 0,
  zast_key_wart                  INT          NOT NULL DEFAULT 0,
  zast_lief_bestellnr_bereinigt  VARCHAR(35)  NULL,
  zast_lief_ausfuehrung          VARCHAR(20)  NULL,
  zast_herst_bestellnr_bereinigt VARCHAR(35)  NULL,
  zast_herst_ausfuehrung         VARCHAR(20)  NULL,
  zast_manueller_artikel         TINYINT(1)   NOT NULL DEFAULT 0,
  zast_lief_gln                  VARCHAR(20)  NULL,
  zast_herst_gln                 VARCHAR(20)  NULL,
  zast_katalognr                 VARCHAR(35)  NULL,
  zast_katalogsaison             VARCHAR(35)  NULL,
  zast_eas                       VARCHAR(20)  NULL,
  zast_fedas                     VARCHAR(20)  NULL,
  zast_land                      VARCHAR(10)  NULL,
  zast_Marke                     VARCHAR(100) NULL,
  zast_modell                    VARCHAR(100) NULL,
  zast_wkat_editdat              DATETIME     NULL,
  zast_selviro_artnr             VARCHAR(35)  NULL,
  zast_nos_faehig                TINYINT(1)   NOT NULL DEFAULT 0,
  zast_lieferbar_von_DATE        DATETIME     NULL,
  zast_lieferbar_bis_DATE        DATETIME     NULL,
  zast_bestellbar_von_DATE       DATETIME     NULL,
  zast_bestellbar_bis_DATE       DATETIME     NULL,
  zast_verfuegbar_bis            DATETIME     NULL,
  zast_ist_Verbandskatalog       TINYINT(1)   NOT NULL DEFAULT 0,
  zast_kataloggruppe             VARCHAR(50)  NULL,
  zast_key_kund                  INT          NOT NULL DEFAULT 0,
  zast_ecc                       TINYINT(1)   NOT NULL DEFAULT 0,
  zast_IstSabu                   TINYINT(1)   NOT NULL DEFAULT 0,
  zast_herkunft                  SMALLINT     NOT NULL DEFAULT 0,
  PRIMARY KEY (zast_key_zast)
) ENGINE=MEMORY;

CREATE TABLE zast_mem_gruppe (
  liefer_gln VARCHAR(20) NULL,
  kund_gln   VARCHAR(20) NULL,
  kund_nr    VARCHAR(35) NULL
) ENGINE=MEMORY;

-- Key counters of SchluesselGeneratorBasis: the last key handed out per table.
CREATE TABLE schluessel (
  schluessel_tabelle VARCHAR(30) NOT NULL,
  schluessel_wert    INT         NOT NULL DEFAULT 0,
  PRIMARY KEY (schluessel_tabelle)
) ENGINE=InnoDB;
