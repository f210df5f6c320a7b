using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    #region Table: PARAMETRAGE_OPS
    /// <summary>
    /// Record for the PARAMETRAGE_OPS table. Setters follow the same rule: history is written only
    /// on a real change, and strings are normalised to "" and then truncated.
    /// </summary>
    [BRIDATOAttributTableBdd("PARAMETRAGE_OPS", false, false)]
    public class BRIDATOEnrParametrage_ops : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public BRIDATOEnrParametrage_ops() : base()
        {
        }
        /// <summary>
        /// Renvoi le type de la table associée à l'enregistrement
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableParametrage_ops);
        }
        /// <summary>
        /// Renvoi la clé de l'enregistrement sous forme de chaine
        /// </summary>
        public override string ToString()
        {
            return this.idId.ToString();
        }

        #region champ : idId

        [BRIDATOAttributRubriqueBdd("PO_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 5, 0)]
        private long private_idId = 0;

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public long idId
        {
            get { return (private_idId); }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        #endregion
        #region champ : sOldidentdest

        [BRIDATOAttributRubriqueBdd("PO_IDENT_OPS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 5, 14)]
        private string private_sOldidentdest = "";

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public string sOldidentdest
        {
            get { return (private_sOldidentdest); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sOldidentdest)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Cut to 14 characters after the change test. For example, a 16-character
                        // value keeps its first 14 characters.
                        if (value.Length > 14)
                        {
                            value = value.Substring(0, 14);
                        }
                    }
                    private_sOldidentdest = value;
                    AjouteHistoriqueModification("private_sOldidentdest");
                }
            }
        }
        #endregion
        #region champ : sOldperiodicitepaiement

        [BRIDATOAttributRubriqueBdd("PO_PERIODICITE_PAIMENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 5, 1)]
        private string private_sOldperiodicitepaiement = "";

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public string sOldperiodicitepaiement
        {
            get { return (private_sOldperiodicitepaiement); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sOldperiodicitepaiement)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Only one character is kept. For example, "MX" is stored as "M".
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }
                    private_sOldperiodicitepaiement = value;
                    AjouteHistoriqueModification("private_sOldperiodicitepaiement");
                }
            }
        }
        #endregion
        #region champ : idBqe

        [BRIDATOAttributRubriqueBdd("BQE_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 5, 0)]
        private long private_idBqe = 0;

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public long idBqe
        {
            get { return (private_idBqe); }
            set
            {
                if (value != private_idBqe)
                {
                    private_idBqe = value;
                    AjouteHistoriqueModification("private_idBqe");
                }
            }
        }
        #endregion
        #region champ : idEta

        [BRIDATOAttributRubriqueBdd("ETA_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 6, 0)]
        private long private_idEta = 0;

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public long idEta
        {
            get { return (private_idEta); }
            set
            {
                if (value != private_idEta)
                {
                    private_idEta = value;
                    AjouteHistoriqueModification("private_idEta");
                }
            }
        }
        #endregion
        #region champ : sModePaiment

        [BRIDATOAttributRubriqueBdd("PO_MODE_PAIMENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 10, 2)]
        private string private_sModePaiment = "";

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public string sModePaiment
        {
            get { return (private_sModePaiment); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sModePaiment)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Cut to 2 characters. For example, "ABC" becomes "AB".
                        if (value.Length > 2)
                        {
                            value = value.Substring(0, 2);
                        }
                    }
                    private_sModePaiment = value;
                    AjouteHistoriqueModification("private_sModePaiment");
                }
            }
        }
        #endregion
        #region champ : iJourPaiement

        [BRIDATOAttributRubriqueBdd("PO_I_JOUR_PAIEMENT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 16, 0)]
        private int private_iJourPaiement = 0;

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public int iJourPaiement
        {
            get { return (private_iJourPaiement); }
            set
            {
                if (value != private_iJourPaiement)
                {
                    private_iJourPaiement = value;
                    AjouteHistoriqueModification("private_iJourPaiement");
                }
            }
        }
        #endregion
        #region champ : idCai

        [BRIDATOAttributRubriqueBdd("CAI_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 16, 0)]
        private long private_idCai = 0;

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public long idCai
        {
            get { return (private_idCai); }
            set
            {
                if (value != private_idCai)
                {
                    private_idCai = value;
                    AjouteHistoriqueModification("private_idCai");
                }
            }
        }
        #endregion
        #region champ : idEtaPayeur

        [BRIDATOAttributRubriqueBdd("ETA_ID_PAYEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Non, true, false, 16, 0)]
        private long private_idEtaPayeur = 0;

        /// <summary>
        /// Récupère ou initialise la valeur du champ
        /// </summary>
        public long idEtaPayeur
        {
            get { return (private_idEtaPayeur); }
            set
            {
                if (value != private_idEtaPayeur)
                {
                    private_idEtaPayeur = value;
                    AjouteHistoriqueModification("private_idEtaPayeur");
                }
            }
        }
        #endregion
    }
    #endregion

    #region Classe : BRIDATOTableParametrage_ops
    /// <summary>
    /// Classe d'accès à la table PARAMETRAGE_OPS
    /// </summary>
    public class BRIDATOTableParametrage_ops : BRIDATOTable<BRIDATOEnrParametrage_ops>
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public BRIDATOTableParametrage_ops(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }


        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="barchive">Dit si c'est une table d'archive ou courante</param>
        public BRIDATOTableParametrage_ops(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// Renvoi le type de l'enregistrement associé à la classe
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrParametrage_ops);
        }
        /// <summary>
        /// Enregistrements de la table, triés par identifiant
        /// </summary>
        public BRIDATOEnrParametrage_ops[] enregistrements
        {
            get
            {
                // Sorted by idId on every read. Callers get a stable order regardless of load
                // order, and each access builds a new array.
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        public virtual BRIDATOEnrParametrage_ops[] SauvegardeEnregistrements(BRIDATOEnrParametrage_ops[] enrs)
        {
            // Saved records come back sorted by idId, not in the order of the input array.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        #region Récupération

        /// <summary>
        /// Pour le système, récupérer tous les enregistrements
        /// </summary>
        /// <returns>Tous les enregistrements de la table</returns>
        private BRIDATOEnrParametrage_ops[] RecupererTous()
        {
            // Loads the whole table into the loaded set before returning it.
            this.recupAll();
            return enregistrements;
        }
        /// <summary>
        ///  Récupérer tous les éléments de la table sous forme d'entité
        /// </summary>
        public ParametrageOps[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }
        /// <summary>
        ///  Récupère les entités contenues dans la table
        /// </summary>
        public ParametrageOps[] Entites { get { return EnrsToEntites(enregistrements); } }
        #endregion

        #region Conversion Enregistrement / Entité

        #region Entité vers Enregistrement

        /// <summary>
        /// sauvegarde les valeurs de l'entité dans l'enregistrement
        /// </summary>
        /// <param name="entite">entité</param>
        /// <param name="enr">enregistrement cible</param>
        private void CopieEntiteToEnr(ParametrageOps entite, ref BRIDATOEnrParametrage_ops enr)
        {
            // A negative Id is not copied. The record keeps the id it already had: either the one
            // found by the (caisse, établissement) lookup, or 0 for a new record. For example, an
            // entity with Id -1 that matches record 42 is written back with idId 42.
            if (entite.Id >= 0) enr.idId = entite.Id;
            enr.sModePaiment = entite.ModePaiment;
            enr.idBqe = entite.BanqueId;
            enr.iJourPaiement = entite.JourPaiement;
            enr.idEtaPayeur = entite.EtablissementPayeurId;
            enr.idCai = entite.CaisseId;
            enr.idEta = entite.EtablissementId;
        }
        /// <summary>
        /// Converti une entité en enregistrement
        /// </summary>
        /// <param name="entite">Entité à convertir</param>
        /// <returns>Enregistrement correspondant à l'entité</returns>
        public BRIDATOEnrParametrage_ops EntiteToEnr(ParametrageOps entite)
        {
            // Single-entity conversion. The lookup by (caisse, établissement) queries the
            // database, not the loaded set. Id < 0 means "create or update by index". Id == 0
            // means "create only". Id > 0 means "update this id".
            if (entite == null) return null;

            BRIDATOEnrParametrage_ops enr;
            // Negative Id: reuse the record holding the same caisse and établissement if one
            // exists, otherwise start a new record with idId 0.
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    enr = new BRIDATOEnrParametrage_ops { idId = 0 };
                }
            }
            else if (entite.Id == 0)
            {
                // Id 0 is a strict creation. An existing pair throws instead of silently updating
                // it.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                    throw new Exception($"ParametrageOps déjà existant(e) {GetDetailsEnr(enr)}\r\nImpossible de créer un(e) ParametrageOps avec ces valeurs");
                enr = new BRIDATOEnrParametrage_ops { idId = 0 };
            }
            else
            {
                // Positive Id: the pair may only belong to this same id. If another record already
                // holds it, an exception is thrown so the unique pair is never duplicated by an
                // update.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                        throw new Exception($"ParametrageOps déjà existant(e) {GetDetailsEnr(enr)}\r\nImpossible de créer un(e) ParametrageOps avec ces valeurs");
                }
                else
                {
                    // No record holds the pair, so the id itself must exist. An unknown positive
                    // id throws rather than being created.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                        throw new Exception($"ParametrageOps inexistant(e) {GetDetailsEntite(entite)}\r\nImpossible de créer un(e) ParametrageOps avec ces valeurs");
                }
            }
            // The fields are copied only after all existence checks pass. A thrown exception
            // leaves the record unmodified.
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        /// <summary>
        /// Converti des entités en enregistrements
        /// </summary>
        /// <param name="entites">Entités à convertir</param>
        /// <returns>Enregistrements correspondant aux entités</returns>
        public BRIDATOEnrParametrage_ops[] EntiteToEnr(IEnumerable<ParametrageOps> entites)
        {
            // Loads the whole table first, because the index lookups below search the loaded
            // records (enCache true) instead of querying once per entity.
            recupAll();
            List<BRIDATOEnrParametrage_ops> l = new List<BRIDATOEnrParametrage_ops>();
            foreach (ParametrageOps cle in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and
                // positions do not line up with it.
                if (cle == null) continue;
                BRIDATOEnrParametrage_ops enr;

                // Same Id rules as the single-entity overload, applied to each entity against the
                // cache filled above.
                if (cle.Id < 0)
                {
                    enr = SelectUnEnregistrementParIndex(cle, true);
                    if (enr == null)
                    {
                        enr = new BRIDATOEnrParametrage_ops { idId = 0 };
                    }
                }
                else if (cle.Id == 0)
                {
                    enr = SelectUnEnregistrementParIndex(cle, true);
                    if (enr != null)
                        throw new Exception($"ParametrageOps déjà existant(e) {GetDetailsEnr(enr)}\r\nImpossible de créer un(e) ParametrageOps avec ces valeurs");
                    enr = new BRIDATOEnrParametrage_ops { idId = 0 };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(cle, true);
                    if (enr != null)
                    {
                        if (enr.idId != cle.Id)
                            throw new Exception($"ParametrageOps déjà existant(e) {GetDetailsEnr(enr)}\r\nImpossible de créer un(e) ParametrageOps avec ces valeurs");
                    }
                    else
                    {
                        // The id is looked up in the loaded records, so later entities in the
                        // loop are still checked against the whole table.
                        enr = enregistrements.FirstOrDefault(e => e.idId == cle.Id);
                        if (enr == null)
                            throw new Exception($"ParametrageOps inexistant(e) {GetDetailsEntite(cle)}\r\nImpossible de créer un(e) ParametrageOps avec ces valeurs");
                    }
                }
                // Each entity is converted in turn. An exception on one entity discards the whole
                // batch, since nothing is returned.
                CopieEntiteToEnr(cle, ref enr);
                l.Add(enr);
            }
            return l.ToArray();
        }
        #endregion

        #region Enregistrement vers Entité

        /// <summary>
        /// sauvegarde les valeurs de l'enregistrement dans l'entité
        /// </summary>
        /// <param name="enr">enregistrement</param>
        /// <param name="entite">entité cible</param>
        private static void CopieEnrToEntite(BRIDATOEnrParametrage_ops enr, ref ParametrageOps entite)
        {
            // Copies every mapped field, including Id. The two history columns PO_IDENT_OPS and
            // PO_PERIODICITE_PAIMENT are not carried to the entity.
            entite.Id = enr.idId;
            entite.ModePaiment = enr.sModePaiment;
            entite.BanqueId = enr.idBqe;
            entite.JourPaiement = enr.iJourPaiement;
            entite.EtablissementPayeurId = enr.idEtaPayeur;
            entite.CaisseId = enr.idCai;
            entite.EtablissementId = enr.idEta;
        }
        /// <summary>
        /// Converti un enregistrement en entité
        /// </summary>
        /// <param name="enr">Enregistrement à convertir</param>
        /// <returns>Entité correspondante à l'enregistrement</returns>
        public static ParametrageOps EnrToEntite(BRIDATOEnrParametrage_ops enr)
        {
            // A null record gives a null entity, so missing lookups pass straight through as null.
            if (enr == null) return null;

            ParametrageOps entite = new ParametrageOps();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }
        /// <summary>
        /// Converti un enregistrement en entité
        /// </summary>
        /// <param name="enrs">Enregistrement à convertir</param>
        /// <returns>Entité correspondante à l'enregistrement</returns>
        public static ParametrageOps[] EnrsToEntites(IEnumerable<BRIDATOEnrParametrage_ops> enrs)
        {
            List<ParametrageOps> l = new List<ParametrageOps>();
            foreach (BRIDATOEnrParametrage_ops enr in enrs)
            {
                // A null record yields a null entry at the same position. Unlike EntiteToEnr, the
                // output keeps the input length and order.
                ParametrageOps entite = enr == null ? null : new ParametrageOps();
                if (enr != null)
                    // ReSharper disable once AssignNullToNotNullAttribute
                    CopieEnrToEntite(enr, ref entite);
                l.Add(entite);
            }
            return l.ToArray();
        }

        #endregion

        #endregion

        #region Sauvegarde

        /// <summary>
        /// Sauvegarde l'entité dans la base
        /// </summary>
        /// <param name="entite">L'entité a sauvegarder</param>
        /// <returns>L'entité sauvegardée</returns>
        public ParametrageOps SauvegardeEnregistrement(ParametrageOps entite)
        {
            // A null entity is rejected here, whereas the batch overload skips nulls silently.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Converts with the Id rules of EntiteToEnr, saves, and then rebuilds the entity from
            // the saved record, so a new record's generated id is returned.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        /// <summary>
        /// Sauvegarde les entités dans la base
        /// </summary>
        /// <param name="entites">Les entités a sauvegarder</param>
        /// <returns>Les entités sauvegardées</returns>
        public ParametrageOps[] SauvegardeEnregistrements(IEnumerable<ParametrageOps> entites)
        {
            // The duplicate and existence checks run for the whole batch before anything is saved.
            BRIDATOEnrParametrage_ops[] enrs = EntiteToEnr(entites);
            // The returned entities follow idId order, because the save overload sorts its result.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion

        #region SelectUnEnregistrement

        /// <summary>
        /// Récupère un enregistrement de la table avec sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement à récupérer</param>
        public ParametrageOps SelectUneEntite(object clePrimaire)
        {
            // An unknown key gives null rather than throwing.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #endregion

        #region SelectEnregistrements

        #region idBqe
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idBqe</b> est égale à la valeur passée en paramètre
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// </summary>
        /// <param name="banqueId">Valeur à rechercher dans le champ <b>banqueId</b></param>
        public BRIDATOEnrParametrage_ops[] SelectEnrsParBanqueId(long banqueId)
        {
            // Exact match on BQE_ID. The result replaces the loaded records.
            this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idBqe))}={banqueId})", "", "");
            return enregistrements;
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idBqe</b> est égale à la valeur passée en paramètre
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// </summary>
        /// <param name="idsLies">liste de valeur à rechercher dans le champ <b>idBqe</b></param>
        public BRIDATOEnrParametrage_ops[] SelectEnrsParBanqueId(IEnumerable<Int64> idsLies)
        {
            // An empty or null list returns at once. Without this check, s would stay "" and
            // Substring(1) would throw.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrParametrage_ops[0];
            string s = "";
            // Builds a list like ",3,7,9", and Substring(1) drops the leading comma to give
            // "3,7,9" for the IN clause. Duplicate ids are passed through as they are.
            foreach (long idLie in idsLies) s += "," + idLie.ToString();
            this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idBqe))} IN ({s.Substring(1)}))", "", "");
            return enregistrements;
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idBqe</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="idsLies">liste de valeur à rechercher dans le champ <b>idBqe</b></param>
        public ParametrageOps[] SelectEntitesParBanqueId(IEnumerable<Int64> idsLies)
        {
            // Same empty-list rule: no ids gives an empty array and no query.
            return EnrsToEntites(SelectEnrsParBanqueId(idsLies));
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idBqe</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="banqueId">Valeur à rechercher dans le champ <b>banqueId</b></param>
        public ParametrageOps[] SelectEntitesParBanqueId(long banqueId)
        {
            return EnrsToEntites(SelectEnrsParBanqueId(banqueId));
        }

        #endregion
        #region idCai
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idCai</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="caisseId">Valeur à rechercher dans le champ <b>caisseId</b></param>
        public BRIDATOEnrParametrage_ops[] SelectEnrsParCaisseId(long caisseId)
        {
            // Exact match on CAI_ID. The result replaces the loaded records.
            this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idCai))}={caisseId})", "", "");
            return enregistrements;
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idCai</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="idsLies">liste de valeur à rechercher dans le champ <b>idCai</b></param>
        public BRIDATOEnrParametrage_ops[] SelectEnrsParCaisseId(IEnumerable<Int64> idsLies)
        {
            // The empty-list guard avoids Substring(1) on an empty string and an empty IN ().
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrParametrage_ops[0];
            string s = "";
            // For example, ids {5, 8} become "5,8".
            foreach (long idLie in idsLies) s += "," + idLie.ToString();
            this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idCai))} IN ({s.Substring(1)}))", "", "");
            return enregistrements;
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idCai</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="idsLies">liste de valeur à rechercher dans le champ <b>idCai</b></param>
        public ParametrageOps[] SelectEntitesParCaisseId(IEnumerable<Int64> idsLies)
        {
            return EnrsToEntites(SelectEnrsParCaisseId(idsLies));
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idCai</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="caisseId">Valeur à rechercher dans le champ <b>caisseId</b></param>
        public ParametrageOps[] SelectEntitesParCaisseId(long caisseId)
        {
            return EnrsToEntites(SelectEnrsParCaisseId(caisseId));
        }

        #endregion
        #region idEta
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idEta</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="etablissementId">Valeur à rechercher dans le champ <b>etablissementId</b></param>
        public BRIDATOEnrParametrage_ops[] SelectEnrsParEtablissementId(long etablissementId)
        {
            // Exact match on ETA_ID. The result replaces the loaded records.
            this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idEta))}={etablissementId})", "", "");
            return enregistrements;
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idEta</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="idsLies">liste de valeur à rechercher dans le champ <b>idEta</b></param>
        public BRIDATOEnrParametrage_ops[] SelectEnrsParEtablissementId(IEnumerable<Int64> idsLies)
        {
            // The empty-list guard avoids Substring(1) on an empty string.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrParametrage_ops[0];
            string s = "";
            // For example, ids {1, 2} become "1,2".
            foreach (long idLie in idsLies) s += "," + idLie.ToString();
            this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idEta))} IN ({s.Substring(1)}))", "", "");
            return enregistrements;
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idEta</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="idsLies">liste de valeur à rechercher dans le champ <b>idEta</b></param>
        public ParametrageOps[] SelectEntitesParEtablissementId(IEnumerable<Int64> idsLies)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(idsLies));
        }
        /// <summary>
        /// Sélectionne les enregistrements dont la valeur du champ <b>idEta</b> est égale à la valeur passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le résultat est chargé dans la propriété enregistrements
        /// </remarks>
        /// <param name="etablissementId">Valeur à rechercher dans le champ <b>etablissementId</b></param>
        public ParametrageOps[] SelectEntitesParEtablissementId(long etablissementId)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(etablissementId));
        }

        #endregion
        #region Index groupe

        /// <summary>
        /// Récupère un objet à partir des autres paramètres
        /// </summary>
        /// <param name="caisseId">Valeur du champ caisseId de l'objet à récupérer</param>
        /// <param name="etablissementId">Valeur du champ etablissementId de l'objet à récupérer</param>
        public BRIDATOEnrParametrage_ops SelectUnEnregistrement(long caisseId, long etablissementId)
        {
            // The pair (CAI_ID, ETA_ID) is treated as the unique key for this table.
            this.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idCai))}={caisseId}) AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idEta))}={etablissementId})", "", "");
            // More than one match means the table breaks that uniqueness. This throws instead of
            // choosing a row arbitrarily.
            if (enregistrements.Count() > 1)
                throw new Exception("plusieurs ParametrageOps trouvé(e)s.");
            // No match returns null.
            return enregistrements.FirstOrDefault();
        }
        /// <summary>
        /// Récupère un objet à partir des autres paramètres
        /// </summary>
        /// <param name="caisseId">Valeur du champ caisseId de l'objet à récupérer</param>
        /// <param name="etablissementId">Valeur du champ etablissementId de l'objet à récupérer</param>
        public ParametrageOps SelectUneEntite(long caisseId, long etablissementId)
        {
            return EnrToEntite(SelectUnEnregistrement(caisseId, etablissementId));
        }

        /// <summary>
        /// Récupère un objet à partir de la caisse et de l'établissement de l'entité
        /// </summary>
        /// <param name="entite">Entité dont la caisse et l'établissement sont recherchés</param>
        /// <param name="enCache">Recherche dans les enregistrements déjà chargés</param>
        private BRIDATOEnrParametrage_ops SelectUnEnregistrementParIndex(ParametrageOps entite, bool enCache)
        {
            // Without the cache, the database is queried and the loaded records are replaced by
            // the result.
            if (!enCache)
                return SelectUnEnregistrement(entite.CaisseId, entite.EtablissementId);
            // With the cache, only the records already loaded are searched, so the caller must
            // have loaded them first.
            return enregistrements.FirstOrDefault(enr => entite.CaisseId == enr.idCai && entite.EtablissementId == enr.idEta);
        }
        #endregion
        #endregion

        #region DeleteEnregistrements

        /// <summary>
        /// Supprime un enregistrement
        /// </summary>
        /// <param name="enregistrement">enregistrement à supprimer</param>
        public override bool DeleteEnregistrement(BRIDATOEnrParametrage_ops enregistrement)
        {
            // Passes straight to the base class, with no extra checks.
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Supprime un enregistrement
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement à supprimer</param>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Only a non-Int64 key gets a preliminary select. An Int64 key goes to the base delete
            // without that step.
            if (!(clePrimaire is Int64))
                this.SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>
        /// Supprime un enregistrements dans la table a partir d'une condition SQL
        /// </summary>
        /// <param name="condition">la condition SQL d'effacement</param>
        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the records matching the condition into enregistrements before the base delete
            // runs with that same condition.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>
        /// Supprime une liste d'enregistrements
        /// </summary>
        /// <param name="enregistrements">enregistrements à supprimer</param>
        public override bool DeleteEnregistrements(BRIDATOEnrParametrage_ops[] enregistrements)
        {
            // A null or empty array counts as success, and the base class is never called.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        /// <summary>
        /// Supprime un enregistrement
        /// </summary>
        /// <param name="entite">entité à supprimer</param>
        public bool DeleteEnregistrement(ParametrageOps entite)
        {
            // Deletes by Id alone, whatever caisse or établissement the entity carries. A null
            // entity throws here.
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>
        /// Supprime un enregistrement
        /// </summary>
        /// <param name="id">Clé primaire de l'enregistrement à supprimer</param>
        public bool DeleteEnregistrement(Int64 id)
        {
            // Goes through the condition-based delete, so the matching record is loaded first.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idId))}={id})");
        }
        #region idBqe
        /// <summary>
        /// Supprime tous les enregistrements à partir de leur idBqe
        /// </summary>
        public bool DeleteParBanqueId(Int64 banqueId)
        {
            // Deletes every record with this bank, not just one.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idBqe))}={banqueId})");
        }
        /// <summary>
        /// Supprime tous les enregistrements à partir de leur idBqe
        /// </summary>
        public bool DeleteParBanqueId(IEnumerable<Int64> idsLies)
        {
            // No ids counts as success. The guard also keeps Substring(1) away from an empty
            // string.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string s = "";
            // Same comma list as the selects. For example, {4, 6} becomes "4,6".
            foreach (long idLie in idsLies) s += "," + idLie.ToString();
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idBqe))} IN ({s.Substring(1)}))");
        }
        #endregion
        #region idCai
        /// <summary>
        /// Supprime tous les enregistrements à partir de leur idCai
        /// </summary>
        public bool DeleteParCaisseId(Int64 caisseId)
        {
            // Deletes every record with this caisse.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idCai))}={caisseId})");
        }
        /// <summary>
        /// Supprime tous les enregistrements à partir de leur idCai
        /// </summary>
        public bool DeleteParCaisseId(IEnumerable<Int64> idsLies)
        {
            // An empty or null list returns true without any query.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string s = "";
            // For example, {2} becomes "2".
            foreach (long idLie in idsLies) s += "," + idLie.ToString();
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idCai))} IN ({s.Substring(1)}))");
        }
        #endregion
        #region idEta
        /// <summary>
        /// Supprime tous les enregistrements à partir de leur idEta
        /// </summary>
        public bool DeleteParEtablissementId(Int64 etablissementId)
        {
            // Deletes every record with this établissement, whether or not it is the paying one
            // (ETA_ID_PAYEUR is not checked).
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idEta))}={etablissementId})");
        }
        /// <summary>
        /// Supprime tous les enregistrements à partir de leur idEta
        /// </summary>
        public bool DeleteParEtablissementId(IEnumerable<Int64> idsLies)
        {
            // An empty or null list returns true without any query.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string s = "";
            // For example, {10, 11} becomes "10,11".
            foreach (long idLie in idsLies) s += "," + idLie.ToString();
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage_ops), nameof(BRIDATOEnrParametrage_ops.idEta))} IN ({s.Substring(1)}))");
        }
        #endregion
        #endregion

        #region Détails

        /// <summary>
        /// Renvoi les détails sur la clé externe dans le cas d'une exception sur le contrôle d'existance
        /// </summary>
        /// <remarks>
        /// Permet d'affiner les messages d'erreur
        /// </remarks>
        public string GetDetailsEntite(ParametrageOps entite)
        {
            // Always empty, so the "inexistant" messages carry no detail about the entity.
            return "";
        }

        /// <summary>
        /// Renvoi les détails d'un enregistrement dans le cas d'un message
        /// </summary>
        /// <remarks>
        /// Permet d'affiner les messages d'erreur
        /// </remarks>
        public string GetDetailsEnr(BRIDATOEnrParametrage_ops enr)
        {
            // Always empty, so the "déjà existant" messages give no detail about the conflicting
            // record.
            return "";
        }
        #endregion

    }

    #endregion
}
