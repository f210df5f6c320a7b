using System;
using System.Data;
using System.Linq;
using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.Util;
using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion {
	/// <summary>
	/// Classe de gestion de la table LIGNEBULLETIN
	/// </summary>
	[BRIDATOAttributSecuriteActivite()]
	internal class BRIDATOTableLignebulletin : BRIDATOTable<BRIDATOEnrLignebulletin> {
		public BRIDATOTableLignebulletin(BRIDATOBddCnx bddcnx) : base(bddcnx){
		}

		internal BRIDATOTableLignebulletin(BRIDATOBddCnx bddcnx,bool barchive=false) : base(bddcnx,barchive) {
		}

		protected override Type getTypeEnregistrement() {
			return typeof(BRIDATOEnrLignebulletin);
		}

		public BRIDATOEnrActivite[] activites {
			get {
				// Records from the table linked as "activites", cast to activity records.
				return this.getArrayTableLie("activites").Cast<BRIDATOEnrActivite>().ToArray();
			}
		}

		/// <summary>
		/// Récupère toutes les lignes de bulletins pour une période + activités spécifique
		/// </summary>
		/// <params name="aaaamm">période du bulletin format standard aaaamm</params>
		/// <params name="filtre">Filtre permettant en plus de préciser les activités et les types de lignes</params>
		/// <returns>Liste des lignes bulletins</returns>
		public BRIDATOEnrLignebulletin[] recupPeriode(string aaaamm,BRIDATOFiltreActivite filtre) {
			// The filter's SQL is appended right after the period condition, so it has to start
			// with its own connector, such as AND.
			this.SQLSelectEnregistrementsAvecSecurite("LGBULL_AAAAMM=" + outilSQL.Quote(aaaamm) + filtre.ToSqlQuery(aaaamm, cnx), "", "");
			return enregistrements;
		}

		/// <summary>
		/// Récupère une ligne de bulletins à partir de l'activité et d'un code de ligne
		/// </summary>
		/// <param name="aaaamm">période du bulletin format standard aaaamm</param>
		/// <param name="iActId">Id de l'activité</param>
		/// <param name="sCode">code de la ligne bulletin</param>
		/// <returns></returns>
		public BRIDATOEnrLignebulletin recupEnr(string aaaamm, long iActId,string sCode) {
			SQLSelectEnregistrementsAvecSecurite("LGBULL_AAAAMM=" + outilSQL.Quote(aaaamm) + " AND LIGNEBULLETIN.ACT_ID="+iActId.ToString()+" AND LGBULL_CODE=" + outilSQL.Quote(sCode), "", "");
			// Only the first matching line is returned; any further lines with the same period,
			// activity and code are ignored.
			if (premierEnregistrementExist()) {
				return enregistrements[0];
			}
			else return null;
		}

		public BRIDATOEnrLignebulletin[] recupEnrs(long actId) {
			SQLSelectEnregistrementsAvecSecurite("LIGNEBULLETIN.ACT_ID="+ actId.ToString(), "", "");
			return enregistrements;
		}

		/// <summary>
		/// Récupère une ligne de bulletin à partir de son ID
		/// </summary>
		/// <param name="idLigne">ID de la ligne</param>
		/// <returns>Ligne bulletin correspondante ou null si non trouvée</returns>
		public BRIDATOEnrLignebulletin recupEnr(long idLigne) {
			SQLSelectEnregistrementsAvecSecurite("LGBULL_ID=" + idLigne.ToString(), "", "");
			if (premierEnregistrementExist()) {
				return enregistrements[0];
			}
			else return null;
		}
		/// <summary>
		/// Sauvegarde une ligne bulletin
		/// </summary>
		/// <param name="ligneBulletin">Ligne à valoriser</param>
		/// <returns></returns>
		public BRIDATOEnrLignebulletin sauvegardeLigneBull(BRIDATOEnrLignebulletin ligneBulletin) {
			return SauvegardeEnregistrement(ligneBulletin);
		}

		/// <summary>
		/// Overwrites the current value of each line of the period and activities with its
		/// previous-month value (sValM1), then saves them all. Current values are lost, even when
		/// sValM1 is empty.
		/// </summary>
		public void AffecteValeurM1(long[] tabActId,string aaaamm) {
			SQLSelectEnregistrementsAvecSecurite("LGBULL_AAAAMM=" + outilSQL.Quote(aaaamm) + " AND "+outilSQL.construitConditionIn(tabActId,"lignebulletin.ACT_ID"), "", "");
			BRIDATOEnrLignebulletin[] rub = enregistrements.Select(T => AffecteM1(T)).ToArray();
			SauvegardeEnregistrements(rub);
		}
		public BRIDATOEnrLignebulletin AffecteM1(BRIDATOEnrLignebulletin val) {
			val.sVal = val.sValM1;
			return val;
		}

	}
}
