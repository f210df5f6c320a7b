using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Classe de gestion de la table physique DECLARATION_MODIF_SALARIE
	/// </summary>
	public class BRIDATOTableDeclaration_modif_salarie : BRIDATOTable<BRIDATOEnrDeclaration_modif_salarie>
	{
		#region Constructeurs
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="bddcnx">Connecteur à la base de données,si bddcnx est NULL, L'application est immédiatement arrêtée</param>
		public BRIDATOTableDeclaration_modif_salarie(BRIDATOBddCnx bddcnx) : base(bddcnx) {}
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="bddcnx">Connecteur à la base de données,si bddcnx est NULL, L'application est immédiatement arrêtée</param>
		/// <param name="barchive">valeur logique indiquant si la table est une table archive</param>
		public BRIDATOTableDeclaration_modif_salarie(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {}
		#endregion

		/// <summary>
		/// Retourne le type de l'enregistrement associé
		/// </summary>
		/// <returns>le type de l'enregistrement associé</returns>
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrDeclaration_modif_salarie);
		}

        //Recherches par champ comportant un index supplémentaire

        /// <summary>
        /// Selectionne les ENREGISTREMENTS de la table(en local) par DsnId.
        /// </summary>
        /// <param name="idLie">id recherché</param>
        /// <returns>tableau d'ENREGISTREMENTs de la base de données</returns>
        public BRIDATOEnrDeclaration_modif_salarie[] SelectEnrsParDsnId(long idLie)
        {
            // The id is a long formatted into the condition, so only digits and a minus sign can
            // reach the SQL text.
            SQLSelectEnregistrements(String.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idDsn"), idLie));
            // This returns the overridden property, so the selected rows come back sorted by idId.
            return enregistrements;
        }
        /// <summary>
        /// Selectionne les ENREGISTREMENTS de la table(en local) par DsnId.
        /// </summary>
        /// <param name="idsLies">ids des objets recherchés</param>
        /// <returns>tableau d'ENREGISTREMENTs de la base de données</returns>
        public BRIDATOEnrDeclaration_modif_salarie[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
        {
            // A null or empty list returns an empty array without querying, and the cached records
            // from any earlier select stay as they were.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrDeclaration_modif_salarie[] { };
            string ids = "";
            foreach (long idLie in idsLies)
            {
                ids += "," + idLie.ToString();
            }
            // Ids are joined with a leading comma that Substring(1) strips, so two ids 12 and 40
            // give "(col IN (12,40))". The empty check above guarantees at least one id, so
            // Substring(1) never runs on an empty string and the query never gets an empty IN
            // list.
            SQLSelectEnregistrements(String.Format("({0} IN ({1}))",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idDsn"), ids.Substring(1)));
            return enregistrements;
        }
        /// <summary>
        /// Selectionne les ENREGISTREMENTs de la table(en local) par DsnId.
        /// </summary>
        /// <param name="idLies">ids recherchés</param>
        /// <returns>tableau d'ENTITEs de la base de données</returns>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie[] SelectEntitesParDsnId(IEnumerable<long> idLies)
        {
            return EnrsToEntites(SelectEnrsParDsnId(idLies));
        }
        /// <summary>
        /// Selectionne les ENREGISTREMENTs de la table(en local) par DsnId.
        /// </summary>
        /// <param name="idLie">id recherché</param>
        /// <returns>tableau d'ENTITEs de la base de données</returns>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie[] SelectEntitesParDsnId(long idLie)
        {
            return EnrsToEntites(SelectEnrsParDsnId(idLie));
        }

        /// <summary>
        /// Supprime les ENREGISTREMENTs de la table correspondant aux ids en paramètres.
        /// </summary>
        /// <param name="idLie">id recherché </param>
        /// <returns>flag de confirmation de la suppression</returns>
        public bool DeleteParDsnId(long idLie)
        {
            return DeleteEnregistrements(String.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idDsn"), idLie));
        }
        /// <summary>
        /// Supprime les ENREGISTREMENTs de la table correspondant aux ids en paramètres.
        /// </summary>
        /// <param name="idsLies">ids des enregistrements recherchés</param>
        /// <returns>flag de confirmation de la suppression</returns>
        public bool DeleteParDsnId(IEnumerable<long> idsLies)
        {
            // A null or empty list deletes nothing and reports success, which keeps the IN clause
            // below from being built empty.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string ids = "";
            foreach (long idLie in idsLies)
            { ids += "," + idLie.ToString(); }
            // This goes through the overridden DeleteEnregistrements(string), which first loads
            // the matching rows before the base class deletes them.
            return DeleteEnregistrements(String.Format("({0} IN ({1}))",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idDsn"), ids.Substring(1)));
        }

        /// <summary>
        /// Retourne tous les enregistrements en local de la table triés par idId
        /// </summary>
        public new BRIDATOEnrDeclaration_modif_salarie[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }

        /// <summary>
        /// Sauvegarde les enregistrements en paramètres
        /// </summary>
        /// <param name="enrs">les enregistrements à sauvegarder</param>
        /// <returns>tableau des enregistrements sauvegardés</returns>
        public new virtual BRIDATOEnrDeclaration_modif_salarie[] SauvegardeEnregistrements(BRIDATOEnrDeclaration_modif_salarie[] enrs)
        {
            // The saved records are returned sorted by idId, whatever order they were passed in.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }
        /// <summary>
        /// Recupère tous les enregistrements sauvegardés dans la base.
        /// </summary>
        private BRIDATOEnrDeclaration_modif_salarie[] RecupererTous()
        {
            // recupAll loads the whole table into the local cache before the sorted records are
            // read.
            recupAll();
            return enregistrements;
        }
        /// <summary>
        /// Récupère tous les enregistrements de la table, et retourne les entités associées.
        /// </summary>
        /// <returns>Tableau d'entité correspondant aux enregistrements de la table</returns>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie[] RecupererToutesEntites()
        {            
            return EnrsToEntites(RecupererTous());
        }
        /// <summary>
        /// Retourne toutes les entités correspondant aux enregistrements en local de la table
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie[] Entites { get { return EnrsToEntites(enregistrements); } }

        private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.DeclarationModifSalarie entite, ref BRIDATOEnrDeclaration_modif_salarie enr)
        {
            // A negative Id marks a forced creation, so it is not copied and the record keeps the
            // id already set, either 0 for a new record or the id of the record found by index.
            if (entite.Id >= 0 )
                enr.idId = entite.Id;
            enr.sNir = entite.Nir;
            enr.sNomFam = entite.NomFam;
            enr.sPrenom = entite.Prenom;
            enr.dNaissance = entite.NaissanceDate;
            enr.dDateModif = entite.DateModif;
            enr.idSal = entite.SalarieId;
            enr.idDsn = entite.DsnId;
        }
        private static void CopieEnrToEntite(BRIDATOEnrDeclaration_modif_salarie enr, ref SoltaZa.Entites.Dossier.DeclarationModifSalarie entite)
        {
            // The cast to long does not change anything since idId is already Int64. Negative ids
            // never come back from the record side.
            entite.Id = enr.idId;
            entite.Nir = enr.sNir;
            entite.NomFam = enr.sNomFam;
            entite.Prenom = enr.sPrenom;
            entite.NaissanceDate = enr.dNaissance;
            entite.DateModif = enr.dDateModif;
            entite.SalarieId = enr.idSal;
            entite.DsnId = enr.idDsn;
        }

        /// <summary>
        /// Convertis une entité en enregistrement (si l'enregistrement n'existe pas dans la table, crée un nouvel enregistrement)
        /// </summary>
        /// <param name="entite">entité à convertir</param>
        /// <returns>enregistrement correspondant à l'entité</returns>
        public BRIDATOEnrDeclaration_modif_salarie EntiteToEnr(SoltaZa.Entites.Dossier.DeclarationModifSalarie entite)
        {
            if (entite == null)
                return null;
            BRIDATOEnrDeclaration_modif_salarie enr;
            //enregistrement non existant en base (création forcée)
            if (entite.Id < 0)
            {
                //vérification que l'enreg n'existe pas en cache
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr == null)
                {
                    enr = new BRIDATOEnrDeclaration_modif_salarie() { idId = 0 };
                }
            }
            //Nouvel enregistrement (id==0)
            else if (entite.Id == 0)
            {
                //vérifier l'absence de l'enregistrement en base (Un id=0 traité comme une création, ce qui implique qu'il ne doit  pas déjà exister  en base)
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null)
                    throw new Exception(String.Format("DeclarationModifSalarie déjà existant(e) {0}{1}Impossible de créer un(e) DeclarationModifSalarie avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                else
                    // création
                    enr = new BRIDATOEnrDeclaration_modif_salarie() { idId = 0 };
            }
            //Recherche d'un enreg existant
            else
            {
                // 1er passage : vérifier que l'enregistrement n'existe pas déjà avec une autre valeur d'Id
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null)
                {
                    // If the unique key (change date, employee, declaration) already belongs to
                    // another id, the update is refused so two rows never share that key.
                    if (enr.idId != entite.Id)
                        throw new Exception(String.Format("DeclarationModifSalarie déjà existant(e) {0}{1}Impossible de créer un(e) DeclarationModifSalarie avec ces valeurs", GetDetailsEnr(enr),Environment.NewLine));
                }
                // 2eme passage : récupération de l'enregistrement en base
                else
                {
                    // Récupération Id
                    enr = SelectUnEnregistrement(entite.Id);
                    //enregistrement inexistant 
                    if (enr==null)
                        throw new Exception(String.Format("DeclarationModifSalarie inexistant(e) {0}{1}Impossible de créer un(e) DeclarationModifSalarie avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;

        }

        /// <summary>
        /// Convertis un tableau d'entités en tableau d'enregistrements
        /// </summary>
        /// <param name="entites">entités à convertir</param>
        /// <returns>tableau d'enregistrements des entités</returns>
        public BRIDATOEnrDeclaration_modif_salarie[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.DeclarationModifSalarie> entites)
        {
            // récupérer la table en cache
            recupAll();
            List<BRIDATOEnrDeclaration_modif_salarie> enrs = new List<BRIDATOEnrDeclaration_modif_salarie>();
            foreach (SoltaZa.Entites.Dossier.DeclarationModifSalarie entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input.
                if (entite != null)
                {
                    BRIDATOEnrDeclaration_modif_salarie enr;
                    //enregistrement non existant en base (création forcée)
                    if (entite.Id < 0)
                    {
                        //vérification que l'enreg n'existe pas en cache
                        enr = SelectUnEnregistrementParIndex(entite,true);
                        if (enr == null)
                        {
                            enr = new BRIDATOEnrDeclaration_modif_salarie() { idId = 0 };
                        }
                    }
                    //Nouvel enregistrement (id==0)
                    else if (entite.Id == 0)
                    {
                        //vérifier l'absence de l'enregistrement en base 
                        enr = SelectUnEnregistrementParIndex(entite,true);
                        if (enr != null)
                            throw new Exception(String.Format("DeclarationModifSalarie déjà existant(e) {0}{1}Impossible de créer un(e) DeclarationModifSalarie avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                        else
                            //création
                            enr = new BRIDATOEnrDeclaration_modif_salarie() { idId = 0 };
                    }
                    //Recherche d'un enreg existant
                    else
                    {
                        // 1er passage : vérifier que l'enregistrement n'existe pas déjà avec une autre valeur d'Id
                        enr = SelectUnEnregistrementParIndex(entite,true);
                        if (enr != null)
                        {
                            if (enr.idId != entite.Id)
                                throw new Exception(String.Format("DeclarationModifSalarie déjà existant(e) {0}{1}Impossible de créer un(e) DeclarationModifSalarie avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                        }
                        // 2eme passage : récupération de l'enregistrement en cache
                        else
                        {
                            // Récupération Id
                            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                            //enregistrement inexistant 
                            if (enr == null)
                                throw new Exception(String.Format("DeclarationModifSalarie inexistant(e) {0}{1}Impossible de créer un(e) DeclarationModifSalarie avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
                        }
                    }
                    CopieEntiteToEnr(entite, ref enr);
                    enrs.Add(enr);
                }
            }
            return enrs.ToArray();
        }
        /// <summary>
        /// Convertis un enregistrement en entité
        /// </summary>
        /// <param name="enr">enregistrement à convertir</param>
        /// <returns>entité correspondant à l'enregistrement</returns>
        public static SoltaZa.Entites.Dossier.DeclarationModifSalarie EnrToEntite(BRIDATOEnrDeclaration_modif_salarie enr)
        {
            if (enr == null)
                return null;
            SoltaZa.Entites.Dossier.DeclarationModifSalarie entite = new SoltaZa.Entites.Dossier.DeclarationModifSalarie();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        /// <summary>
        /// Convertis un tableau d'enregistrements en tableau d'entités
        /// </summary>
        /// <param name="enrs">enregistrements à convertir</param>
        /// <returns>entités des enregistrements</returns>
        public static SoltaZa.Entites.Dossier.DeclarationModifSalarie[] EnrsToEntites(IEnumerable<BRIDATOEnrDeclaration_modif_salarie> enrs)
        {
            List<SoltaZa.Entites.Dossier.DeclarationModifSalarie> entites = new List<SoltaZa.Entites.Dossier.DeclarationModifSalarie>();
            foreach (BRIDATOEnrDeclaration_modif_salarie enr in enrs)
            {
                // A null record gives a null entity at the same position, so the output stays the
                // same length as the input.
                entites.Add(enr==null?null:EnrToEntite(enr));
            }
            return entites.ToArray();
        }
        /// <summary>
        /// Sauvegarde l'entité en paramètres
        /// </summary>
        /// <param name="entite">entité à sauvegarder</param>
        /// <returns>entité sauvegardée</returns>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie SauvegardeEnregistrement(SoltaZa.Entites.Dossier.DeclarationModifSalarie entite)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // A null entity is rejected here because EntiteToEnr would return null for it and the
            // save would have nothing to write.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        /// <summary>
        /// Sauvegarde les entités en paramètres
        /// </summary>
        /// <param name="entites">entités à sauvegarder</param>
        /// <returns>entités sauvegardées</returns>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.DeclarationModifSalarie> entites)
        {
            BRIDATOEnrDeclaration_modif_salarie[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Selectionne une entité en local ou en base selon s'il existe un enregistrement associé.
        /// </summary>
        /// <param name="clePrimaire">valeur de la cle primaire recherchée</param>
        /// <returns>entité crée à partir de l’enregistrement de la base</returns>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie SelectUneEntite(Object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Selectionne les ENREGISTREMENTS de la table en base par declaration salarie id.
        /// </summary>
        /// <param name="salarieId">salarie id recherché</param>
        /// <param name="dsnId">dsn id recherché</param>        
        /// <returns>tableau d'ENREGISTREMENTs de la base de données</returns>
        public BRIDATOEnrDeclaration_modif_salarie[] SelectEnrsParDeclarationSalarieId(long salarieId,long dsnId)
        {
            SQLSelectEnregistrements(String.Format("({0}={1}) AND ({2}={3})",
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idSal"), salarieId,
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idDsn"), dsnId
            ));
            return enregistrements;
        }

        /// <summary>
        /// Selectionne les entités en base par declaration salarie id.
        /// </summary>
        /// <param name="salarieId">salarie id recherché</param>
        /// <param name="dsnId">dsn id recherché</param>
        /// <returns>tableau d'ENTITEs de la base de données</returns>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie[] SelectEntitesParDeclarationSalarieId(long salarieId, long dsnId)
        {
            return EnrsToEntites(SelectEnrsParDeclarationSalarieId( salarieId, dsnId));
        }

        /// <summary>
        /// Selectionne un enregistrement associé aux paramètres
        /// </summary>
        /// <param name="dateModif">dateModif champ associé à l'enregistrement</param>
        /// <param name="salarieId">salarieId champ associé à l'enregistrement</param>
        /// <param name="dsnId">dsnId champ associé à l'enregistrement</param>
        /// <returns>un tableau d'enregistrement s'ils existent, une liste vide sinon</returns>

        public BRIDATOEnrDeclaration_modif_salarie SelectUnEnregistrement(string dateModif,long salarieId,long dsnId)
        {
            
            SQLSelectEnregistrements(String.Format("({0}=\"{1}\") AND ({2}={3}) AND ({4}={5})"
            , BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "dDateModif"), (dateModif ?? "").Replace("\"", "\"\"")
            , BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idSal"), salarieId
            , BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idDsn"), dsnId));
            // The date, employee and declaration together are expected to identify at most one
            // row. More than one match is an error, not a choice of the first.
            if (enregistrements.Count() > 1)
                throw new Exception("plusieurs DeclarationModifSalarie trouvé(e)s.");
            return enregistrements.FirstOrDefault();
        }
        /// <summary>
        /// Selectionne une entité associé aux paramètres
        /// </summary>
        /// <param name="dateModif">dateModif champ associé à l'entité</param>
        /// <param name="salarieId">salarieId champ associé à l'entité</param>
        /// <param name="dsnId">dsnId champ associé à l'entité</param>
        /// <returns>une entité correspondante ou NULL sinon</returns>

        public new SoltaZa.Entites.Dossier.DeclarationModifSalarie SelectUneEntite(string dateModif, long salarieId, long dsnId)
        {
            return EnrToEntite(SelectUnEnregistrement(dateModif,salarieId,dsnId));
        }

        /// <summary>
        /// Récupère un enregistrement en cache ou en base en fonction de l'entité passée en paramètres
        /// </summary>
        /// <param name="entite">l'entité donnant les critères de recherche</param>
        /// <returns>l'enregistrement trouvé ou NULL sinon</returns>
        private BRIDATOEnrDeclaration_modif_salarie SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.DeclarationModifSalarie entite,bool enCache=false)
        {
            if (!enCache)
                return SelectUnEnregistrement(entite.DateModif, entite.SalarieId, entite.DsnId);
            // The record setter turns null into "", so a null date is compared as "" here, as the
            // database path above searches for "".
            return enregistrements.FirstOrDefault(enr => (entite.DateModif ?? "") == enr.dDateModif  && entite.SalarieId == enr.idSal && entite.DsnId == enr.idDsn);
        }

        /// <summary>
        /// Supprime un enregistrement de la table
        /// </summary>
        /// <param name="enregistrement">enregistrement à supprimer</param>
        /// <returns>flag de confirmation de la suppression</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrDeclaration_modif_salarie enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Supprime un enregistrement de la table correspondant aux paramètres
        /// </summary>
        /// <param name="clePrimaire">Cle primaire de l'enregistrement à supprimer</param>
        /// <returns>flag de confirmation de la suppression</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Non-long keys are selected first, loading the record before the base class deletes
            // it.
            if (!(clePrimaire is long))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>
        /// Supprime les ENREGISTREMENTs de la table correspondant à la condition en paramètres
        /// </summary>
        /// <param name="condition">condition de sélection</param>
        /// <returns>flag de confirmation de la suppression</returns>
        public override bool DeleteEnregistrements(String condition)
        {
            // The matching rows are loaded into the local records before the delete, using the
            // same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>
        /// Supprime les enregistrements de la table correspondant aux enregistrements en paramètres
        /// </summary>
        /// <param name="enregistrements">enregistrements à supprimer</param>
        /// <returns>flag de confirmation de la suppression</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrDeclaration_modif_salarie[] enregistrements)
        {
            // A null or empty array deletes nothing and reports success.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'enregistrement correspondant de la table
        /// </summary>
        /// <param name="entite">entité à supprimer</param>
        /// <returns>flag de confirmation de la suppression</returns>
        public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.DeclarationModifSalarie entite)
        {
            // A negative or zero entity Id just builds a condition that matches no row.
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>
        /// Supprime  l'enregistrement correspondant de la table
        /// </summary>
        /// <param name="id">Id de l'enregistrement à supprimer</param>
        /// <returns>flag de confirmation de la suppression</returns>
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements(String.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idId"), id));
        }

        /// <summary>
        /// Supprime les enregistrements de la table
        /// </summary>
        /// <param name="salarieId">salarie id recherché</param>
        /// <param name="dsnId">dsn id recherché</param>    
        /// <returns>flag de confirmation de la suppression</returns>
        public bool DeleteParDeclarationSalarieId(long salarieId, long dsnId)
        {
            return DeleteEnregistrements(String.Format("({0}={1}) AND ({2}={3})", 
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idSal"), salarieId, 
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDeclaration_modif_salarie), "idDsn"), dsnId));
        }

        /// <summary>
        /// Retourne une chaine indiquant les détails de l'entité
        /// </summary>
        /// <param name="entite">entite</param>
        /// <returns>chaine de l'entite</returns>
        public string GetDetailsEntite(SoltaZa.Entites.Dossier.DeclarationModifSalarie entite)
        {
            // The date string is read as YYYYMMDD and shown as dd/MM/yyyy, so "20240315" gives
            // "15/03/2024".
            return Environment.NewLine + "- Date " + BRIDATODate.DateChaineVersDateTime(entite.DateModif, BRIDATODate.Format.YYYYMMDD).ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Retourne une chaine indiquant les détails de l'enregistrement
        /// </summary>
        /// <param name="enr">enregistrement</param>
        /// <returns>chaine de l'enregistrement</returns>

        public  string GetDetailsEnr(BRIDATOEnrDeclaration_modif_salarie enr)
        {
            return Environment.NewLine + "- Date " + BRIDATODate.DateChaineVersDateTime(enr.dDateModif, BRIDATODate.Format.YYYYMMDD).ToString("dd/MM/yyyy");
        }
    }
}
