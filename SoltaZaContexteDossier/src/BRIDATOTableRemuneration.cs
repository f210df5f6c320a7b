using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Table de la base de données de SoltaZa.Contexte.Dossier
    /// </summary>
    public class BRIDATOTableRemuneration : BRIDATOTable<BRIDATOEnrRemuneration>
    {
        /// <summary>
        /// Objet de connexion qui sera utilisé dans le contexte de la table
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        public BRIDATOTableRemuneration(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        /// <summary>
        /// Objet de connexion qui sera utilisé dans le contexte de la table
        /// donne accés aux informations sur la base de données
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        /// <param name="barchive">Permet de savoir s'il on se trouve sur la table Archive</param>
        public BRIDATOTableRemuneration(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        BRIDATOTableActivite tableDsnActiviteLiee;

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrRemuneration);
        }

        #region Pour les tables liées

        private BRIDATOTableActivite TableDsnActiviteLiee
        {
            get
            {
                // The linked table is rebuilt when the connection has changed, so deletions of
                // activity rows always run on the same connection as this table.
                if (tableDsnActiviteLiee == null || tableDsnActiviteLiee.getCnx() != cnx)
                    tableDsnActiviteLiee = new BRIDATOTableActivite(cnx);
                return tableDsnActiviteLiee;
            }
        }

        #endregion

        #region SELECT

        /// <summary>
        /// Liste des enregistrements en mémoire, triés dans l'ordre des Ids
        /// </summary>
        public BRIDATOEnrRemuneration[] enregistrements
        {
            get
            {
                // Records are re-sorted by Id on every read; callers get a new array each time,
                // and the base order is never relied upon.
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// Duplique un tableau d'enregistrements
        /// </summary>
        public virtual BRIDATOEnrRemuneration[] SauvegardeEnregistrements(BRIDATOEnrRemuneration[] enrs)
        {
            // The base result is re-sorted by Id so saved records come back in Id order whatever
            // order was passed in.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Récupère tous les enregistrements et renvoi les enregistrements récupérés
        /// </summary>
        private BRIDATOEnrRemuneration[] RecupererTous()
        {
            // recupAll reloads everything into memory before the sorted array is read.
            recupAll();
            return enregistrements;
        }

        /// <summary>
        /// Récupère tous les enregistrements et renvoi les entités correspondantes
        /// </summary>
        public SoltaZa.Entites.Dossier.Remuneration[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Retourne les entités des enregistrements en mémoire, triés dans l'ordre des Ids
        /// </summary>
        public SoltaZa.Entites.Dossier.Remuneration[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        #endregion

        #region Converter

        /// <summary>
        /// Copies the entity into an existing or new record. The target is found by EntiteToEnr
        /// beforehand; this method only fills fields.
        /// </summary>
        private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.Remuneration entite, ref BRIDATOEnrRemuneration enr, bool copiePropSaisie)
        {
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.rHSuppCalc = entite.HSuppCalc;
            // When copiePropSaisie is set, a manual value equal to its computed counterpart is
            // stored as null, so only real overrides persist; when it is not set, the value
            // already on the record is kept untouched. The same rule applies to every Saisi/Calc
            // pair below.
            enr.rHSuppSaisi = copiePropSaisie ? entite.HSuppSaisiEnr == entite.HSuppCalc  ? null : entite.HSuppSaisiEnr: enr.rHSuppSaisi;
            enr.rMontantCalc = entite.MontantCalc;
            enr.rMontantSaisi = copiePropSaisie ? entite.MontantSaisiEnr == entite.MontantCalc ? null : entite.MontantSaisiEnr: enr.rMontantSaisi;
            enr.bExclure = entite.Exclure;
            enr.rFpTxRemPosStatutCalc = entite.FpTxRemPosStatutCalc;
            enr.rFpTxRemPosStatutSaisi = copiePropSaisie ? entite.FpTxRemPosStatutSaisiEnr == entite.FpTxRemPosStatutCalc ? null : entite.FpTxRemPosStatutSaisiEnr: enr.rFpTxRemPosStatutSaisi;
            enr.rTxCondCentNuclCalc = entite.TxCondCentNuclCalc;
            enr.rTxCondCentNuclSaisi = copiePropSaisie ? entite.TxCondCentNuclSaisiEnr == entite.TxCondCentNuclCalc ? null : entite.TxCondCentNuclSaisiEnr: enr.rTxCondCentNuclSaisi;
            enr.rTxMajResidCalc = entite.TxMajResidCalc;
            enr.rTxMajResidSaisi = copiePropSaisie ? entite.TxMajResidSaisiEnr == entite.TxMajResidCalc ? null : entite.TxMajResidSaisiEnr: enr.rTxMajResidSaisi;
            enr.rTxRemCotCalc = entite.TxRemCotCalc;
            enr.rTxRemCotSaisi = copiePropSaisie ? entite.TxRemCotSaisiEnr == entite.TxRemCotCalc ? null : entite.TxRemCotSaisiEnr: enr.rTxRemCotSaisi;
            enr.rTxExApp = entite.TxExApp;
            enr.sType = entite.TypeRem;
            enr.dDateDeb = entite.DateDeb;
            enr.dDateFin = entite.DateFin;
            enr.idVer = entite.VersementId;
            enr.idLs = entite.LigneServiceId;
        }

        /// <summary>
        /// Copies every stored field back unchanged, including null manual values, so an entity
        /// read back shows null where the manual value matched the computed one when saved.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrRemuneration enr, ref SoltaZa.Entites.Dossier.Remuneration entite)
        {
            entite.Id = enr.idId;
            entite.HSuppCalc = enr.rHSuppCalc;
            entite.HSuppSaisiEnr = enr.rHSuppSaisi;
            entite.MontantCalc = enr.rMontantCalc;
            entite.MontantSaisiEnr = enr.rMontantSaisi;
            entite.Exclure = enr.bExclure;
            entite.FpTxRemPosStatutCalc = enr.rFpTxRemPosStatutCalc;
            entite.FpTxRemPosStatutSaisiEnr = enr.rFpTxRemPosStatutSaisi;
            entite.TxCondCentNuclCalc = enr.rTxCondCentNuclCalc;
            entite.TxCondCentNuclSaisiEnr = enr.rTxCondCentNuclSaisi;
            entite.TxMajResidCalc = enr.rTxMajResidCalc;
            entite.TxMajResidSaisiEnr = enr.rTxMajResidSaisi;
            entite.TxRemCotCalc = enr.rTxRemCotCalc;
            entite.TxRemCotSaisiEnr = enr.rTxRemCotSaisi;
            entite.TxExApp = enr.rTxExApp;
            entite.TypeRem = enr.sType;
            entite.DateDeb = enr.dDateDeb;
            entite.DateFin = enr.dDateFin;
            entite.VersementId = enr.idVer;
            entite.LigneServiceId = enr.idLs;
        }

        /// <summary>
        /// Convertie un objet SoltaZa.Entites.Dossier.Remuneration en BRIDATOEnrRemuneration
        /// </summary>
        ///
        /// <param name="entite">SoltaZa.Entites.Dossier.Remuneration à convertir</param>
        ///
        /// <returns>SoltaZa.Entites.Dossier.Remuneration converti</returns>
        ///
        /// <remarks>Les clés primaires étrangères non nullables indiquées par les colonnes : VersementId, LigneServiceId sont obligatoirement à indiquer dans l'entité</remarks>
        public BRIDATOEnrRemuneration EntiteToEnr(SoltaZa.Entites.Dossier.Remuneration entite, bool copiePropSaisie)
        {
            if (entite == null)
                return null;
            BRIDATOEnrRemuneration enr;
            // A negative Id means "find by the Type/DateDeb/DateFin/VersementId/LigneServiceId
            // index, or create": an existing match is updated, otherwise a new record with Id 0 is
            // made.
            if (entite.Id < 0)
            {
                // Goes to the database with a query on the index columns, which also replaces the
                // records held in memory by the table.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                    enr = new BRIDATOEnrRemuneration() { idId = 0 };
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception("Remuneration déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Remuneration avec ces valeurs");
                enr = new BRIDATOEnrRemuneration() { idId = 0 };
            }
            else    // recherche d'abord l'enregistrement par l'index
            {
                // A positive Id is checked against the index first: if the index points to a
                // different record, saving would create a duplicate key, so it throws.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception("Remuneration déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Remuneration avec ces valeurs");
                }
                else
                {
                    // No index match, so the Id itself must exist; otherwise the entity refers to
                    // a record that is not there and it throws.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                        throw new Exception("Remuneration inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) Remuneration avec ces valeurs");
                }
            }
            CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
            return enr;
        }

        /// <summary>
        /// Convertie un tableau de SoltaZa.Entites.Dossier.Remuneration en un tableau de BRIDATOEnrRemuneration
        /// </summary>
        ///
        /// <param name="entites">Liste de SoltaZa.Entites.Dossier.Remuneration à convertir</param>
        ///
        /// <returns>Enregistrements convertis</returns>
        ///
        /// <remarks>Les clés primaires étrangères non nullables indiquées par les colonnes : VersementId, LigneServiceId sont obligatoirement à indiquer dans l'entité</remarks>
        public BRIDATOEnrRemuneration[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.Remuneration> entites, bool copiePropSaisie)
        {
            List<BRIDATOEnrRemuneration> enrs = new List<BRIDATOEnrRemuneration>();
            // All records are loaded once up front so that each entity below is matched in memory
            // instead of one query per entity.
            recupAll();
            foreach (SoltaZa.Entites.Dossier.Remuneration entite in entites)
            {
                // Null entities are skipped, so the returned array can be shorter than the input
                // and positions do not line up.
                if (entite == null)
                    continue;
                BRIDATOEnrRemuneration enr;
                if (entite.Id < 0)
                {
                    // Matching is done against the in-memory records loaded by recupAll above; a
                    // record created earlier in this same loop is not yet among them, so two
                    // entities with equal index values in one call both get a new record.
                    enr = SelectUnEnregistrementParIndex(entite, true);         // en selection on recupère tout (enregistrements enCache)
                    if (enr == null)
                        enr = new BRIDATOEnrRemuneration() { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                        throw new Exception("Remuneration déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Remuneration avec ces valeurs");
                    enr = new BRIDATOEnrRemuneration() { idId = 0 };
                }
                else    // recherche d'abord l'enregistrement en cache par l'index
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);         // en selection on recupère tout (enregistrements enCache)
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                            throw new Exception("Remuneration déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Remuneration avec ces valeurs");
                    }
                    else
                    {
                        // The key is looked up in the in-memory records, which stay as they are for
                        // the later entities in the loop.
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null)
                            throw new Exception("Remuneration inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) Remuneration avec ces valeurs");
                    }
                }
                CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
                enrs.Add(enr);
            }
            return enrs.ToArray();
        }

        /// <summary>
        /// Convertie un objet BRIDATOEnrRemuneration en SoltaZa.Entites.Dossier.Remuneration
        /// </summary>
        ///
        /// <param name="enr">BRIDATOEnrRemuneration à convertir</param>
        ///
        /// <returns>SoltaZa.Entites.Dossier.Remuneration convertie</returns>
        public static SoltaZa.Entites.Dossier.Remuneration EnrToEntite(BRIDATOEnrRemuneration enr)
        {
            if (enr == null)
                return null;
            SoltaZa.Entites.Dossier.Remuneration entite = new SoltaZa.Entites.Dossier.Remuneration();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Convertie un tableau de BRIDATOEnrRemuneration en un tableau d'SoltaZa.Entites.Dossier.Remuneration
        /// </summary>
        ///
        /// <param name="enrs">Liste des enregistrements à convertir</param>
        ///
        /// <returns>Entités converties</returns>
        public static SoltaZa.Entites.Dossier.Remuneration[] EnrsToEntites(IEnumerable<BRIDATOEnrRemuneration> enrs)
        {
            List<SoltaZa.Entites.Dossier.Remuneration> entites = new List<SoltaZa.Entites.Dossier.Remuneration>();
            // Null records are kept as null entries so the output stays the same length and order
            // as the input.
            foreach (BRIDATOEnrRemuneration enr in enrs)
            {
                SoltaZa.Entites.Dossier.Remuneration entite;
                if (enr == null)
                {
                    entite = null;
                }
                else
                {
                    entite = new SoltaZa.Entites.Dossier.Remuneration();
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        #endregion

        #region Duplication et Sauvegarde

        /// <summary>
        /// Duplique un objet SoltaZa.Entites.Dossier.Remuneration vers un objet BRIDATOEnrRemuneration
        /// </summary>
        ///
        /// <remarks>
        /// Si l'entité a un Id négatif alors on recherche l'enregistrement qui possède le même index (index composés sinon index classiques)
        /// Si l'entité aun Id strictement positif, on recherche s'il existe un index (index composés sinon index classiques) correspondant à cet Id
        /// Et on s'assure de l'existence de l'Id
        /// </remarks>
        ///
        /// <param name="entite">SoltaZa.Entites.Dossier.Remuneration à dupliquer</param>
        ///
        /// <returns>SoltaZa.Entites.Dossier.Remuneration sauvegardé</returns>
        ///
        /// <remarks>Les clés primaires étrangères non nullables indiquées par les colonnes : VersementId, LigneServiceId sont obligatoirement à indiquer dans l'entité</remarks>
        public SoltaZa.Entites.Dossier.Remuneration SauvegardeEnregistrement(SoltaZa.Entites.Dossier.Remuneration entite, bool copiePropSaisie)
        {
            // Unlike EntiteToEnr, which returns null for a null entity, saving one is refused
            // outright.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));

        }

        /// <summary>
        /// Duplique un tableau d'objet SoltaZa.Entites.Dossier.Remuneration en un tableau d'BRIDATOEnrRemuneration
        /// </summary>
        ///
        /// <remarks>
        /// Si l'entité a un Id négatif alors on recherche l'enregistrement qui possède le même index (index composés sinon index classiques)
        /// Si l'entité aun Id strictement positif, on recherche s'il existe un index (index composés sinon index classiques) correspondant à cet Id
        /// Et on s'assure de l'existence de l'Id
        /// </remarks>
        ///
        /// <param name="entites">Entités à dupliquer</param>
        ///
        /// <returns>Tableau d'SoltaZa.Entites.Dossier.Remuneration sauvegardés</returns>
        ///
        /// <remarks>Les clés primaires étrangères non nullables indiquées par les colonnes : VersementId, LigneServiceId sont obligatoirement à indiquer dans chaque enregistrement</remarks>
        public SoltaZa.Entites.Dossier.Remuneration[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.Remuneration> entites, bool copiePropSaisie)
        {
            // Conversion runs fully before any save, so an index conflict on any entity throws
            // before anything is written.
            BRIDATOEnrRemuneration[] enrs = EntiteToEnr(entites, copiePropSaisie);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        #endregion

        #region SELECT

        /// <summary>
        /// Recherche une entité pour la clé primaire indiquée
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        ///
        /// <returns>Entité trouvée; sinon null</returns>
        public SoltaZa.Entites.Dossier.Remuneration SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Selection d'enregistrements par VersementId
        /// </summary>
        /// 
        /// <param name="versementId">Valeur de la colonne VersementId</param>
        /// <returns>Les enregistrements correspondants</returns>
        public BRIDATOEnrRemuneration[] SelectEnrsParVersementId(long versementId)
        {
            // The condition is built by formatting; a long always renders as plain digits, so no
            // quoting is needed here.
            base.SQLSelectEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idVer"), versementId), "", "");
            return enregistrements;
        }

        /// <summary>
        /// Selection d'enregistrements par VersementId
        /// </summary>
        /// 
        /// <param name="idsLies">Valeurs des colonnes VersementId</param>
        /// <returns>Les enregistrements correspondants</returns>
        public BRIDATOEnrRemuneration[] SelectEnrsParVersementId(IEnumerable<long> idsLies)
        {
            // An empty list returns at once because "IN ()" would be invalid; the in-memory
            // records are left as they were.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrRemuneration[] { };
            string values = "";
            // Builds ",1,2,3" then drops the leading comma with Substring(1); for ids 4 and 9 the
            // condition becomes "(col IN (4,9))".
            foreach (long val in idsLies)
                values += "," + val.ToString();
            base.SQLSelectEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idVer"), values.Substring(1)), "", "");
            return enregistrements;
        }

        /// <summary>
        /// Selection d'entites par VersementId
        /// </summary>
        /// 
        /// <param name="idsLies">Valeurs des colonnes VersementId</param>
        /// <returns>Les entites correspondantes</returns>
        public SoltaZa.Entites.Dossier.Remuneration[] SelectEntitesParVersementId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParVersementId(idsLies));
        }

        /// <summary>
        /// Selection d'entites par VersementId
        /// </summary>
        /// 
        /// <param name="versementId">Valeur de la colonne VersementId</param>
        /// <returns>Les entites correspondantes</returns>
        public SoltaZa.Entites.Dossier.Remuneration[] SelectEntitesParVersementId(long versementId)
        {
            return EnrsToEntites(SelectEnrsParVersementId(versementId));
        }

        /// <summary>
        /// Selection d'enregistrements par LigneServiceId
        /// </summary>
        /// 
        /// <param name="ligneServiceId">Valeur de la colonne LigneServiceId</param>
        /// <returns>Les enregistrements correspondants</returns>
        public BRIDATOEnrRemuneration[] SelectEnrsParLigneServiceId(long ligneServiceId)
        {
            base.SQLSelectEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idLs"), ligneServiceId), "", "");
            return enregistrements;
        }

        /// <summary>
        /// Selection d'enregistrements par LigneServiceId
        /// </summary>
        /// 
        /// <param name="idsLies">Valeurs des colonnes LigneServiceId</param>
        /// <returns>Les enregistrements correspondants</returns>
        public BRIDATOEnrRemuneration[] SelectEnrsParLigneServiceId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrRemuneration[] { };
            string values = "";
            foreach (long val in idsLies)
                values += "," + val.ToString();
            base.SQLSelectEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idLs"), values.Substring(1)), "", "");
            return enregistrements;
        }

        /// <summary>
        /// Selection d'entites par LigneServiceId
        /// </summary>
        /// 
        /// <param name="idsLies">Valeurs des colonnes LigneServiceId</param>
        /// <returns>Les entites correspondantes</returns>
        public SoltaZa.Entites.Dossier.Remuneration[] SelectEntitesParLigneServiceId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParLigneServiceId(idsLies));
        }

        /// <summary>
        /// Selection d'entites par LigneServiceId
        /// </summary>
        /// 
        /// <param name="ligneServiceId">Valeur de la colonne LigneServiceId</param>
        /// <returns>Les entites correspondantes</returns>
        public SoltaZa.Entites.Dossier.Remuneration[] SelectEntitesParLigneServiceId(long ligneServiceId)
        {
            return EnrsToEntites(SelectEnrsParLigneServiceId(ligneServiceId));
        }

        /// <summary>
        /// Doubles each double quote so a value placed between double quotes in the condition stays
        /// one literal; for a"b it gives a""b. A null value stays null.
        /// </summary>
        private static string EchapperChaine(string valeur)
        {
            return valeur?.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Recherche un enregistrement pour les clés secondaires indiquées
        /// </summary>
        ///
        /// <param name="typeRem">Valeur de la colonne Type</param>
        /// <param name="dateDeb">Valeur de la colonne DateDeb</param>
        /// <param name="dateFin">Valeur de la colonne DateFin</param>
        /// <param name="versementId">Valeur de la colonne VersementId</param>
        /// <param name="ligneServiceId">Valeur de la colonne LigneServiceId</param>
        ///
        /// <returns>Enregistrement trouvé; sinon null</returns>
        ///
        /// <remarks>
        /// Si plusieurs Remuneration existent avec les mêmes valeurs dans les colonnes Type, DateDeb, DateFin, VersementId, LigneServiceId,
        /// une exception est déclenchée
        /// </remarks>
        public BRIDATOEnrRemuneration SelectUnEnregistrement(string typeRem, string dateDeb, string dateFin, long versementId, long ligneServiceId)
        {
            // Dates are compared as strings, so they must be in the same stored text format as the
            // columns.
            base.SQLSelectEnregistrements(String.Format("({0}=\"{1}\") AND ({2}=\"{3}\") AND ({4}=\"{5}\") AND ({6}={7}) AND ({8}={9})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "sType"), EchapperChaine(typeRem), BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "dDateDeb"), EchapperChaine(dateDeb), BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "dDateFin"), EchapperChaine(dateFin), BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idVer"), versementId, BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idLs"), ligneServiceId), "", "");
            // The index columns are expected to identify at most one record; more than one is
            // treated as an error rather than picking one.
            if (enregistrements.Count() > 1)
                throw new Exception("plusieurs Remuneration trouvé(e)s.");
            return enregistrements.FirstOrDefault();
        }

        /// <summary>
        /// Recherche une entité pour les clés secondaires indiquées
        /// </summary>
        ///
        /// <param name="typeRem">Valeur de la colonne Type</param>
        /// <param name="dateDeb">Valeur de la colonne DateDeb</param>
        /// <param name="dateFin">Valeur de la colonne DateFin</param>
        /// <param name="versementId">Valeur de la colonne VersementId</param>
        /// <param name="ligneServiceId">Valeur de la colonne LigneServiceId</param>
        ///
        /// <returns>Entité trouvée; sinon null</returns>
        ///
        /// <remarks>
        /// Si plusieurs Remuneration existent avec les mêmes valeurs dans les colonnes Type, DateDeb, DateFin, VersementId, LigneServiceId,
        /// une exception est déclenchée
        /// </remarks>
        public SoltaZa.Entites.Dossier.Remuneration SelectUneEntite(string typeRem, string dateDeb, string dateFin, long versementId, long ligneServiceId)
        {
            return EnrToEntite(SelectUnEnregistrement(typeRem, dateDeb, dateFin, versementId, ligneServiceId));
        }

        private BRIDATOEnrRemuneration SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.Remuneration entite, bool enCache)
        {
            if (!enCache)
                return SelectUnEnregistrement(entite.TypeRem, entite.DateDeb, entite.DateFin, entite.VersementId, entite.LigneServiceId);
            // In-memory lookup compares the date strings and ids exactly and returns the first
            // match; it assumes the records were loaded beforehand.
            return enregistrements.FirstOrDefault(enr => (entite.TypeRem ?? "") == enr.sType && (entite.DateDeb ?? "") == enr.dDateDeb && (entite.DateFin ?? "") == enr.dDateFin && entite.VersementId == enr.idVer && entite.LigneServiceId == enr.idLs);
        }

        #endregion
        #region DELETE

        /// <summary>
        /// Activity rows tied to the pay item are removed first so none are left pointing at a
        /// deleted pay item.
        /// </summary>
        private void SupprimerEnregistrementsLies(long id)
        {
            TableDsnActiviteLiee.DeleteParRemunerationId(id);

        }

        private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
        {
            TableDsnActiviteLiee.DeleteParRemunerationId(ids);
        }

        /// <summary>
        /// Supprime un enregistrement
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer</param>
        /// <returns>Indicateur de succès</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrRemuneration enregistrement)
        {
            SupprimerEnregistrementsLies(enregistrement.idId);
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime un enregistrement avec la clé primaire indiquée
        /// </summary>
        ///
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        ///
        /// <returns>Indicateur de succès</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A long key is used directly; any other key type is resolved to its record first so
            // the Id of the linked rows is known.
            if (clePrimaire is long)
                SupprimerEnregistrementsLies((long)clePrimaire);
            else
            {
                BRIDATOEnrRemuneration enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                    SupprimerEnregistrementsLies(enr.idId);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        
        /// <summary>
        /// Supprime les enregistrements qui satisfont la condition indiquée
        /// </summary>
        ///
        /// <param name="condition">Condition de sélection des enregistrements à supprimer</param>
        ///
        /// <returns>Indicateur de succès</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // The records matching the condition are loaded first to learn their Ids, because the
            // linked rows must be removed before the condition deletes the pay items themselves.
            // Zero matches skip the linked deletion.
            if (SQLSelectEnregistrements(condition, "", "") > 0)
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            return base.DeleteEnregistrements(condition);
        }
        
        /// <summary>
        /// Supprime le tableau des enregistrements indiqués
        /// </summary>
        /// <param name="enregistrements">Tableau des enregistrements à supprimer</param>
        /// <returns>Indicateur de succès</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrRemuneration[] enregistrements)
        {
            // An empty or null array counts as success with nothing deleted.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            // Linked rows go first, in a single call for all Ids.
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'enregistrement avec l'Id indiqué
        /// </summary>
        ///
        /// <param name="entite">Entité à supprimer</param>
        ///
        /// <returns>Indicateur de succès</returns>
        public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.Remuneration entite)
        {
            // Deletes by Id only; the index values of the entity are not used, and an Id of 0 or
            // below matches no stored record in the usual case.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime l'enregistrement avec l'Id indiqué
        /// </summary>
        ///
        /// <param name="id">Id de l'enregistrement à supprimer</param>
        ///
        /// <returns>Indicateur de succès</returns>
        public bool DeleteEnregistrement(long id)
        {
            // Goes through the condition-based delete, so the linked activity rows are removed
            // too.
            return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idId"), id));
        }

        /// <summary>
        /// Supprime les enregistrements avec le VersementId indiqué
        /// </summary>
        /// <param name="versementId">Valeur de la colonne VersementId des enregistrements à supprimer</param>
        /// <returns>Indicateur de succès</returns>
        public bool DeleteParVersementId(long versementId)
        {
            return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idVer"), versementId));
        }

        /// <summary>
        /// Supprime les enregistrements avec le VersementId indiqué
        /// </summary>
        /// <param name="idsLies">Valeurs des colonnes VersementId des enregistrements à supprimer</param>
        /// <returns>Indicateur de succès</returns>
        public bool DeleteParVersementId(IEnumerable<long> idsLies)
        {
            // An empty list returns success without querying, avoiding an invalid "IN ()"
            // condition.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string values = "";
            foreach (long val in idsLies)
                values += "," + val.ToString();
            return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idVer"), values.Substring(1)));
        }

        /// <summary>
        /// Supprime les enregistrements avec le LigneServiceId indiqué
        /// </summary>
        /// <param name="ligneServiceId">Valeur de la colonne LigneServiceId des enregistrements à supprimer</param>
        /// <returns>Indicateur de succès</returns>
        public bool DeleteParLigneServiceId(long ligneServiceId)
        {
            return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idLs"), ligneServiceId));
        }

        /// <summary>
        /// Supprime les enregistrements avec le LigneServiceId indiqué
        /// </summary>
        /// <param name="idsLies">Valeurs des colonnes LigneServiceId des enregistrements à supprimer</param>
        /// <returns>Indicateur de succès</returns>
        public bool DeleteParLigneServiceId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string values = "";
            foreach (long val in idsLies)
                values += "," + val.ToString();
            return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRemuneration), "idLs"), values.Substring(1)));
        }

        #endregion
        #region Details

        /// <summary>
        /// Texte avec les valeurs contenues dans la clé primaire de l'entité indiquée
        /// </summary>
        /// 
        /// <param name="entite">Entité de laquelle on veut les valeurs de la clé primaire</param>
        /// <returns>Texte descriptif</returns>
        public string GetDetailsEntite(SoltaZa.Entites.Dossier.Remuneration entite)
        {
            // Lists only the type and the two dates, not the payment or service line ids, so two
            // messages can look the same for different records.
            return Environment.NewLine
                    + "- Type : " + entite.TypeRem + Environment.NewLine
                    + "- Date de début " + BRIDATODate.DateChaineVersDateTime(entite.DateDeb).ToString("dd/MM/yyyy") + Environment.NewLine
                    + "- Date de fin " + BRIDATODate.DateChaineVersDateTime(entite.DateFin).ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Texte avec les valeurs contenues dans la clé primaire de l'enregistrement indiqué
        /// </summary>
        /// 
        /// <param name="enr">Enregistrement de laquelle on veut les valeurs de la clé primaire</param>
        /// <returns>Texte descriptif</returns>
        public string GetDetailsEnr(BRIDATOEnrRemuneration enr)
        {
            return Environment.NewLine
                + "- Type : " + enr.sType + Environment.NewLine
                + "- Date de début " + BRIDATODate.DateChaineVersDateTime(enr.dDateDeb).ToString("dd/MM/yyyy") + Environment.NewLine
                + "- Date de fin " + BRIDATODate.DateChaineVersDateTime(enr.dDateFin).ToString("dd/MM/yyyy");
        }
        #endregion
    }
}
