/*
 * Maps rows of the REGULARISATION_PAS table to RegularisationPas entities and back, on top of the
 * generic BRIDATOTable base. BRIDATOEnrRegularisation_pas holds one row, with setters that record
 * each changed column. BRIDATOTableRegularisation_pas loads, saves and deletes those rows, and
 * turns them into entities in both directions. Saving goes entity to record through EntiteToEnr,
 * then to the base save, then back to an entity. Selects and deletes by payment build SQL
 * conditions on the VER_ID column, and record arrays come back sorted by idId.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableRegularisation_pas : BRIDATOTable<BRIDATOEnrRegularisation_pas>
    {
        /// <summary>
        /// With one argument, C# overload resolution picks this constructor over the next one, and
        /// both open the table with barchive false.
        /// </summary>
        public BRIDATOTableRegularisation_pas(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableRegularisation_pas(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrRegularisation_pas);
        }

        BRIDATOEnrRegularisation_pas SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.RegularisationPas c, bool enCache)
        {
            return null;
        }

        /// <summary>
        /// Hides the base property and returns a new array sorted by idId, so callers always see
        /// rows in ascending id order, whatever order the base holds them in.
        /// </summary>
        public BRIDATOEnrRegularisation_pas[] enregistrements //Trie par idId
        {
            get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); }
        }
        /// <summary>
        /// Passes the records to the base save, then sorts what it returns by idId, which keeps the
        /// same ordering rule as the enregistrements property.
        /// </summary>
        public virtual BRIDATOEnrRegularisation_pas[] SauvegardeEnregistrements(BRIDATOEnrRegularisation_pas[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Calls recupAll first and then reads the sorted enregistrements property, so the result
        /// is whatever recupAll has loaded.
        /// </summary>
        private BRIDATOEnrRegularisation_pas[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }

        public SoltaZa.Entites.Dossier.RegularisationPas[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Converts the records currently held by the table, in idId order, and does not query the
        /// database itself.
        /// </summary>
        public SoltaZa.Entites.Dossier.RegularisationPas[] Entites //Trie par idId
        {
            get { return EnrsToEntites(enregistrements); }
        }

        #region passerelle enregistrements -> entites

        /// <summary>
        /// Copies the Id only when it is zero or positive, so a negative entity Id leaves the
        /// record's own id in place. Because each record setter logs only values that differ,
        /// copying identical values adds nothing to the modification history. DateMois is cut to 6
        /// characters and TypeRegPas to 2, so "1234567" is stored as "123456".
        /// </summary>
        private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.RegularisationPas entite, ref BRIDATOEnrRegularisation_pas enr)
        {
            if (entite.Id >= 0) { enr.idId = entite.Id; }
            enr.sDateMois = entite.DateMois;
            enr.sType = entite.TypeRegPas;
            enr.rNetFiscalEcart = entite.NetFiscalEcart;
            enr.rNetFiscalErreur = entite.NetFiscalErreur;
            enr.rTauxEcart = entite.TauxEcart;
            enr.rTauxErreur = entite.TauxErreur;
            enr.rMtt = entite.Mtt;
            enr.rMttNonImposable = entite.MttNonImposable;
            enr.rMttAbattementFiscal = entite.MttAbattementFiscal;
            enr.rMttSoumisPas = entite.MttSoumisPas;
            enr.idVer = entite.VersementId;
            enr.rMttNonImposableErr = entite.MttNonImposableErr;
            enr.rMttAbattementFiscalErr = entite.MttAbattementFiscalErr;
            enr.rMttSoumisPasErr = entite.MttSoumisPasErr;

        }

        /// <summary>
        /// Copies every column one to one into an entity the caller has already built, and does no
        /// checks or conversions.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrRegularisation_pas enr, ref SoltaZa.Entites.Dossier.RegularisationPas entite)
        {
            entite.Id = enr.idId;
            entite.DateMois = enr.sDateMois;
            entite.TypeRegPas = enr.sType;
            entite.NetFiscalEcart = enr.rNetFiscalEcart;
            entite.NetFiscalErreur = enr.rNetFiscalErreur;
            entite.TauxEcart = enr.rTauxEcart;
            entite.TauxErreur = enr.rTauxErreur;
            entite.Mtt = enr.rMtt;
            entite.MttNonImposable = enr.rMttNonImposable;
            entite.MttAbattementFiscal = enr.rMttAbattementFiscal;
            entite.MttSoumisPas = enr.rMttSoumisPas;
            entite.VersementId = enr.idVer;
            entite.MttNonImposableErr = enr.rMttNonImposableErr;
            entite.MttAbattementFiscalErr = enr.rMttAbattementFiscalErr;
            entite.MttSoumisPasErr = enr.rMttSoumisPasErr;
        }
        /// <summary>
        /// Picks a target record from the sign of entite.Id. A negative Id reuses the record found
        /// by index lookup, or else a new record with idId 0. An Id of 0 means creation and throws
        /// if the index lookup finds a record. A positive Id throws if the index lookup finds a
        /// record with a different id. If that lookup finds nothing, it loads the record by primary
        /// key and throws when no record exists. The entity's values are then copied onto the
        /// chosen record.
        /// </summary>
        public BRIDATOEnrRegularisation_pas EntiteToEnr(SoltaZa.Entites.Dossier.RegularisationPas entite)
        {
            if (entite is null) { return null; }

            BRIDATOEnrRegularisation_pas enr;
            if (entite.Id < 0L)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr is null) { enr = new BRIDATOEnrRegularisation_pas() { idId = 0L }; }
            }
            else if (entite.Id == 0L)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                // GetDetailsEnr returns an empty string, so the message holds no record details.
                if (!(enr is null)) { throw new Exception(string.Format("RegularisationPas déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) RegularisationPas avec ces valeurs", GetDetailsEnr(enr))); }
                enr = new BRIDATOEnrRegularisation_pas() { idId = 0L };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (!(enr is null))
                {
                    if (enr.idId != entite.Id) { throw new Exception(string.Format("RegularisationPas déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) RegularisationPas avec ces valeurs", GetDetailsEnr(enr))); }
                }
                else
                {
                    // Reached only when the index lookup returned null. The primary-key load is
                    // what stops an update of an id that does not exist.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr is null) { throw new Exception(string.Format("RegularisationPas inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) RegularisationPas avec ces valeurs", GetDetailsEntite(entite))); }
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Runs the same Id rules as the single overload but loads the whole table first with
        /// recupAll and asks the index lookup to use the cache. Null entities are skipped, so the
        /// result can be shorter than the input. The first entity that breaks a rule throws, and no
        /// records are returned for any of them.
        /// </summary>
        public BRIDATOEnrRegularisation_pas[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.RegularisationPas> entites)
        {
            this.recupAll();
            List<BRIDATOEnrRegularisation_pas> enrs = new List<BRIDATOEnrRegularisation_pas>();
            foreach (SoltaZa.Entites.Dossier.RegularisationPas parcour in entites)
            {
                if (parcour is null) { continue; }
                BRIDATOEnrRegularisation_pas enr;
                if (parcour.Id < 0L)
                {
                    enr = SelectUnEnregistrementParIndex(parcour, true);
                    if (enr is null) { enr = new BRIDATOEnrRegularisation_pas() { idId = 0L }; }
                }
                else if (parcour.Id == 0L)
                {
                    enr = SelectUnEnregistrementParIndex(parcour, true);
                    if (!(enr is null)) { throw new Exception(string.Format("RegularisationPas déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) RegularisationPas avec ces valeurs", GetDetailsEnr(enr))); }
                    enr = new BRIDATOEnrRegularisation_pas() { idId = 0L };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(parcour, true);
                    if (!(enr is null))
                    {
                        if (enr.idId != parcour.Id) { throw new Exception(string.Format("RegularisationPas déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) RegularisationPas avec ces valeurs", GetDetailsEnr(enr))); }
                    }
                    else
                    {
                        enr = SelectUnEnregistrement(parcour.Id);
                        if (enr is null) { throw new Exception(string.Format("RegularisationPas inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) RegularisationPas avec ces valeurs", GetDetailsEntite(parcour))); }
                    }
                }
                CopieEntiteToEnr(parcour, ref enr);
                enrs.Add(enr);
            }
            return enrs.ToArray();
        }

        /// <summary>
        /// Returns null for a null record. Otherwise it builds a new entity and fills it, so
        /// changes to the entity never touch the record.
        /// </summary>
        public static SoltaZa.Entites.Dossier.RegularisationPas EnrToEntite(BRIDATOEnrRegularisation_pas enr)
        {
            if (enr is null) { return null; }

            SoltaZa.Entites.Dossier.RegularisationPas entite = new SoltaZa.Entites.Dossier.RegularisationPas();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps the input order. A null record in the sequence turns into a null entry in the
        /// result, because EnrToEntite returns null for it.
        /// </summary>
        public static SoltaZa.Entites.Dossier.RegularisationPas[] EnrsToEntites(IEnumerable<BRIDATOEnrRegularisation_pas> enrs)
        {
            List<SoltaZa.Entites.Dossier.RegularisationPas> entites = new List<SoltaZa.Entites.Dossier.RegularisationPas>();
            foreach (BRIDATOEnrRegularisation_pas parcour in enrs) { entites.Add(EnrToEntite(parcour)); }
            return entites.ToArray();
        }

        /// <summary>
        /// Converts the entity (checking its Id as EntiteToEnr does), saves the record with the
        /// base single save, and converts the saved record into a new entity. The returned entity
        /// is not the object that was passed in.
        /// </summary>
        public SoltaZa.Entites.Dossier.RegularisationPas SauvegardeEnregistrement(SoltaZa.Entites.Dossier.RegularisationPas entite)
        {
            if (entite is null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Has no null check on the sequence itself. A null argument fails inside EntiteToEnr's
        /// foreach instead of raising this class's message.
        /// </summary>
        public SoltaZa.Entites.Dossier.RegularisationPas[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.RegularisationPas> entites)
        {
            BRIDATOEnrRegularisation_pas[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// The key goes straight to SelectUnEnregistrement. A missing row gives null, because
        /// EnrToEntite maps null to null.
        /// </summary>
        public SoltaZa.Entites.Dossier.RegularisationPas SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #endregion

        /// <summary>
        /// Builds a condition such as "(&lt;VER_ID column&gt;=42)" for versementId 42, runs the
        /// select, and returns the enregistrements property read after it, sorted by idId.
        /// </summary>
        public BRIDATOEnrRegularisation_pas[] SelectEnrsParVersementId(long versementId)
        {
            SQLSelectEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRegularisation_pas), nameof(BRIDATOEnrRegularisation_pas.idVer)), versementId));
            return enregistrements;
        }

        /// <summary>
        /// A null or empty sequence returns an empty array without any query. For ids 3, 7 and 9
        /// the loop builds ",3,7,9" and Substring(1) drops the leading comma, giving an IN list of
        /// "3,7,9". Count enumerates the sequence once before the loop enumerates it again.
        /// </summary>
        public BRIDATOEnrRegularisation_pas[] SelectEnrsParVersementId(IEnumerable<long> idsLies)
        {
            if (idsLies is null || System.Linq.Enumerable.Count(idsLies) == 0) { return new BRIDATOEnrRegularisation_pas[0]; }

            var ids = string.Empty;
            foreach (long id in idsLies) { ids += "," + id.ToString(); }

            SQLSelectEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRegularisation_pas), nameof(BRIDATOEnrRegularisation_pas.idVer)), ids.Substring(1)));
            return enregistrements;
        }

        /// <summary>
        /// Returns an empty array for null or empty input, as the record overload does.
        /// </summary>
        public SoltaZa.Entites.Dossier.RegularisationPas[] SelectEntitesParVersementId(IEnumerable<long> idsLies)
        {
            BRIDATOEnrRegularisation_pas[] enrs = SelectEnrsParVersementId(idsLies);
            return EnrsToEntites(enrs);
        }

        public SoltaZa.Entites.Dossier.RegularisationPas[] SelectEntitesParVersementId(long versementId)
        {
            BRIDATOEnrRegularisation_pas[] enrs = SelectEnrsParVersementId(versementId);
            return EnrsToEntites(enrs);
        }

        #region delete

        public override bool DeleteEnregistrement(BRIDATOEnrRegularisation_pas enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Only a key that is not a long is first passed to SelectUnEnregistrement, and that result
        /// is ignored. A long key goes straight to the base delete.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is long)) { SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Runs a select with the same condition before the base delete, so that the matching rows
        /// are loaded just before they are deleted.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Treats a null or empty array as a successful delete and returns true without calling the
        /// base.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrRegularisation_pas[] enregistrements)
        {
            if (enregistrements is null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite.Id is a long, so this call resolves to the DeleteEnregistrement(long) overload,
        /// not the object one. A null entity throws when Id is read.
        /// </summary>
        public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.RegularisationPas entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Deletes through a condition on the RP_ID column, not by primary key. That means it goes
        /// through the string override, which selects the matching rows before deleting.
        /// </summary>
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRegularisation_pas), nameof(BRIDATOEnrRegularisation_pas.idId)), id));
        }

        /// <summary>
        /// Deletes every row tied to the payment id, through the same select-then-delete path, and
        /// returns the base result.
        /// </summary>
        public bool DeleteParVersementId(long versementId)
        {
            return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRegularisation_pas), nameof(BRIDATOEnrRegularisation_pas.idVer)), versementId));
        }

        /// <summary>
        /// Returns true for null or empty input. Otherwise it builds the same comma-joined IN list
        /// as SelectEnrsParVersementId and deletes all the rows that match it.
        /// </summary>
        public bool DeleteParVersementId(IEnumerable<long> idsLies)
        {
            if (idsLies is null || System.Linq.Enumerable.Count(idsLies) == 0) { return true; }

            var ids = string.Empty;
            foreach (long id in idsLies) { ids += "," + id.ToString(); }

            return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRegularisation_pas), nameof(BRIDATOEnrRegularisation_pas.idVer)), ids.Substring(1)));
        }

        #endregion

        #region méthodes trace

        /// <summary>
        /// Returns an empty string whatever entity is passed in. The "inexistant" exceptions in
        /// EntiteToEnr therefore carry no entity details.
        /// </summary>
        public string GetDetailsEntite(SoltaZa.Entites.Dossier.RegularisationPas entite)
        {
            string message = "";

            return message;
        }

        public string GetDetailsEnr(BRIDATOEnrRegularisation_pas enr)
        {
            return "";
        }

        #endregion
    }

    #region tables en base
    /// <summary>
    /// Ties this record class to the REGULARISATION_PAS table. Each private field below is mapped
    /// to a column by its attribute, and each public property wraps that field.
    /// </summary>
    [BRIDATOAttributTableBdd("REGULARISATION_PAS", false)]
    public class BRIDATOEnrRegularisation_pas : BRIDATOEnr
    {
        public BRIDATOEnrRegularisation_pas() { }
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableRegularisation_pas); }

        /// <summary>
        /// Shows a record as its id alone, for example "15".
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }

        /// <summary>
        /// RP_ID is the only column whose second attribute argument is true.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RP_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 0)]
        private Int64 private_idId;
        /// <summary>
        /// Every property follows this pattern: it assigns and calls AjouteHistoriqueModification
        /// with the backing field's name only when the new value differs from the stored one, so
        /// setting the same value again logs nothing.
        /// </summary>
        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification(nameof(private_idId)); } } }

        [BRIDATOAttributRubriqueBdd("VER_ID", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 0)]
        private Int64 private_idVer;
        public Int64 idVer { get { return private_idVer; } set { if (value != private_idVer) { private_idVer = value; AjouteHistoriqueModification(nameof(private_idVer)); } } }

        /// <summary>
        /// The last attribute argument, 6, equals the length the sDateMois setter truncates to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RP_DATE_MOIS", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 6)]
        private String private_sDateMois = "";
        /// <summary>
        /// A null value becomes "" before the comparison, so null and "" count as the same value.
        /// Truncation to 6 characters happens after the comparison, only when the value has
        /// changed.
        /// </summary>
        public string sDateMois { get { return private_sDateMois; } set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sDateMois) { if (!String.IsNullOrEmpty(value) && value.Length > 6) { value = value.Substring(0, 6); } private_sDateMois = value; AjouteHistoriqueModification(nameof(private_sDateMois)); } } }

        /// <summary>
        /// The last attribute argument, 2, equals the length the sType setter truncates to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RP_TYPE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 2)]
        private String private_sType = "";
        /// <summary>
        /// Same rules as sDateMois with a limit of 2 characters, so "ABC" is stored as "AB" and
        /// null as "".
        /// </summary>
        public string sType { get { return private_sType; } set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sType) { if (!String.IsNullOrEmpty(value) && value.Length > 2) { value = value.Substring(0, 2); } private_sType = value; AjouteHistoriqueModification(nameof(private_sType)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_NET_FISCAL_ECART", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 0)]
        private Double private_rNetFiscalEcart;
        public double rNetFiscalEcart { get { return private_rNetFiscalEcart; } set { if (value != private_rNetFiscalEcart) { private_rNetFiscalEcart = value; AjouteHistoriqueModification(nameof(private_rNetFiscalEcart)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_NET_FISCAL_ERREUR", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 0)]
        private Double private_rNetFiscalErreur;
        public double rNetFiscalErreur { get { return private_rNetFiscalErreur; } set { if (value != private_rNetFiscalErreur) { private_rNetFiscalErreur = value; AjouteHistoriqueModification(nameof(private_rNetFiscalErreur)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_TAUX_ECART", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 0)]
        private Double private_rTauxEcart;
        public double rTauxEcart { get { return private_rTauxEcart; } set { if (value != private_rTauxEcart) { private_rTauxEcart = value; AjouteHistoriqueModification(nameof(private_rTauxEcart)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_TAUX_ERREUR", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 0)]
        private Double private_rTauxErreur;
        public double rTauxErreur { get { return private_rTauxErreur; } set { if (value != private_rTauxErreur) { private_rTauxErreur = value; AjouteHistoriqueModification(nameof(private_rTauxErreur)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_MTT", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 25, 0)]
        private Double private_rMtt;
        public double rMtt { get { return private_rMtt; } set { if (value != private_rMtt) { private_rMtt = value; AjouteHistoriqueModification(nameof(private_rMtt)); } } }

        /// <summary>
        /// These three amounts have matching Err fields further down, and CopieEntiteToEnr and
        /// CopieEnrToEntite copy each pair in both directions.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RP_R_MTT_NON_IMPOSABLE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 33, 0)]
        private Double private_rMttNonImposable;
        public double rMttNonImposable { get { return private_rMttNonImposable; } set { if (value != private_rMttNonImposable) { private_rMttNonImposable = value; AjouteHistoriqueModification(nameof(private_rMttNonImposable)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_MTT_ABATTEMENT_FISCAL", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 33, 0)]
        private Double private_rMttAbattementFiscal;
        public double rMttAbattementFiscal { get { return private_rMttAbattementFiscal; } set { if (value != private_rMttAbattementFiscal) { private_rMttAbattementFiscal = value; AjouteHistoriqueModification(nameof(private_rMttAbattementFiscal)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_MTT_SOUMIS_PAS", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 33, 0)]
        private Double private_rMttSoumisPas;
        public double rMttSoumisPas { get { return private_rMttSoumisPas; } set { if (value != private_rMttSoumisPas) { private_rMttSoumisPas = value; AjouteHistoriqueModification(nameof(private_rMttSoumisPas)); } } }

        /// <summary>
        /// The Err fields are copied to and from MttNonImposableErr, MttAbattementFiscalErr and
        /// MttSoumisPasErr on the entity. Like every double property here, their setters compare
        /// with != before logging a change.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RP_R_MTT_NON_IMPOSABLE_ERR", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 0)]
        private Double private_rMttNonImposableErr;
        public double rMttNonImposableErr { get { return private_rMttNonImposableErr; } set { if (value != private_rMttNonImposableErr) { private_rMttNonImposableErr = value; AjouteHistoriqueModification(nameof(private_rMttNonImposableErr)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_MTT_ABATTEMENT_FISCAL_ERR", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 0)]
        private Double private_rMttAbattementFiscalErr;
        public double rMttAbattementFiscalErr { get { return private_rMttAbattementFiscalErr; } set { if (value != private_rMttAbattementFiscalErr) { private_rMttAbattementFiscalErr = value; AjouteHistoriqueModification(nameof(private_rMttAbattementFiscalErr)); } } }

        [BRIDATOAttributRubriqueBdd("RP_R_MTT_SOUMIS_PAS_ERR", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 0)]
        private Double private_rMttSoumisPasErr;
        public double rMttSoumisPasErr { get { return private_rMttSoumisPasErr; } set { if (value != private_rMttSoumisPasErr) { private_rMttSoumisPasErr = value; AjouteHistoriqueModification(nameof(private_rMttSoumisPasErr)); } } }
    }

    #endregion
}
