using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BRIDATO.Util;
using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe de gestion des enregistrements de la table HEURES_THEORIQUE
	/// </summary>
	[BRIDATOAttributTableBdd("HEURES_THEORIQUE")]
	public class BRIDATOEnrHeures_theorique: BRIDATOEnr
	{

		#region CONSTRUCTEURS

		/// <summary>
		/// Constructeur
		/// </summary>
		public BRIDATOEnrHeures_theorique() : base() {
		}

		#endregion

		#region DECLARATIONS

		[BRIDATOAttributRubriqueBdd("HTHEO_ID", true)]
		private Int64 private_idId;

		[BRIDATOAttributRubriqueBdd("ACT_ID")]
		private Int64 private_idAct;

		[BRIDATOAttributRubriqueBdd("HTHEO_R_HEURES")]
		private double private_rHeures;

		[BRIDATOAttributRubriqueBdd("HTHEO_I_JOUR")]
		private Int32 private_iJour;

		[BRIDATOAttributRubriqueBdd("HTHEO_HEURE_AM_DEB")]
		private string private_hHeureAmDeb = "";

		[BRIDATOAttributRubriqueBdd("HTHEO_HEURE_AM_FIN")]
		private string private_hHeureAmFin = "";

		[BRIDATOAttributRubriqueBdd("HTHEO_HEURE_PM_DEB")]
		private string private_hHeurePmDeb = "";

		[BRIDATOAttributRubriqueBdd("HTHEO_HEURE_PM_FIN")]
		private string private_hHeurePmFin = "";

		[BRIDATOAttributRubriqueBdd("ETAB_CODE")]
		private string private_sEtabCode = "";

		#endregion

		#region METHODES PUBLIQUES

		/// <summary>
		/// Retourne le type de classe de la table correspondante
		/// </summary>
		/// <returns>Type de la classe de la table correspondante </returns>
		public override Type getTypeBRIDATOTable() {
			return typeof(BRIDATOTableHeures_theorique);
		}
		
		/// <summary>
		/// Coonverti en chaîne de caractère
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return this.idId.ToString();
		}

		#endregion

		#region PROPRIETES

		/// <summary>
		/// ID
		/// PRIMARY KEY
		/// NOT NULL
		/// </summary>
		public Int64 idId {
			get {
				return this.private_idId;
			}
			set {
				if (value != this.private_idId) {
					this.private_idId = value;
					AjouteHistoriqueModification("private_idId");
				}
			}
		}

		/// <summary>
		/// Id act
		/// </summary>
		public Int64 idAct {
			get {
				return this.private_idAct;
			}
			set {
				if (value != this.private_idAct) {
					this.private_idAct = value;
					AjouteHistoriqueModification("private_idAct");
				}
			}
		}

		/// <summary>
		/// Heure matinee debut
		/// NOT NULL
		/// </summary>
		public string hHeureAmDeb {
			get {
				return this.private_hHeureAmDeb;
			}
			set {
				// Null is stored as an empty string. Only a non-empty value has to pass the time
				// format check, and any change recomputes rHeures.
				if (string.IsNullOrEmpty(value)) {
					value = "";
				}
				if (value != this.private_hHeureAmDeb) {
					if (!string.IsNullOrEmpty(value)){
						if (!BRIDATOHeure.HeureValide(value)) {
							throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
						}
					}
					this.private_hHeureAmDeb = value;
					AjouteHistoriqueModification("private_hHeureAmDeb");
					OnhHeureAmDebChanged();
				}
			}
		}
		private void OnhHeureAmDebChanged() {
			calculDuree();
		}

		/// <summary>
		/// Heure matinée fin 
		/// NOT NULL
		/// </summary>
		public string hHeureAmFin {
			get {
				return this.private_hHeureAmFin;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
					value = "";
				}
				if (value != this.private_hHeureAmFin) {
					if (!string.IsNullOrEmpty(value)) {
						if (!BRIDATOHeure.HeureValide(value)) {
							throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
						}
					}
					this.private_hHeureAmFin = value;
					AjouteHistoriqueModification("private_hHeureAmFin");
					OnhHeureAmFinChanged();
				}
			}
		}
		private void OnhHeureAmFinChanged() {
			calculDuree();
		}

		/// <summary>
		/// Heure après-midi debut
		/// NOT NULL
		/// </summary>
		public string hHeurePmDeb {
			get {
				return this.private_hHeurePmDeb;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
					value = "";
				}
				if (value != this.private_hHeurePmDeb) {
					if (!string.IsNullOrEmpty(value)) {
						if (!BRIDATOHeure.HeureValide(value)) {
							throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
						}
					}
					this.private_hHeurePmDeb = value;
					AjouteHistoriqueModification("private_hHeurePmDeb");
					OnhHeurePmDebChanged();
				}
			}
		}
		private void OnhHeurePmDebChanged() {
			calculDuree();
		}

		/// <summary>
		/// Heure après-midi fin 
		/// NOT NULL
		/// </summary>
		public string hHeurePmFin {
			get {
				return this.private_hHeurePmFin;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
					value = "";
				}
				if (value != this.private_hHeurePmFin) {
					if (!string.IsNullOrEmpty(value)) {
						if (!BRIDATOHeure.HeureValide(value)) {
							throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
						}
					}
					this.private_hHeurePmFin = value;
					AjouteHistoriqueModification("private_hHeurePmFin");
					OnhHeurePmFinChanged();
				}
			}
		}
		private void OnhHeurePmFinChanged() {
			calculDuree();
		}

		/// <summary>
		/// Durée en heure de la tache 
		/// NOT NULL
		/// </summary>
		public double rHeures {
			get {
				return this.private_rHeures;
			}
			set {
				if (value != this.private_rHeures) {
					this.private_rHeures = value;
					AjouteHistoriqueModification("private_rHeures");
				}
			}
		}

		/// <summary>
		/// iJour
		/// 1 Lundi
		/// 2 Mardi
		/// 3 Mercredi
		/// 4 jeudi
		/// 5 vendredi
		/// 6 Samedi
		/// 7 dimanche
		/// </summary>
		public int iJour {
			get {
				return this.private_iJour;
			}
			set {
				if (value != this.private_iJour) {
					this.private_iJour = value;
					AjouteHistoriqueModification("private_iJour");
				}
			}
		}

		public enum Jour {
			lundi,
			mardi,
			mercredi,
			jeudi,
			vendredi,
			samedi,
			dimanche
		}

		/// <summary>
		/// Code de l'établissement
		/// </summary>
		public string sEtabCode {
			get {
				return this.private_sEtabCode;
			}
			set {
				if (string.IsNullOrEmpty(value)) {
					value = "";
				}
				if (value != this.private_sEtabCode) {
					if (!string.IsNullOrEmpty(value)) {
						// Codes longer than 100 characters are truncated, not rejected.
						if (value.Length>100) {
							value = value.Substring(0, 100);
						}
					}
					this.private_sEtabCode = value;
					AjouteHistoriqueModification("private_sEtabCode");
				}
			}
		}

		internal bool _bMatinPresent;
		public bool bMatinPresent {
			get {
				this._bMatinPresent = false;
				// A slot counts as present unless either bound is "0000"; an empty string counts
				// as present here.
				if (this.hHeureAmDeb != "0000" && this.hHeureAmFin != "0000") {
						this._bMatinPresent = true;
				}
				return this._bMatinPresent;
			}
		}

		internal bool _bApresMidiPresent;

		public bool bApresMidiPresent {
			get {
				this._bApresMidiPresent = false;
				if (this.hHeurePmDeb != "0000" && this.hHeurePmFin != "0000") {
					this._bApresMidiPresent = true;
				}
				return this._bApresMidiPresent;
			}
		}

		#endregion

		#region METHODES PRIVEES

		/// <summary>
		/// Recomputes rHeures from the four slot times; it runs after every slot setter change, so
		/// rHeures always follows the times. A slot with an invalid or empty time contributes zero.
		/// </summary>
		internal void calculDuree() {
			TimeSpan tsMatin = new TimeSpan();
			if (BRIDATOHeure.HeureValide(this.hHeureAmDeb) && BRIDATOHeure.HeureValide(this.hHeureAmFin)) {
				// An end time equal to or before the start time counts the slot as unworked (zero)
				// instead of producing a negative duration.
				int iCompare = TimeSpan.Compare(BRIDATOHeure.HeureToTimeSpan(this.hHeureAmFin), BRIDATOHeure.HeureToTimeSpan(this.hHeureAmDeb));
				if (iCompare == -1 || iCompare == 0) {
						// matin pas utilisé 
					tsMatin = BRIDATOHeure.HeureToTimeSpan("0000");
				} 
				else {
					tsMatin = BRIDATOHeure.HeureToTimeSpan(this.hHeureAmFin) - BRIDATOHeure.HeureToTimeSpan(this.hHeureAmDeb);
				}
			}
			TimeSpan tsPm = new TimeSpan();
			if (BRIDATOHeure.HeureValide(this.hHeurePmDeb) && BRIDATOHeure.HeureValide(this.hHeurePmFin)) { 
				int iCompare = TimeSpan.Compare(BRIDATOHeure.HeureToTimeSpan(this.hHeurePmFin), BRIDATOHeure.HeureToTimeSpan(this.hHeurePmDeb));
				if (iCompare == -1 || iCompare == 0) {
					// après-midi pas utilisé 
					tsPm = BRIDATOHeure.HeureToTimeSpan("0000");
				}
				else {
					tsPm = BRIDATOHeure.HeureToTimeSpan(this.hHeurePmFin) - BRIDATOHeure.HeureToTimeSpan(this.hHeurePmDeb);
				}
			}
			TimeSpan tsDuree = tsMatin + tsPm;
			// Only Hours and Minutes are summed, so the result is decimal hours: 0900-1200 plus
			// 1400-1800 gives 3h + 4h = 7.0, and 0900-1230 alone gives 3 + 30/60 = 3.5. Days are
			// ignored, which is fine because one slot cannot reach 24 hours.
			this.rHeures = tsDuree.Hours + tsDuree.Minutes / 60.0;
		}


		#endregion

	}

	internal class BRIDATOTableHeures_theorique : BRIDATOTable<BRIDATOEnrHeures_theorique> {

		#region DECLARATIONS

		#endregion

		#region CONSTRUCTEURS

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="bddcnx">Connexion à la base de données</param>
		public BRIDATOTableHeures_theorique(BRIDATOBddCnx bddcnx) : base(bddcnx){
		}

		internal BRIDATOTableHeures_theorique(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {
		}

		/// <summary>
		/// Retourne le type de la classe de l'enregistrement
		/// </summary>
		/// <returns>Type de la classe de l'enregistrement</returns>
		protected override Type getTypeEnregistrement() {
			return typeof(BRIDATOEnrHeures_theorique);
		}

		#endregion

		#region METHODES PUBLIQUES

		/// <summary>
		/// On efface toute les heures théoriques
		/// Ces horaires seront récrées avec les valeurs par defaut lors du premier accès
		/// </summary>
		public void razHeuresTheorique() {
			// Clears every row in the table; the getters recreate the defaults on the next access.
			SQLSelectEnregistrements("", "", "");
			DeleteEnregistrements(enregistrements);
			razTable();
		}

		/// <summary>
		/// Raz des horaires théoriques de l'établissement
		/// Comme ceci ils seront récrées avec les valeurs par defaut lors du premier accès
		/// </summary>
		/// <param name="sEtabCode"></param>
		public void razHeuresTheorique(string sEtabCode) {
			BRIDATOEnrHeures_theorique[] enrsToDel = recupHorairesTheoriqueEtablissement(sEtabCode);
			DeleteEnregistrements(enrsToDel);
		}

		/// <summary>
		/// Raz des horaires théoriques de l'activité
		/// Comme ceci ils seront récrées avec les valeurs par defaut lors du premier accès
		/// </summary>
		/// <param name="actId"></param>
		public void razHeuresTheorique(long actId) {
			BRIDATOEnrHeures_theorique[] enrsToDel = recupHorairesTheoriqueActivite(actId);
			DeleteEnregistrements(enrsToDel);
		}

		/// <summary>
		/// Récupère tous les horaires théoriques.
		/// </summary>
		/// <param name="tabActs"></param>
		/// <returns></returns>
		public BRIDATOEnrHeures_theorique[] recupHorairesTheoriques(BRIDATOEnrActivite[] tabActs) {
			// Collects the establishment codes of the given activities, skipping those without an
			// establishment, so their establishment-level schedules are fetched too.
			List<string> codesEtab = tabActs.Where(T => T.oEtablissement != null).Select(T => T.oEtablissement.sCode).Distinct().ToArray().ToList();
			// The empty code brings back the default schedule, which covers days missing from the
			// activity and establishment schedules.
			codesEtab.Add(""); // pour récupérer également le planning par defaut à la fin au cas où il en manque des jours
			// Fetches activity schedules by ACT_ID, plus establishment and default schedules,
			// which always have ACT_ID = 0.
			string sPlzPlaning = "("+outilSQL.construitConditionIn(tabActs.Select(T=>T.idId).ToArray(), "heures_theorique.ACT_ID") + ") OR " +
				"(heures_theorique.ACT_ID=0 AND " + outilSQL.construitConditionIn(codesEtab.ToArray(), "heures_theorique.ETAB_CODE") +")" ;
			SQLSelectEnregistrements(sPlzPlaning, "", "");
			// Only when nothing at all is found does this create and return the default schedule;
			// a partial result is returned as is.
			if (enregistrements.Length>0) {
				return enregistrements;
			}
			else {
				return creeHorairesTheoriqueDefaut();
			}
		}

		public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueDefaut() {
			SQLSelectEnregistrements("ACT_ID=0 AND ETAB_CODE=''", "HTHEO_I_JOUR", "");
			// Anything other than exactly seven days is treated as corrupt: the default rows are
			// deleted and recreated.
			if (enregistrements.Length == 7) {
				return enregistrements;
			}
			else {
				return creeHorairesTheoriqueDefaut();
			}
		}

		public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueDefaut() {
			// Deleting first keeps a single set of seven default rows.
			ExecuteCommandSQL("DELETE FROM HEURES_THEORIQUE WHERE ACT_ID=0 AND ETAB_CODE=''");
			BRIDATOEnrHeures_theorique[] heuresReturned = creeHorairesTheorique(enr => {
					enr.idAct = 0;
					enr.sEtabCode = "";
				}
			);
			return heuresReturned;
		}

		public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueEtablissement(string sCodeEtablissement) {
			SQLSelectEnregistrements("ACT_ID=0 AND ETAB_CODE=" + outilSQL.Quote(sCodeEtablissement), "HTHEO_I_JOUR", "");
			return enregistrements;

		}

		/// <summary>
		/// Création heures théoriques pour l'établissement par défaut
		/// </summary>
		/// <param name="etabCode"></param>
		/// <returns></returns>
		public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueEtablissement(string etabCode) {
			// Seeds the establishment schedule from the default schedule, creating that default
			// first if needed.
			ExecuteCommandSQL("DELETE FROM HEURES_THEORIQUE WHERE ACT_ID=0 AND ETAB_CODE=" + outilSQL.Quote(etabCode));
			BRIDATOEnrHeures_theorique[] heuresReturned = creeHorairesTheorique(enr => {
				enr.idAct=0;
				enr.sEtabCode = etabCode;
				},recupHorairesTheoriqueDefaut()
			);
			return heuresReturned;
		}

		public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueActivite(long actId) {
			SQLSelectEnregistrements("ACT_ID="+actId.ToString(), "HTHEO_I_JOUR", "");
			return enregistrements;
		}
		public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueActivite(long actId) {
			ExecuteCommandSQL("DELETE FROM HEURES_THEORIQUE WHERE ACT_ID=" + actId.ToString());
			BRIDATOTableActivite ta = new BRIDATOTableActivite(cnx);
			BRIDATOEnrActivite act = ta.recupActivite(actId);
			// Any existing rows for the activity are deleted before these checks, so a failure
			// here leaves the activity with no schedule.
			if (act == null) throw new BRIDATOException("Activite " + actId.ToString() + " inexistante.");
			if (act.oEtablissement == null) throw new BRIDATOException("Activite "+actId.ToString() + " sans code établissement.");
			// An activity copies its establishment's schedule, or the default schedule if the
			// establishment has none.
			BRIDATOEnrHeures_theorique[] horairesEtablissement = recupHorairesTheoriqueEtablissement(act.oEtablissement.sCode);
			if (horairesEtablissement.Length == 0) horairesEtablissement = recupHorairesTheoriqueDefaut();
			BRIDATOEnrHeures_theorique[] heuresReturned = creeHorairesTheorique(enr => {
				enr.idAct=actId;
				},horairesEtablissement
			);
			return heuresReturned;
		}

		/// <summary>
		/// C'est cette méthode qui sert de point d'entrée à toutes les entités externe pour sauvegard des horaires théoriques
		/// Les méthodes creeHorairesTheorique(... ne peuvent travailler que sur des objets à id==0
		/// </summary>
		/// <param name="heures"></param>
		/// <returns></returns>
		public BRIDATOEnrHeures_theorique[] sauvegardeHeuresTheoriques(BRIDATOEnrHeures_theorique[] heures) {
			// Every record is checked against its stored row before anything is saved, so one
			// invalid record cancels the whole batch.
			heures = heures.Select(verifieEnregistrementAvantSauvegarde).ToArray();
			return SauvegardeEnregistrements(heures);
		}

		/// <summary>
		/// Copies each changed slot time from the submitted record onto the record read from the
		/// database, after checking order against the other bound. An empty time clears both times
		/// of that slot to "0000". Only the reference record's values are returned for saving, so
		/// fields other than the four times and the recomputed duration are never taken from the
		/// submitted record.
		/// </summary>
		private BRIDATOEnrHeures_theorique controlValiditeEnregistrement(BRIDATOEnrHeures_theorique enrReference,BRIDATOEnrHeures_theorique enr) {
			string jour;
			// iJour uses 1 = Monday to 7 = Sunday, while DayOfWeek uses 0 = Sunday, so 7 is mapped
			// explicitly; 1 to 6 line up with DayOfWeek directly. The name only feeds the error
			// messages, in the current culture.
			if (enr.iJour == 7) {
				jour = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Sunday);
			}
			else {
				jour = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetDayName((DayOfWeek)enr.iJour);
			}

			// Leve une exception si incohérence sur saisie des heures avec controle des formats 

			#region controle Heure matinée

			/// <summary>
			/// Pour toute les heures saisie on contrôle que le format est juste
			/// </summary>

			if (enrReference.hHeureAmDeb != enr.hHeureAmDeb) {
				if (!BRIDATOHeure.HeureValide(enr.hHeureAmDeb)) {
					if (string.IsNullOrEmpty(enr.hHeureAmDeb)) {
						// on accepte aussi les chaines vides qui signifie matiné non travaillée 
						enrReference.hHeureAmDeb = "0000";
						enrReference.hHeureAmFin = "0000";
					}
				}
				else {
					// attention ce sera n'importe quoi si le format est faux... = exception
					TimeSpan tsDeb = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmDeb);
					TimeSpan tsFin = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmFin);
					if (tsDeb > tsFin) {
						throw new BRIDATOException("L'heure de début matinée du " + jour + " ne peut pas être supérieure à l'heure de fin.");

					}
					enrReference.hHeureAmDeb = enr.hHeureAmDeb;
				}
			}
			if (enrReference.hHeureAmFin != enr.hHeureAmFin) { 
				if (!BRIDATOHeure.HeureValide(enr.hHeureAmFin)) {
					if (string.IsNullOrEmpty(enr.hHeureAmFin)) {
						// on accepte aussi les chaines vides qui signifie matiné non travaillée 
						enrReference.hHeureAmDeb = "0000";
						enrReference.hHeureAmFin = "0000";
					}
				}
				else {
					// A morning end of "0000" closes the whole morning, with no order check
					// against the start.
					if (enr.hHeureAmFin == "0000") {
						// on a supprimer l'heure de fin... on passe donc le début a 0000
						enrReference.hHeureAmDeb = "0000";
						enrReference.hHeureAmFin = "0000";
					}
					else if (!string.IsNullOrEmpty(enr.hHeureAmDeb)) {
						// attention ce sera n'importe quoi si le format est faux... = exception
						TimeSpan tsDeb = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmDeb);
						TimeSpan tsFin = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmFin);
						if (tsFin < tsDeb) {
							throw new BRIDATOException("L'heure de fin matinée du " + jour + " ne peut pas être inférieure à l'heure de début.");
						}
						enrReference.hHeureAmFin = enr.hHeureAmFin;
					}
				}
			}
			#endregion

			#region controle heure après-midi

			if (enrReference.hHeurePmDeb != enr.hHeurePmDeb) { 
				if (!BRIDATOHeure.HeureValide(enr.hHeurePmDeb)) {
					if (string.IsNullOrEmpty(enr.hHeurePmDeb)) {
						enrReference.hHeurePmDeb = "0000";
						enrReference.hHeurePmFin = "0000";
					}
				}
				else {
					TimeSpan tsMatFin = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmFin);
					TimeSpan tsDeb = BRIDATOHeure.HeureToTimeSpan(enr.hHeurePmDeb);
					TimeSpan tsFin = BRIDATOHeure.HeureToTimeSpan(enr.hHeurePmFin);
					// si H de deb pm < H de Fin matinée 
					// et que H de fin post midi n'est pas fermé
					// exception

					if (tsDeb < tsMatFin && enr.hHeurePmFin != "0000") {
						throw new BRIDATOException("L'heure de début d'après-midi du " + jour + " ne peut pas être inférieure à l'heure de fin de matinée.");
					}
					if (tsDeb > tsFin) {
						throw new BRIDATOException("L'heure de début d'après-midi du " + jour + " ne peut pas être supérieure à l'heure de fin d'après-midi.");
					}
					enrReference.hHeurePmDeb = enr.hHeurePmDeb;
				}
			}
			if (enrReference.hHeurePmFin != enr.hHeurePmFin) { 
				if (!BRIDATOHeure.HeureValide(enr.hHeurePmFin)) {
					if (string.IsNullOrEmpty(enr.hHeurePmFin)) {
						enrReference.hHeurePmDeb = "0000";
						enrReference.hHeurePmFin = "0000";
					}
				}
				else {
					//attention ce sera n'importe quoi si le format est faux... = exception
					if (enr.hHeurePmFin == "0000") {
						// on a supprimer l'heure de fin... on passe donc le début a 0000
						enrReference.hHeurePmDeb = "0000";
						enrReference.hHeurePmFin = "0000";
					}
					else if (!string.IsNullOrEmpty(enr.hHeurePmDeb)) {
						TimeSpan tsDeb = BRIDATOHeure.HeureToTimeSpan(enr.hHeurePmDeb);
						TimeSpan tsFin = BRIDATOHeure.HeureToTimeSpan(enr.hHeurePmFin);
						if (tsFin < tsDeb) {
							throw new BRIDATOException("L'heure de fin après-midi du " + jour + " ne peut pas être inférieure à l'heure de début.");
						}
						enrReference.hHeurePmFin = enr.hHeurePmFin;
					}
				}
			}
			#endregion

			enrReference.calculDuree();
			return enrReference;
		}
		#endregion

		#region METHODES PRIVEES

		BRIDATOEnrHeures_theorique[] horairesDefaut {
			get {
				BRIDATOEnrHeures_theorique[] enrAEnregistrer = new BRIDATOEnrHeures_theorique[7];
				for (int i= 0;i<7;i++) {
					enrAEnregistrer[i]=new BRIDATOEnrHeures_theorique();
					enrAEnregistrer[i].iJour = i + 1;
					// Days 1 to 5 get 0900-1200 and 1400-1800, which is 7 hours. Days 6 and 7 get
					// "0000" everywhere, which is zero hours.
					if (enrAEnregistrer[i].iJour < 6) {
						enrAEnregistrer[i].hHeureAmDeb = "0900";
						enrAEnregistrer[i].hHeureAmFin = "1200";
						enrAEnregistrer[i].hHeurePmDeb = "1400";
						enrAEnregistrer[i].hHeurePmFin = "1800";
					}
					else {
						enrAEnregistrer[i].hHeureAmDeb = "0000";
						enrAEnregistrer[i].hHeureAmFin = "0000";
						enrAEnregistrer[i].hHeurePmDeb = "0000";
						enrAEnregistrer[i].hHeurePmFin = "0000";
					}
				}
				return enrAEnregistrer;
			}
		}
		/// <summary>
		/// Always builds exactly seven new records, days 1 to 7, copied by index. The template must
		/// therefore hold seven records ordered by day, as the HTHEO_I_JOUR sort gives. The
		/// callback sets the owner (ACT_ID, ETAB_CODE).
		/// </summary>
		BRIDATOEnrHeures_theorique[] creeHorairesTheorique(Action<BRIDATOEnrHeures_theorique> affectValeursComplementaire, BRIDATOEnrHeures_theorique[] horaireDefautAUtiliser = null) { 

			if (horaireDefautAUtiliser == null) horaireDefautAUtiliser = horairesDefaut;
			BRIDATOEnrHeures_theorique[] enrAEnregistrer = new BRIDATOEnrHeures_theorique[7];
			for (int i = 0; i < 7; i++) {
				enrAEnregistrer[i] = new BRIDATOEnrHeures_theorique();
				enrAEnregistrer[i].iJour = i + 1;
				enrAEnregistrer[i].hHeureAmDeb = horaireDefautAUtiliser[i].hHeureAmDeb;
				enrAEnregistrer[i].hHeureAmFin = horaireDefautAUtiliser[i].hHeureAmFin;
				enrAEnregistrer[i].hHeurePmDeb = horaireDefautAUtiliser[i].hHeurePmDeb;
				enrAEnregistrer[i].hHeurePmFin = horaireDefautAUtiliser[i].hHeurePmFin;
				affectValeursComplementaire(enrAEnregistrer[i]);
			}
			BRIDATOEnrHeures_theorique[] heuresReturned = SauvegardeEnregistrements(enrAEnregistrer);
			// Keeps only the records created in this call out of what the save returns.
			return heuresReturned.Where(T => enrAEnregistrer.Contains(T)).ToArray();
		}

		private BRIDATOEnrHeures_theorique verifieEnregistrementAvantSauvegarde(BRIDATOEnrHeures_theorique T) {
			// New records (id 0) are refused here; schedules are created only through the
			// creeHorairesTheorique methods, seven days at a time.
			if (T.idId == 0) throw new BRIDATOException("La création d'heures théoriques est interdit unitairement."); 
			if (T.iJour < 1 || T.iJour > 7) throw new BRIDATOException("Jour incorrect.");
			// The stored row is the base for the comparison, so only the fields that changed are
			// validated.
			BRIDATOEnrHeures_theorique enrReference = this.SQLSelectUnEnregistrement(T.idId);
			if (enrReference == null) throw new BRIDATOException("Enregistrement de référence introuvable.");
			return controlValiditeEnregistrement(enrReference, T);
		}

		#endregion
	}
}
