/*
 * Each test builds a new base with NouvelleBase, which creates the schema from the D_IPAIE.INI
 * description and loads shared fixture rows, then opens BRIDATOBddiPaieCnx sessions with Connecter
 * and hands them to the table classes. Rows that change what a session sees, such as rights or
 * schedules, are inserted before Connecter is called, and a new session is opened after each
 * rights change. User id 0 is the session with no rights rows, while user 7 is the restricted one.
 * Results are checked both through the table classes and by raw SQL through MariaDb.Lire.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.iPaie.Gestion;
using BRIDATO.iPaie.Gestion.Securite;
using BRIDATO.SQL;
using BRIDATO.Util;
using MySqlConnector;
using Tests.Commun;
using Xunit;

namespace Tests.Gestion
{
    /// <summary>The iPaie database (014) through its own connection and tables, on MariaDB.</summary>
    public class IPaieTests
    {
        /// <summary>
        /// The description and the SQL scripts are read from the folder of the test assembly.
        /// </summary>
        private static readonly string dossier = Path.GetDirectoryName(typeof(IPaieTests).Assembly.Location);
        private static readonly string descriptionIPaie = Path.Combine(dossier, "D_IPAIE.INI");

        /// <summary>
        /// A new iPaie base built from the shipped description, with two establishments, two
        /// employees, the lookups an activity needs and activities 10 (E1) and 11 (E2).
        /// </summary>
        private static string NouvelleBase(string description = null)
        {
            // The using block disposes the schema connection, and the fixture rows go through
            // MariaDB separately afterwards.
            string nom = MariaDb.NouvelleBase("ipaie");
            using (BRIDATOBddMySQLCnx cnx = MariaDb.Connecter(nom))
                new BRIDATODescriptionModele(cnx).creerBDD(description ?? descriptionIPaie);
            // Activities 10 and 11 share the entry date 20200101 and have no exit, so each
            // establishment holds exactly one of them.
            MariaDb.Executer("INSERT INTO ETABLISSEMENT VALUES ('E1','Siège'),('E2','Agence');"
                + "INSERT INTO EMPLOYE (EMP_ID, EMP_NOM, EMP_PRENOM) VALUES (1,'MARTIN','Paul'),(2,'DURAND','Léa');"
                + "INSERT INTO MOTIF_ES (MOTIFES_CODE, MOTIFES_LIBELLE) VALUES ('01','Embauche'),('59','Démission');"
                + "INSERT INTO TYPE_CONTRAT VALUES ('CDI','Indéterminé'); INSERT INTO NATURE_EMPLOI VALUES ('10','Salarié');"
                + "INSERT INTO MOTIF_ABS (MOTIFABS_CODE, MOTIFABS_LIBELLE) VALUES ('CP','Congés'),('MAL','Maladie');"
                + "INSERT INTO ACTIVITE (ACT_ID, EMP_ID, ETAB_CODE, ACT_DATE_ENTREE) VALUES (10,1,'E1','20200101'),(11,2,'E2','20200101');", nom);
            return nom;
        }

        private static BRIDATOBddiPaieCnx Connecter(string nom, long userId = 0)
        {
            BRIDATOBddiPaieCnx cnx = new BRIDATOBddiPaieCnx("202403", userId);
            cnx.Connect(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur, nom);
            return cnx;
        }

        [Fact]
        public void LaConnexionCreeLaTableDesActivitesFiltreesEtMetLaBaseAJour()
        {
            // A version 20 base: the shipped description without the two columns of version 21.
            string v20 = Path.GetTempFileName();
            // Dropping the two MOTIF_ABS column lines and setting VERSION_BASE to 20 yields the
            // older schema that the upgrade must bring up to 21.
            File.WriteAllLines(v20, File.ReadAllLines(descriptionIPaie)
                .Where(l => !l.StartsWith("MOTIFABS_I_PDC=") && !l.StartsWith("MOTIFABS_B_ALERTE="))
                .Select(l => l == "VERSION_BASE=21" ? "VERSION_BASE=20" : l));
            string nom = NouvelleBase(v20);
            // Only base creation reads the temporary description, so it can be deleted right
            // after.
            File.Delete(v20);

            BRIDATOBddiPaieCnx cnx = Connecter(nom);
            // With user 0 the filtered table holds both activities, 10 and 11.
            using (MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM ACTIVITE_FILTREE", cnx.mySQlCnx))
                Assert.Equal(2L, Convert.ToInt64(cmd.ExecuteScalar()));
            // Read in version 20, without the columns that version 21 brings.
            Assert.Equal("Congés", new BRIDATOTableMotif_abs(cnx).recupMotifAbs("CP").sLibelle);

            // Applying the shipped description (version 21) to the open session upgrades the base
            // in place.
            cnx.appliqueMaj(descriptionIPaie, null);

            Assert.Equal(21, cnx.getVersionBase(true));
            // The upgrade keeps existing rows: CP still has its label.
            Assert.Equal("Congés", MariaDb.Lire("SELECT MOTIFABS_LIBELLE FROM MOTIF_ABS WHERE MOTIFABS_CODE='CP'", nom));
            BRIDATOEnrMotif_abs relu = new BRIDATOTableMotif_abs(cnx).recupMotifAbs("CP");
            relu.bAlerte = true;
            new BRIDATOTableMotif_abs(cnx).SauvegardeEnregistrement(relu);
            // Saving the flag works only because the upgrade added MOTIFABS_B_ALERTE; it reads
            // back as a boolean true.
            Assert.Equal(true, MariaDb.Lire("SELECT MOTIFABS_B_ALERTE FROM MOTIF_ABS WHERE MOTIFABS_CODE='CP'", nom));
        }

        [Fact]
        public void LesDroitsDeLUtilisateurLimitentSesActivitesEtSesMotifs()
        {
            string nom = NouvelleBase();
            BRIDATOTableWuser_droit droits = new BRIDATOTableWuser_droit(Connecter(nom));

            // No establishment allowed: the marker stands for "nothing", and no activity is seen.
            droits.gestionSecurite(new string[0], CodeSecuriteTable.Etablissement, 7);
            // An empty list is stored as the single NOPERMISSIONS code, not as no rows, which
            // would mean no limit.
            Assert.Equal(new[] { "NOPERMISSIONS" }, droits.getCodesAutorises(7, CodeSecuriteTable.Etablissement));
            BRIDATOTableActivite activites = new BRIDATOTableActivite(Connecter(nom, 7));
            Assert.Null(activites.recupActivite(10));
            Assert.Null(activites.recupActivite(11));

            // This call replaces the earlier set: afterwards only E1 is returned and the marker is
            // gone.
            droits.gestionSecurite(new[] { "E1" }, CodeSecuriteTable.Etablissement, 7);
            Assert.Equal(new[] { "E1" }, droits.getCodesAutorises(7, CodeSecuriteTable.Etablissement));
            // A new session is needed, since the activities a user sees are fixed when the session
            // connects.
            activites = new BRIDATOTableActivite(Connecter(nom, 7));
            Assert.Equal("MARTIN", activites.recupActivite(10).oEmploye.sNom);
            Assert.Null(activites.recupActivite(11));
            // The unrestricted session still sees activity 11, at E2.
            Assert.NotNull(new BRIDATOTableActivite(Connecter(nom)).recupActivite(11));

            // A table kind with no row puts no condition, except the absence reasons (hide all);
            // their general rows (user 0) count for every user.
            BRIDATOBddiPaieCnx cnx7 = Connecter(nom, 7);
            Assert.Equal("", BRIDATOTableWuser_droit.genereConditionSQLSecurite(cnx7, 7, CodeSecuriteTable.Service));
            // The return value is an SQL condition text; "0" is always false, so every absence
            // reason is hidden.
            Assert.Equal("0", BRIDATOTableWuser_droit.genereConditionSQLSecurite(cnx7, 7, CodeSecuriteTable.Motif_Absence));
            Assert.Empty(new BRIDATOTableMotif_abs(cnx7).recupMotifAbsEmploye(new string[0]));
            MariaDb.Executer("INSERT INTO WUSER_DROIT (WUSER_ID, WUSERDRT_I_TYPE, WUSERDRT_CODE) VALUES (0,-1,'CP')", nom);
            // The same cnx7 session now sees CP, so this condition is built at each read rather
            // than at connection.
            Assert.Equal(new[] { "CP" }, new BRIDATOTableMotif_abs(cnx7).recupMotifAbsEmploye(new string[0]).Select(m => m.sCode));

            // Functions: no row allows all; otherwise only the listed ones.
            Assert.True(droits.isFonctionAutorise(7, BRIDATOEnumSecuriteFct.FCT_GED_FULL));
            droits.gestionSecurite(new[] { "FCT_GED_EMPLOYE" }, CodeSecuriteTable.Fonctions, 7);
            Assert.True(droits.isFonctionAutorise(7, BRIDATOEnumSecuriteFct.FCT_GED_EMPLOYE));
            Assert.False(droits.isFonctionAutorise(7, BRIDATOEnumSecuriteFct.FCT_GED_FULL));
        }

        [Fact]
        public void UneActiviteNEstEnregistreeQuAvecSesRubriquesObligatoires()
        {
            string nom = NouvelleBase();
            BRIDATOBddiPaieCnx cnx = Connecter(nom);
            BRIDATOTableActivite table = new BRIDATOTableActivite(cnx);
            // The activity has an exit date but no establishment and no exit reason, so the two
            // checks below fail in turn.
            BRIDATOEnrActivite act = new BRIDATOEnrActivite
            {
                oEmploye = new BRIDATOTableEmploye(cnx).recupEmploye(2L),
                oMotif_esENTREE = new BRIDATOTableMotif_es(cnx).SelectUnEnregistrement("01"),
                oType_contrat = new BRIDATOTableType_contrat(cnx).SelectUnEnregistrement("CDI"),
                oNature_emploi = new BRIDATOTableNature_emploi(cnx).SelectUnEnregistrement("10"),
                dDateEntree = "20240301",
                dDateSortie = "20240320"
            };
            // The establishment is checked first, with this exact message.
            Assert.Equal("Un etablissement est obligatoire.", Assert.Throws<BRIDATOException>(() => table.SQLSauvegardeEnregistrement(act)).Message);
            act.oEtablissement = new BRIDATOTableEtablissement(cnx).SelectUnEnregistrement("E1");
            Assert.Contains("sans motif de sortie", Assert.Throws<BRIDATOException>(() => table.SQLSauvegardeEnregistrement(act)).Message);
            act.oMotif_esSORTIE = new BRIDATOTableMotif_es(cnx).SelectUnEnregistrement("59");

            // The third attempt passes once the exit reason is set; idId is the new row's key.
            long id = table.SQLSauvegardeEnregistrement(act).idId;

            // Fixture ids 10 and 11 already exist, so the generated key is higher.
            Assert.True(id > 11);
            // Each linked record is stored as its code, for example employee 2, E1, entry 01, exit
            // 59, CDI and 10.
            Assert.Equal("2/E1/01/59/CDI/10", MariaDb.Lire("SELECT CONCAT_WS('/',EMP_ID,ETAB_CODE,MOTIFES_CODE_ENTREE,MOTIFES_CODE_SORTIE,TYPECONTRAT_CODE,NATUREEMPLOI_CODE) FROM ACTIVITE WHERE ACT_ID=" + id, nom));
            // Read back on a new session (the filtered activities are taken at connection): it
            // leaves in the period with state 0, so it is to be validated.
            BRIDATOEnrActivite relue = new BRIDATOTableActivite(Connecter(nom)).recupActivite(id);
            Assert.Equal("DURAND", relue.oEmploye.sNom);
            Assert.True(relue.bActiviteAValider);
        }

        [Fact]
        public void LesHeuresDUnEvenementViennentDesHeuresTheoriques()
        {
            string nom = NouvelleBase();
            // One schedule row for activity 10, day 1, with no establishment: 0800 to 1130 in the
            // morning and 1300 to 1700 in the afternoon.
            MariaDb.Executer("INSERT INTO HEURES_THEORIQUE (ACT_ID, ETAB_CODE, HTHEO_I_JOUR, HTHEO_HEURE_AM_DEB, HTHEO_HEURE_AM_FIN, HTHEO_HEURE_PM_DEB, HTHEO_HEURE_PM_FIN)"
                + " VALUES (10,'',1,'0800','1130','1300','1700')", nom);
            BRIDATOBddiPaieCnx cnx = Connecter(nom);
            BRIDATOTableEvenements table = new BRIDATOTableEvenements(cnx);
            BRIDATOEnrActivite act = new BRIDATOTableActivite(cnx).recupActivite(10);
            BRIDATOEnrMotif_abs cp = new BRIDATOTableMotif_abs(cnx).recupMotifAbs("CP");

            // A morning on Monday 4 March 2024: the hours and the single day come from the schedule.
            BRIDATOEnrEvenements matin = table.SauvegardeEnregistrement(new BRIDATOEnrEvenements
            {
                oActivite = act, oMotif_abs = cp, plage = BRIDATOEnumEvenementsPlage._MATIN,
                dDateDeb = "20240304", hHeureDeb = "0900", dDateFin = "20240306", hHeureFin = "1000"
            });
            Assert.Equal(BRIDATOEnumEvenementsPlage._MATIN, matin.plage);
            // The requested 0900 to 1000 over 4 to 6 March is replaced by the Monday morning from
            // the schedule, on 4 March only.
            Assert.Equal("20240304 0800 20240304 1130", MariaDb.Lire("SELECT CONCAT_WS(' ',EVTS_DATE_DEB,EVTS_HEURE_DEB,EVTS_DATE_FIN,EVTS_HEURE_FIN) FROM EVENEMENTS WHERE EVTS_ID=" + matin.idId, nom));

            BRIDATOEnrEvenements apresMidi = table.SauvegardeEnregistrement(new BRIDATOEnrEvenements
            {
                oActivite = act, oMotif_abs = cp, plage = BRIDATOEnumEvenementsPlage._APRES_MIDI,
                dDateDeb = "20240304", hHeureDeb = "0900", dDateFin = "20240304", hHeureFin = "1000"
            });
            // The afternoon takes the schedule's afternoon hours, 1300 to 1700.
            Assert.Equal("1300-1700", apresMidi.hHeureDeb + "-" + apresMidi.hHeureFin);
            Assert.Equal(BRIDATOEnumEvenementsPlage._APRES_MIDI, apresMidi.plage);

            BRIDATOEnrEvenements sansMotif = new BRIDATOEnrEvenements
            {
                oActivite = act, plage = BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE,
                dDateDeb = "20240305", hHeureDeb = "0900", dDateFin = "20240305", hHeureFin = "1000"
            };
            Assert.Contains("sans motif", Assert.Throws<BRIDATOException>(() => table.SauvegardeEnregistrement(sansMotif)).Message);
            // The object passed in already carries the full-day range 0000 to 2359 when the
            // missing reason throws, so the hours are set before that check.
            Assert.Equal("0000-2359", sansMotif.hHeureDeb + "-" + sansMotif.hHeureFin);
        }

        [Fact]
        public void LesHeuresTheoriquesRetombentSurLEtablissementPuisSurLeDefaut()
        {
            string nom = NouvelleBase();
            BRIDATOTableActivite activites = new BRIDATOTableActivite(Connecter(nom));
            BRIDATOEnrActivite act10 = activites.recupActivite(10), act11 = activites.recupActivite(11);

            // Nothing stored: the default week is created (7 h on weekdays, none at the weekend).
            BRIDATOEnrHeures_theorique[] defaut = new BRIDATOTableHeures_theorique(Connecter(nom)).recupHorairesTheoriques(new[] { act10 });
            Assert.Equal(7, defaut.Length);
            // Day 1 of the default week starts at 0900 with 7 hours, and day 6 has 0 hours.
            Assert.Equal("0900", ACDiPaieFonctions.trouveHeureTheorique(defaut, 1, act10).hHeureAmDeb);
            Assert.Equal(7.0, ACDiPaieFonctions.trouveHeureTheorique(defaut, 1, act10).rHeures);
            Assert.Equal(0.0, ACDiPaieFonctions.trouveHeureTheorique(defaut, 6, act10).rHeures);

            // One row for activity 10 on day 1 and establishment-wide rows for E1 (ACT_ID 0) on
            // days 1 and 2.
            MariaDb.Executer("INSERT INTO HEURES_THEORIQUE (ACT_ID, ETAB_CODE, HTHEO_I_JOUR, HTHEO_HEURE_AM_DEB) VALUES"
                + " (10,'',1,'0800'),(0,'E1',1,'0700'),(0,'E1',2,'0700')", nom);
            BRIDATOEnrHeures_theorique[] heures = new BRIDATOTableHeures_theorique(Connecter(nom)).recupHorairesTheoriques(new[] { act10, act11 });
            // For activity 10 on day 1, its own row (0800) beats the E1 row (0700).
            Assert.Equal("0800", ACDiPaieFonctions.trouveHeureTheorique(heures, 1, act10).hHeureAmDeb);
            // Day 2 has no row for the activity, so E1's 0700 applies.
            Assert.Equal("0700", ACDiPaieFonctions.trouveHeureTheorique(heures, 2, act10).hHeureAmDeb);
            Assert.Equal("0900", ACDiPaieFonctions.trouveHeureTheorique(heures, 3, act10).hHeureAmDeb);
            // Activity 11 is at E2, which has no rows, so it keeps the default 0900.
            Assert.Equal("0900", ACDiPaieFonctions.trouveHeureTheorique(heures, 2, act11).hHeureAmDeb);
            // Day 8 is outside the week and gives null.
            Assert.Null(ACDiPaieFonctions.trouveHeureTheorique(heures, 8, act10));
        }

        [Fact]
        public void LesHeuresEffectivesSontBorneesEtUniquesParJour()
        {
            string nom = NouvelleBase();
            // Two rows on the same day, 3 h and 4 h, are there to check that saving leaves one row
            // per day.
            MariaDb.Executer("INSERT INTO HEURES_EFFECTIVES (ACT_ID, HEFF_DATE, HEFF_R_HEURES) VALUES (10,'20240305',3),(10,'20240305',4)", nom);
            BRIDATOTableHeures_effectives table = new BRIDATOTableHeures_effectives(Connecter(nom));

            // 30 hours is capped at 24.
            Assert.Equal(24.0, table.sauvegardeHeureEffective(10, "20240304", 30).rHeures);
            // -3 is raised to 0 and replaces the 24 of the same date, as the final check shows.
            Assert.Equal(0.0, table.sauvegardeHeureEffective(10, "20240304", -3).rHeures);
            // Saving 7.5 on 5 March replaces both stored rows for that day with one row.
            table.sauvegardeHeureEffective(10, "20240305", 7.5);

            // Saved rows carry state 1.
            Assert.Equal("20240304:0:1,20240305:7.5:1", MariaDb.Lire("SELECT GROUP_CONCAT(CONCAT_WS(':',HEFF_DATE,HEFF_R_HEURES,HEFF_I_ETAT) ORDER BY HEFF_DATE) FROM HEURES_EFFECTIVES", nom));
        }

        [Fact]
        public void LesLignesDeBulletinReprennentLaValeurDuMoisPrecedent()
        {
            string nom = NouvelleBase();
            MariaDb.Executer("INSERT INTO LIGNEBULLETIN (ACT_ID, LGBULL_CODE, LGBULL_AAAAMM, LGBULL_VAL, LGBULL_VAL_M1) VALUES"
                + " (10,'HS','202403','12','8'),(10,'PR','202402','5','1'),(11,'HS','202403','20','9')", nom);

            // For period 202403, each line copies its LGBULL_VAL_M1 into LGBULL_VAL: 10 HS goes
            // from 12 to 8 and 11 HS from 20 to 9, while 10 PR of 202402 keeps 5.
            new BRIDATOTableLignebulletin(Connecter(nom)).AffecteValeurM1(new long[] { 10, 11 }, "202403");

            // Only the period's lines of the activities the user sees: here, every activity.
            Assert.Equal("10HS8,10PR5,11HS9", MariaDb.Lire("SELECT GROUP_CONCAT(CONCAT(ACT_ID,LGBULL_CODE,LGBULL_VAL) ORDER BY ACT_ID,LGBULL_CODE) FROM LIGNEBULLETIN", nom));
        }

        [Fact]
        public void UnParametreRetombeSurLaValeurGeneralePuisSurLeModele()
        {
            string nom = NouvelleBase();
            MariaDb.Executer("INSERT INTO MODELE_PARAM (MPAR_SECTION, MPAR_ENTREE, MPAR_VALDEF) VALUES ('PAIE','ARRONDI','2')", nom);
            BRIDATOBddiPaieCnx cnx = Connecter(nom);

            // With no stored value, the model's default "2" is returned; an entry known nowhere
            // gives "".
            Assert.Equal("2", new BRIDATOParametres(cnx).getParam("PAIE", "ARRONDI"));
            Assert.Equal("", new BRIDATOParametres(cnx).getParam("PAIE", "INCONNU"));

            new BRIDATOParametres(cnx).setParam("PAIE", "ARRONDI", "3");
            new BRIDATOParametres(cnx).setParamCollab("PAIE", "ARRONDI", "C1", "4");
            new BRIDATOParametres(cnx).setParamBool("PAIE", "ACTIF", true);

            BRIDATOParametres parametres = new BRIDATOParametres(cnx);
            Assert.Equal("4", parametres.getParamCollab("PAIE", "ARRONDI", "C1"));
            // C1 has its own "4", while C2 has none and falls back to the general "3".
            Assert.Equal("3", parametres.getParamCollab("PAIE", "ARRONDI", "C2"));
            Assert.True(parametres.getParamBool("PAIE", "ACTIF"));
            // ARRONDI is listed once even though it exists both in the model and as a stored
            // parameter.
            Assert.Equal(new[] { "ARRONDI", "ACTIF" }, parametres.getEntrees("PAIE"));
        }
    }
}
