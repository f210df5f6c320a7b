using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Table Base_assuj_retraite_a_tort
    /// </summary>
    public class BRIDATOTableBase_assuj_retraite_a_tort : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrBase_assuj_retraite_a_tort>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="bddcnx">connection</param>
        public BRIDATOTableBase_assuj_retraite_a_tort(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Initialisation
        /// </summary>
        /// <param name="bddcnx">connection</param>
        /// <param name="barchive">archive</param>
        public BRIDATOTableBase_assuj_retraite_a_tort(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {

        }

        /// <summary>
        /// Retourne le type des enregistrements
        /// </summary>
        /// <returns>Type</returns>
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrBase_assuj_retraite_a_tort); }

        /// <summary>
        /// Retourne un enregistrement à partir d'une entité par index
        /// </summary>
        /// <param name="entite">entité de l'enregistrement recherché</param>
        /// <param name="enCache">indique si recherche en cache</param>
        /// <returns>l'enregistrement</returns>
        private BRIDATOEnrBase_assuj_retraite_a_tort SelectUnEnregistrementParIndex(BaseAssujRetraiteATort entite, bool enCache)
        {
            // Rien trouvé
            return null;
        }

        /// <summary>
        /// Retourne tous les enregistrements
        /// </summary>
        public new BRIDATOEnrBase_assuj_retraite_a_tort[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// Sauvegarde d'une liste d'enregistrements
        /// </summary>
        /// <param name="enrs">liste d'enregistrements</param>
        public virtual new BRIDATOEnrBase_assuj_retraite_a_tort[] SauvegardeEnregistrements(BRIDATOEnrBase_assuj_retraite_a_tort[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// recupérer tous les enregistrements éventuellement triés
        /// </summary>
        /// <returns>liste d'enregistrements</returns>
        private BRIDATOEnrBase_assuj_retraite_a_tort[] RecupererTous()
        {
            this.recupAll();
            return this.enregistrements;
        }

        /// <summary>
        /// Récupère les entités de tous les enregistrements
        /// </summary>
        public BaseAssujRetraiteATort[] RecupererToutesEntites()
        {
            return (EnrsToEntites(RecupererTous()));
        }

        /// <summary>
        /// Entités
        /// </summary>
        public BaseAssujRetraiteATort[] Entites
        {
            get
            {
                return (EnrsToEntites(this.enregistrements));
            }
        }

        /// <summary>
        /// Copie entité vers enregistrement
        /// </summary>
        /// <param name="entite">entité à copier</param>
        /// <param name="enr">enregistrement dans lequel copier</param>
        private void CopieEntiteToEnr(BaseAssujRetraiteATort entite, ref BRIDATOEnrBase_assuj_retraite_a_tort enr)
        {

            if (entite.Id >= 0)
            {
                enr.idId = entite.Id;
            }

            enr.idPart = entite.PerAffilRetraiteATortId;

            enr.sCode = entite.Code;

            enr.dDateDebRatt = entite.DateDebRatt;

            enr.dDateFinRatt = entite.DateFinRatt;

            enr.rMontant = entite.Montant;

            enr.sNumeroContratRatt = entite.NumeroContratRatt;
        }

        /// <summary>
        /// Copie enregistrement vers entité
        /// </summary>
        /// <param name="enr">enregistrement à copier</param>
        /// <param name="entite">entité dans lequelle copier</param>
        private static void CopieEnrToEntite(BRIDATOEnrBase_assuj_retraite_a_tort enr, ref BaseAssujRetraiteATort entite)
        {
            entite.Id = enr.idId;

            entite.PerAffilRetraiteATortId = enr.idPart;

            entite.Code = enr.sCode;

            entite.DateDebRatt = enr.dDateDebRatt;

            entite.DateFinRatt = enr.dDateFinRatt;

            entite.Montant = enr.rMontant;

            entite.NumeroContratRatt = enr.sNumeroContratRatt;
        }

        /// <summary>
        /// Conversion d'une entité en enregistrement
        /// </summary>
        /// <param name="entite">entité</param>
        /// <returns>enregistrement</returns>
        public BRIDATOEnrBase_assuj_retraite_a_tort EntiteToEnr(BaseAssujRetraiteATort entite)
        {
            if (entite == null) { return null; }

            BRIDATOEnrBase_assuj_retraite_a_tort enr;

            if (entite.Id < 0)
            {
                // Recherche suivant index
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    // Sinon, création
                    enr = new BRIDATOEnrBase_assuj_retraite_a_tort() { idId = 0 };
                }
            }
            else if (entite.Id == 0)
            {
                // Recherche suivant index
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null) { throw new Exception("BaseAssujRetraiteATort déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) BaseAssujRetraiteATort avec ces valeurs"); }
                enr = new BRIDATOEnrBase_assuj_retraite_a_tort() { idId = 0 };
            }
            else
            {
                // Recherche suivant index
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception("BaseAssujRetraiteATort déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) BaseAssujRetraiteATort avec ces valeurs");
                    }
                }
                else
                {
                    // Recherche sur clé primaire
                    enr = SelectUnEnregistrement(entite.Id);
                    // Si rien trouvé, exception
                    if (enr == null) { throw new Exception("BaseAssujRetraiteATort inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) BaseAssujRetraiteATort avec ces valeurs"); }
                }
            }

            // Copie champs
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <summary>
        /// Conversion d'entités en enregistrements
        /// </summary>
        /// <param name="entites">entités</param>
        /// <returns>enregistrements</returns>
        public BRIDATOEnrBase_assuj_retraite_a_tort[] EntiteToEnr(IEnumerable<BaseAssujRetraiteATort> entites)
        {
            // On récupère les enregistrements
            this.recupAll();
            List<BRIDATOEnrBase_assuj_retraite_a_tort> enrs = new List<BRIDATOEnrBase_assuj_retraite_a_tort>();
            // Boucle sur les entités
            foreach (BaseAssujRetraiteATort entite in entites)
            {
                if (entite == null) { continue; }

                BRIDATOEnrBase_assuj_retraite_a_tort enr;

                if (entite.Id < 0)
                {
                    // Recherche suivant index
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                    {
                        // Sinon, création
                        enr = new BRIDATOEnrBase_assuj_retraite_a_tort() { idId = 0 };
                    }
                }
                else if (entite.Id == 0)
                {
                    // Recherche suivant index
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null) { throw new Exception("BaseAssujRetraiteATort déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) BaseAssujRetraiteATort avec ces valeurs"); }
                    enr = new BRIDATOEnrBase_assuj_retraite_a_tort() { idId = 0 };
                }
                else
                {
                    // Recherche suivant index
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                        {
                            throw new Exception("BaseAssujRetraiteATort déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) BaseAssujRetraiteATort avec ces valeurs");
                        }
                    }
                    else
                    {
                        // Recherche sur clé primaire
                        enr = SelectUnEnregistrement(entite.Id);
                        // Si rien trouvé, exception
                        if (enr == null) { throw new Exception("BaseAssujRetraiteATort inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) BaseAssujRetraiteATort avec ces valeurs"); }
                    }
                }

                // Copie champs
                CopieEntiteToEnr(entite, ref enr);

                enrs.Add(enr);
            }

            return enrs.ToArray();
        }

        /// <summary>
        /// Conversion d'un enregistrement en entité
        /// </summary>
        /// <param name="enr">enregistrement</param>
        /// <returns>entité</returns>
        public static BaseAssujRetraiteATort EnrToEntite(BRIDATOEnrBase_assuj_retraite_a_tort enr)
        {
            if (enr == null) { return null; }

            BaseAssujRetraiteATort entite = new BaseAssujRetraiteATort();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Conversion d'enregistrements en entités
        /// </summary>
        /// <param name="enrs">enregistrements</param>
        /// <returns>entités</returns>
        public static BaseAssujRetraiteATort[] EnrsToEntites(IEnumerable<BRIDATOEnrBase_assuj_retraite_a_tort> enrs)
        {
            List<BaseAssujRetraiteATort> entites = new List<BaseAssujRetraiteATort>();

            foreach (BRIDATOEnrBase_assuj_retraite_a_tort enr in enrs)
            {
                BaseAssujRetraiteATort entite = (enr == null ? null : new BaseAssujRetraiteATort());
                if (enr != null) { CopieEnrToEntite(enr, ref entite); }

                entites.Add(entite);
            }

            return entites.ToArray();
        }

        /// <summary>
		/// Sauvegarde d'un(e) Base_assuj_retraite_a_tort
		/// </summary>
		/// <param name="entite">entité</param>
		/// <returns>entité sauvegardée</returns>
        public BaseAssujRetraiteATort SauvegardeEnregistrement(BaseAssujRetraiteATort entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }

            // Sauvegarde entité
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

		/// <summary>
		/// Sauvegarde d'une liste d'entités
		/// </summary>
		/// <param name="entites">entités</param>
		/// <returns>entités sauvegardées</returns>
        public BaseAssujRetraiteATort[] SauvegardeEnregistrements(IEnumerable<BaseAssujRetraiteATort> entites)
        {
            BRIDATOEnrBase_assuj_retraite_a_tort[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

		/// <summary>
		/// retourne Base_assuj_retraite_a_tort de BRIDATOTableBase_assuj_retraite_a_tort suivant la cle primaire
		/// </summary>
		/// <param name="clePrimaire">clé</param>
		/// <returns>l'enregistrement sélectionné</returns>
        public BaseAssujRetraiteATort SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

		/// <summary>
		/// retourne tableau BRIDATOEnrBase_assuj_retraite_a_tort par index idPart
		/// </summary>
		/// <param name="perAffilRetraiteATortId">id recherché</param>
		/// <returns>enregistrements</returns>
    public BRIDATOEnrBase_assuj_retraite_a_tort[] SelectEnrsParPerAffilRetraiteATortId(long perAffilRetraiteATortId) 
    { 
        base.SQLSelectEnregistrements("(" + typeof(BRIDATOEnrBase_assuj_retraite_a_tort).ChampPourRequete("idPart") + "=" + perAffilRetraiteATortId.ToString() + ")"  , "", ""); 
            return enregistrements; 
    } 

	/// <summary>
	/// retourne tableau BRIDATOEnrBase_assuj_retraite_a_tort par index PerAffilRetraiteATort_Id
	/// </summary>
	/// <param name="idsLies">liste d'ids</param>
	/// <returns>enregistrements</returns>
    public BRIDATOEnrBase_assuj_retraite_a_tort[] SelectEnrsParPerAffilRetraiteATortId(IEnumerable<long> idsLies)
    {
		if (idsLies == null || idsLies.Count() == 0) { return new BRIDATOEnrBase_assuj_retraite_a_tort[] { }; }
		string ids = "";
		foreach (long id in idsLies) { ids += "," + id.ToString(); }

        base.SQLSelectEnregistrements("(" + typeof(BRIDATOEnrBase_assuj_retraite_a_tort).ChampPourRequete("idPart") + " IN (" + ids.Substring(1) + "))", "", "");
        return enregistrements;
    }

	/// <summary>
	/// retourne tableau BaseAssujRetraiteATort par index Base_assuj_retraite_a_tort_perAffilRetraiteATortId
	/// </summary>
	/// <param name="idsLies">liste d'ids</param>
	/// <returns>entités</returns>
    public BaseAssujRetraiteATort[] SelectEntitesParPerAffilRetraiteATortId(IEnumerable<long> idsLies) 
    { 
        return EnrsToEntites(SelectEnrsParPerAffilRetraiteATortId(idsLies)); 
    } 

	/// <summary>
	/// retourne tableau BaseAssujRetraiteATort par index Base_assuj_retraite_a_tort_perAffilRetraiteATortId
	/// </summary>
	/// <param name="perAffilRetraiteATortId">id recherché</param>
	/// <returns>entités</returns>
    public BaseAssujRetraiteATort[] SelectEntitesParPerAffilRetraiteATortId(long perAffilRetraiteATortId) 
    { 
        return EnrsToEntites(SelectEnrsParPerAffilRetraiteATortId(perAffilRetraiteATortId)); 
    } 

		/// <summary>
		/// Supprime un enregistrement des entités actuelles
		/// </summary>
		/// <param name="enregistrement">enregistrement à supprimer</param>
        /// <returns>Résultat de l'opération</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrBase_assuj_retraite_a_tort enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

		/// <summary>
		/// Supprime un enregistrement sur sa clé primaire
		/// </summary>
		/// <param name="clePrimaire">clé posée en paramètre du filtre où on lit les variables de filtres</param>
        /// <returns>Résultat de l'opération</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is long))
            {
                SelectUnEnregistrement(clePrimaire);
            }

            return base.DeleteEnregistrement(clePrimaire);
        }

		/// <summary>
		/// Supprime des enregistrements suivant condition des entités actuelles
		/// </summary>
		/// <param name="condition">condition</param>
        /// <returns>Résultat de l'opération</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // ICI récupère enregistrement pour pouvoir si nécessaire rechercher les enregistrements associés (pour suppression en cascade par exemple)
            SQLSelectEnregistrements(condition, "", "");

            return base.DeleteEnregistrements(condition);
        }

		/// <summary>
		/// Suppression d'enregistrements
		/// </summary>
		/// <param name="enregistrements">liste d'enregistrements</param>
		/// <returns>réussite</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrBase_assuj_retraite_a_tort[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

		/// <summary>
		/// Supprime une entité des entités actuelles
		/// </summary>
		/// <param name="entite">BaseAssujRetraiteATort à supprimer</param>
        /// <returns>Résultat de l'opération</returns>
        public bool DeleteEnregistrement(BaseAssujRetraiteATort entite)
        {
            return (DeleteEnregistrement(entite.Id));
        }

		/// <summary>
		/// Supprime un enregistrement des entités actuelles par clé primaire
		/// </summary>
		/// <param name="id">identifiant</param>
        /// <returns>Résultat de l'opération</returns>
        public bool DeleteEnregistrement(long id)
        {
            return (DeleteEnregistrements("(" + typeof(BRIDATOEnrBase_assuj_retraite_a_tort).ChampPourRequete("idId") + "=" + id.ToString() + ")"));
        }

		/// <summary>
		///  Suppression par index PerAffilRetraiteATort_Id
		/// </summary>
		/// <param name="perAffilRetraiteATortId">Id à supprimer</param>
		/// <returns>résultat</returns>
        public bool DeleteParPerAffilRetraiteATortId(long perAffilRetraiteATortId)
        {
            return DeleteEnregistrements("(" + typeof(BRIDATOEnrBase_assuj_retraite_a_tort).ChampPourRequete("idPart") + "=" + perAffilRetraiteATortId.ToString() + ")");
        }

		/// <summary>
		///  Suppression par index PerAffilRetraiteATort_Id
		/// </summary>
		/// <param name="idsLies">Id à supprimer</param>
		/// <returns>résultat</returns>
        public bool DeleteParPerAffilRetraiteATortId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0) { return true; }

			string ids = "";
			foreach (long id in idsLies) { ids += "," + id.ToString(); }

            return DeleteEnregistrements("(" + typeof(BRIDATOEnrBase_assuj_retraite_a_tort).ChampPourRequete("idPart") + " IN (" + ids.Substring(1) + "))");
        }

		/// <summary>
		///  Détail d'une entite
		/// </summary>
		/// <param name="entite">entite BaseAssujRetraiteATort</param>
		/// <returns>détail</returns>
        public string GetDetailsEntite(BaseAssujRetraiteATort entite)
        {
            return "";
        }

        /// <summary>
        ///  Détail d'un enregistrement
        /// </summary>
        /// <param name="enr">BaseAssujRetraiteATort</param>
        /// <returns>détail</returns>
        public string GetDetailsEnr(BRIDATOEnrBase_assuj_retraite_a_tort enr)
        {
            return "";
        }
    }
}
