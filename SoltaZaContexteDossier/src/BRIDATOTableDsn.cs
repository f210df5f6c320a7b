/*
 * Manages the table of Dsn declaration records on top of the generic BRIDATOTable base. It
 * converts between Dsn entities and BRIDATOEnrDsn records, checking identity on the way in, then
 * saves, selects by establishment and deletes. Every delete path first removes rows keyed by the
 * declaration id in fifteen dependent tables, using lazily created table objects bound to the
 * current connection. Declarations are chained through idLiee, and the lookup methods walk that
 * chain in memory to find the latest declaration of a chain or the root declaration of the
 * previous month. In-memory searches read the id-sorted enregistrements property, so the
 * entity-level entry points call recupAll before searching.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;
using Bridato.UtilsDivers;

namespace SoltaZa.Contexte.Dossier
{
    // ReSharper disable once InconsistentNaming
    public class BRIDATOTableDsn : BRIDATOTable<BRIDATOEnrDsn>
    {
        /// <summary>
        /// Cached dependent-table objects, one per table cleared before a declaration is removed.
        /// Each is created on first use by its matching property below and recreated whenever its
        /// connection is no longer this table's cnx.
        /// </summary>
        private BRIDATOTableResultat_ctrl tableResultatLiee;
        private BRIDATOTableVersement tableVersementLiee;
        private BRIDATOTableDeclaration_suspension_travail tableDeclarationSuspensionLiee;
        private BRIDATOTableDeclaration_arret_travail tableDeclarationArretTravailLiee;
        private BRIDATOTableDeclaration_contrat tableDeclarationContratLiee;
        private BRIDATOTableDeclaration_modif_contrat tableDeclarationModifContratLiee;
        private BRIDATOTableDeclaration_salarie tableDeclarationSalarieLiee;
        private BRIDATOTableDeclaration_modif_salarie tableDeclarationModifSalarieLiee;
        private BRIDATOTableDeclaration_destinataire tableDeclarationDestinataireLiee;
        private BRIDATOTableContact_dsn tablecontactDsnLiee;
        private BRIDATOTableAssujettissement_fiscal tableAssujettissementFiscal;
        private BRIDATOTableDeclaration_caisse tableDeclarationCaisseLiee;
        private BRIDATOTableBeneficiaire_honoraire tableBeneficiaireHonoraire;
        private BRIDATOTableAffectation_fiscale tableAffectationFiscale;
        private BRIDATOTablePreavis tablePreavis;

        /// <summary>
        /// Constructeur.
        /// Les enregistrements sont récupérés depuis la base de données.
        /// </summary>
        /// <param name="bddcnx"></param>
        public BRIDATOTableDsn(BRIDATOBddCnx bddcnx) : base(bddcnx)
        { }

        public BRIDATOTableDsn(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        { }

        /// <summary>
        /// Tells the generic base which record type this table materialises.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDsn);
        }

        /// <summary>
        /// Sélectionner dans la liste d'objets en mémoire via l'index.
        /// Retourne null si aucun enregistrement ne correspond.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="enCache"></param>
        /// <returns></returns>
        private BRIDATOEnrDsn SelectUnEnregistrementParIndex(Dsn c, bool enCache)
        {
            return null;
        }

        /// <summary>
        /// Follows the forward chain of declarations: a record whose idLiee equals a declaration's
        /// idId is the declaration linked after it. Example with records 10, 15 (idLiee 10) and 22
        /// (idLiee 15): starting at 10 the call finds 15, recurses, finds 22, recurses, finds
        /// nothing linking to 22 and returns 22. A declaration with no successor is returned
        /// unchanged, and null input gives null.
        /// </summary>
        public BRIDATOEnrDsn TrouverDerniereDeclarationLiee(BRIDATOEnrDsn dsn)
        {
            if (dsn == null)
            {
                return null;
            }

            // Only the records already in memory are searched. Because enregistrements is sorted
            // by idId, the lowest id wins when several records link to the same declaration. The
            // array is rebuilt and re-sorted at every level of the recursion.
            var declarationLiee = enregistrements.FirstOrDefault(d => d.idLiee == dsn.idId);
            if (declarationLiee != null)
            {
                return TrouverDerniereDeclarationLiee(declarationLiee);
            }

            return dsn;
        }

        public Dsn TrouverDerniereDeclarationLiee(Dsn dsn)
        {
            // The entity is converted to a record first, so every rule of EntiteToEnr applies
            // here. That includes throwing when a positive Id is not found among the records.
            // EntiteToEnr leaves only that record loaded, so the table is read again before the
            // chain is followed.
            BRIDATOEnrDsn enr = EntiteToEnr(dsn);
            recupAll();
            return EnrToEntite(TrouverDerniereDeclarationLiee(enr));
        }

        /// <summary>
        /// Finds the previous month's counterpart of a monthly declaration and then jumps to the
        /// latest declaration chained after it. A null input, or any nature other than
        /// NatureDsn.Mensuelle, gives null without searching.
        /// </summary>
        public BRIDATOEnrDsn TrouverDeclarationMoisPrecedent(BRIDATOEnrDsn dsn)
        {
            if (dsn == null || dsn.sNature.ToNatureDsn() != NatureDsn.Mensuelle)
            {
                return null;
            }

            // The candidate must be a chain root (idLiee 0) and must share nature, champ,
            // establishment and fraction. Its dDateMois must equal the input's dDateMois, parsed
            // as yyyyMMdd, moved back one month and formatted the same way. AddMonths keeps the
            // day where possible and otherwise clamps it to the shorter month's last day, so the
            // string match depends on the stored day. When no candidate matches, FirstOrDefault
            // passes null on and the result is null.
            return TrouverDerniereDeclarationLiee(enregistrements.FirstOrDefault(d =>
                d.idLiee == 0
                && d.sNature == dsn.sNature
                && d.sChamp == dsn.sChamp
                && d.idEta == dsn.idEta
                && d.iFraction == dsn.iFraction
                && d.dDateMois == DateTimeExtension.Parse(dsn.dDateMois, "yyyyMMdd").Value.AddMonths(-1).ToString("yyyyMMdd")));
        }

        /// <summary>
        /// Converts through EntiteToEnr and reloads with recupAll in the same order as the other
        /// Dsn lookup. The result is converted back, and is null when the declaration is not
        /// monthly or has no previous-month root.
        /// </summary>
        public Dsn TrouverDeclarationMoisPrecedent(Dsn dsn)
        {
            BRIDATOEnrDsn enr = EntiteToEnr(dsn);
            recupAll();
            return EnrToEntite(TrouverDeclarationMoisPrecedent(enr));
        }

        /// <summary>
        /// Lazy accessor pattern shared by all fifteen dependent-table properties. A new table
        /// object is built when none exists or when the cached one reports a different connection
        /// than cnx, so a connection change on this table carries over to the dependent deletes.
        /// </summary>
        private BRIDATOTableResultat_ctrl TableResultatLiee
        {
            get
            {
                if (tableResultatLiee == null || tableResultatLiee.getCnx() != cnx)
                {
                    tableResultatLiee = new BRIDATOTableResultat_ctrl(cnx);
                }

                return tableResultatLiee;
            }
        }

        private BRIDATOTableVersement TableVersementLiee
        {
            get
            {
                if (tableVersementLiee == null || tableVersementLiee.getCnx() != cnx)
                {
                    tableVersementLiee = new BRIDATOTableVersement(cnx);
                }

                return tableVersementLiee;
            }
        }

        private BRIDATOTableDeclaration_suspension_travail TableDeclarationSuspensionLiee
        {
            get
            {
                if (tableDeclarationSuspensionLiee == null || tableDeclarationSuspensionLiee.getCnx() != cnx)
                {
                    tableDeclarationSuspensionLiee = new BRIDATOTableDeclaration_suspension_travail(cnx);
                }

                return tableDeclarationSuspensionLiee;
            }
        }

        private BRIDATOTableDeclaration_arret_travail TableDeclarationArretTravailLiee
        {
            get
            {
                if (tableDeclarationArretTravailLiee == null || tableDeclarationArretTravailLiee.getCnx() != cnx)
                {
                    tableDeclarationArretTravailLiee = new BRIDATOTableDeclaration_arret_travail(cnx);
                }

                return tableDeclarationArretTravailLiee;
            }
        }

        private BRIDATOTableDeclaration_contrat TableDeclarationContratLiee
        {
            get
            {
                if (tableDeclarationContratLiee == null || tableDeclarationContratLiee.getCnx() != cnx)
                {
                    tableDeclarationContratLiee = new BRIDATOTableDeclaration_contrat(cnx);
                }

                return tableDeclarationContratLiee;
            }
        }

        private BRIDATOTableDeclaration_modif_contrat TableDeclarationModifContratLiee
        {
            get
            {
                if (tableDeclarationModifContratLiee == null || tableDeclarationModifContratLiee.getCnx() != cnx)
                {
                    tableDeclarationModifContratLiee = new BRIDATOTableDeclaration_modif_contrat(cnx);
                }

                return tableDeclarationModifContratLiee;
            }
        }

        private BRIDATOTableDeclaration_salarie TableDeclarationSalarieLiee
        {
            get
            {
                if (tableDeclarationSalarieLiee == null || tableDeclarationSalarieLiee.getCnx() != cnx)
                {
                    tableDeclarationSalarieLiee = new BRIDATOTableDeclaration_salarie(cnx);
                }

                return tableDeclarationSalarieLiee;
            }
        }

        private BRIDATOTableDeclaration_modif_salarie TableDeclarationModifSalarieLiee
        {
            get
            {
                if (tableDeclarationModifSalarieLiee == null || tableDeclarationModifSalarieLiee.getCnx() != cnx)
                {
                    tableDeclarationModifSalarieLiee = new BRIDATOTableDeclaration_modif_salarie(cnx);
                }

                return tableDeclarationModifSalarieLiee;
            }
        }

        private BRIDATOTableDeclaration_destinataire TableDeclarationDestinataireLiee
        {
            get
            {
                if (tableDeclarationDestinataireLiee == null || tableDeclarationDestinataireLiee.getCnx() != cnx)
                {
                    tableDeclarationDestinataireLiee = new BRIDATOTableDeclaration_destinataire(cnx);
                }

                return tableDeclarationDestinataireLiee;
            }
        }

        private BRIDATOTableContact_dsn TableContactDsnLiee
        {
            get
            {
                if (tablecontactDsnLiee == null || tablecontactDsnLiee.getCnx() != cnx)
                {
                    tablecontactDsnLiee = new BRIDATOTableContact_dsn(cnx);
                }

                return tablecontactDsnLiee;
            }
        }

        private BRIDATOTableAssujettissement_fiscal TableAssujettissementFiscal
        {
            get
            {
                if (tableAssujettissementFiscal == null || tableAssujettissementFiscal.getCnx() != cnx)
                {
                    tableAssujettissementFiscal = new BRIDATOTableAssujettissement_fiscal(cnx);
                }

                return tableAssujettissementFiscal;
            }
        }

        private BRIDATOTableDeclaration_caisse TableDeclarationCaisseLiee
        {
            get
            {
                if (tableDeclarationCaisseLiee == null || tableDeclarationCaisseLiee.getCnx() != cnx)
                {
                    tableDeclarationCaisseLiee = new BRIDATOTableDeclaration_caisse(cnx);
                }

                return tableDeclarationCaisseLiee;
            }
        }

        private BRIDATOTableBeneficiaire_honoraire TableBeneficiaireHonoraire
        {
            get
            {
                if (tableBeneficiaireHonoraire == null || tableBeneficiaireHonoraire.getCnx() != cnx)
                {
                    tableBeneficiaireHonoraire = new BRIDATOTableBeneficiaire_honoraire(cnx);
                }

                return tableBeneficiaireHonoraire;
            }
        }

        private BRIDATOTableAffectation_fiscale TableAffectationFiscale
        {
            get
            {
                if (tableAffectationFiscale == null || tableAffectationFiscale.getCnx() != cnx)
                {
                    tableAffectationFiscale = new BRIDATOTableAffectation_fiscale(cnx);
                }

                return tableAffectationFiscale;
            }
        }

        private BRIDATOTablePreavis TablePreavis
        {
            get
            {
                if (tablePreavis == null || tablePreavis.getCnx() != cnx)
                {
                    tablePreavis = new BRIDATOTablePreavis(cnx);
                }

                return tablePreavis;
            }
        }

        /// <summary>
        /// Retourne les enregistrements présents coté client. Attention, cette table peut ne pas être à jour par rapport à celle du server.
        /// Utilisez plutôt la méthode RecuperertTous() pour vous assurer d'être à jour en synchronisant avec le serveur.
        /// Les enregistrements sont automatiquement triés par Id pour s'assurer que l'ordre soit identique entre le serveur et le client.
        /// </summary>
        public new BRIDATOEnrDsn[] enregistrements
        {
            get
            {
                // Sorting on every access returns a new array each time. Callers holding an
                // earlier array do not see later loads, and heavy use in loops pays for a sort per
                // call. Code that reaches the records through a base-typed reference gets the base
                // property, not this sorted one.
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// Sauvegarde les enregistrements de la table sur le serveur.
        /// Attention, cette méthode ne remplace pas les enregistrements présents. Seuls les enregistrements n'existant pas en bases sur le serveur seront ajoutés.
        /// </summary>
        /// <param name="enrs"></param>
        public new virtual BRIDATOEnrDsn[] SauvegardeEnregistrements(BRIDATOEnrDsn[] enrs)
        {
            // Returns the base result re-sorted by idId, which includes ids assigned during the
            // save.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// Récupère tous les enregistrements depuis le serveur.
        /// </summary>
        /// <returns></returns>
        private BRIDATOEnrDsn[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }

        public Dsn[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// No reload happens here, so the entities reflect the last select or load run on this
        /// table.
        /// </summary>
        public Dsn[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// The Id is copied only when it is zero or positive. A negative entity Id therefore leaves
        /// the record's idId as it was: 0 on a freshly created record, or the existing id of a
        /// record found by index. Every other field is overwritten, including with null values.
        /// </summary>
        private void CopieEntiteToEnr(Dsn entite, ref BRIDATOEnrDsn enr)
        {
            if (entite.Id >= 0)
            {
                enr.idId = entite.Id;
            }

            enr.sNature = entite.Nature;
            enr.sType = entite.TypeDsn;
            enr.iFraction = entite.Fraction;
            enr.sNumOrdre = entite.NumOrdre;
            enr.dDateMois = entite.DateMois;
            enr.dDateConst = entite.DateConst;
            enr.dhDateheureConst = entite.DateheureConst;
            enr.sChamp = entite.Champ;
            enr.sIdMetier = entite.IdMetier;
            enr.iEtat = entite.Etat;
            enr.bErreurs = entite.Erreurs;
            enr.dDateGen = entite.DateGen;
            enr.idLiee = entite.DsnLieeId;
            enr.idEta = entite.EtablissementId;
            enr.iPhase = entite.Phase;
            enr.bAnticipee = entite.Anticipee;
            enr.sDepot = entite.Depot;
            enr.sEvtDeclencheur = entite.EvtDeclencheur;
            enr.sDernierSiretConnu = entite.DernierSiretConnu;
        }

        /// <summary>
        /// Unlike the reverse copy, the Id is transferred unconditionally.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrDsn enr, ref Dsn entite)
        {
            entite.Id = enr.idId;
            entite.Nature = enr.sNature;
            entite.TypeDsn = enr.sType;
            entite.Fraction = enr.iFraction;
            entite.NumOrdre = enr.sNumOrdre;
            entite.DateMois = enr.dDateMois;
            entite.DateConst = enr.dDateConst;
            entite.DateheureConst = enr.dhDateheureConst;
            entite.Champ = enr.sChamp;
            entite.IdMetier = enr.sIdMetier;
            entite.Etat = enr.iEtat;
            entite.Erreurs = enr.bErreurs;
            entite.DateGen = enr.dDateGen;
            entite.DsnLieeId = enr.idLiee;
            entite.EtablissementId = enr.idEta;
            entite.Phase = enr.iPhase;
            entite.Anticipee = enr.bAnticipee;
            entite.Depot = enr.sDepot;
            entite.EvtDeclencheur = enr.sEvtDeclencheur;
            entite.DernierSiretConnu = enr.sDernierSiretConnu;
        }

        /// <summary>
        /// Picks the target record by the sign of entite.Id and then overwrites its fields. A
        /// negative Id reuses a record found by index, or else starts a new record with idId 0.
        /// Zero means create: an index match throws as a duplicate, otherwise a new record with
        /// idId 0 is used. A positive Id must agree with any index match; a match with another id
        /// throws as a duplicate. Without a match, the record is loaded by primary key and its
        /// absence throws. Null input gives null.
        /// </summary>
        public BRIDATOEnrDsn EntiteToEnr(Dsn entite)
        {
            if (entite == null)
            {
                return null;
            }

            BRIDATOEnrDsn enr;
            if (entite.Id < 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    enr = new BRIDATOEnrDsn { idId = 0 };
                }
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    throw new Exception($"Dsn déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Dsn avec ces valeurs");
                }
                enr = new BRIDATOEnrDsn { idId = 0 };

            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                bool bIndentique = false;
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception($"Dsn déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Dsn avec ces valeurs");
                    }
                    else
                    {
                        // The index match is the same row as the primary key names, so reloading
                        // it by key is skipped.
                        bIndentique = true;
                    }
                }
                if (!bIndentique)
                {
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                    {
                        throw new Exception($"Dsn inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) Dsn avec ces valeurs");
                    }
                }
                //si l'enregistrement est bien identique à celui par l'index, c'est bien le même enregistrement, il n'y a donc pas besoin de l'extraire une seconde fois
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Applies the same three Id rules as the single-entity conversion, but with the index
        /// lookup in cache mode after one recupAll. Null entities are skipped, so the output can be
        /// shorter than the input and positions need not line up. The first exception abandons the
        /// whole batch, before anything is saved.
        /// </summary>
        public BRIDATOEnrDsn[] EntiteToEnr(IEnumerable<Dsn> entites)
        {
            // target enregistrements needed for the reference
            recupAll();
            var lEnr = new List<BRIDATOEnrDsn>();
            foreach (var entite in entites)
            {
                BRIDATOEnrDsn enr;
                if (entite != null)
                {
                    if (entite.Id < 0)
                    {
                        // enCache is true here because recupAll above has already loaded the
                        // records this loop compares against.
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr == null)
                        {
                            enr = new BRIDATOEnrDsn { idId = 0 };
                        }
                    }
                    else if (entite.Id == 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null)
                        {
                            throw new Exception($"Dsn déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Dsn avec ces valeurs");
                        }
                        enr = new BRIDATOEnrDsn { idId = 0 };

                    }
                    else
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        bool bIndentique = false;
                        if (enr != null)
                        {
                            if (enr.idId != entite.Id)
                            {
                                throw new Exception($"Dsn déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Dsn avec ces valeurs");
                            }
                            else
                            {
                                bIndentique = true;
                            }
                        }
                        if (!bIndentique)
                        {
                            enr = SelectUnEnregistrement(entite.Id);
                            if (enr == null)
                            {
                                throw new Exception($"Dsn inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) Dsn avec ces valeurs");
                            }
                        }
                        //si l'enregistrement est bien identique à celui par l'index, c'est bien le même enregistrement, il n'y a donc pas besoin de l'extraire une seconde fois
                    }
                    CopieEntiteToEnr(entite, ref enr);
                    lEnr.Add(enr);
                }
            }
            return lEnr.ToArray();
        }

        /// <summary>
        /// Static mapping that needs no table instance; null maps to null.
        /// </summary>
        public static Dsn EnrToEntite(BRIDATOEnrDsn enr)
        {
            if (enr == null)
            {
                return null;
            }
            var ent = new Dsn();
            CopieEnrToEntite(enr, ref ent);
            return ent;
        }

        /// <summary>
        /// Null records are kept as null entries, so the output has the same length and order as
        /// the input, unlike the batch EntiteToEnr, which drops nulls.
        /// </summary>
        public static Dsn[] EnrsToEntites(IEnumerable<BRIDATOEnrDsn> enrs)
        {
            var lEntites = new List<Dsn>();
            foreach (var enr in enrs)
            {
                Dsn entite;
                if (enr == null)
                {
                    entite = null;
                }
                else
                {
                    entite = new Dsn();
                    CopieEnrToEntite(enr, ref entite);
                }
                lEntites.Add(entite);
            }
            return lEntites.ToArray();
        }

        /// <summary>
        /// Rejects null explicitly because EntiteToEnr would return null rather than fail. The
        /// entity then goes through EntiteToEnr's duplicate and existence checks before the base
        /// single-record save, and the saved record, with any id assigned by the save, is mapped
        /// back.
        /// </summary>
        public Dsn SauvegardeEnregistrement(Dsn entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            var enr = EntiteToEnr(entite);
            var enrSauv = base.SauvegardeEnregistrement(enr);
            return EnrToEntite(enrSauv);
        }

        /// <summary>
        /// Converts the batch first, so every validation error surfaces before any row is written.
        /// The array overload is then chosen, so the returned entities come back ordered by idId
        /// rather than in input order.
        /// </summary>
        public Dsn[] SauvegardeEnregistrements(IEnumerable<Dsn> entites)
        {
            var enrs = EntiteToEnr(entites);
            var enrSauv = SauvegardeEnregistrements(enrs);
            return EnrsToEntites(enrSauv);
        }

        /// <summary>
        /// Primary-key lookup through the base; the result is null when the base finds no record.
        /// </summary>
        public Dsn SelectUneEntite(object clePrimaire)
        {
            var enr = SelectUnEnregistrement(clePrimaire);
            return EnrToEntite(enr);
        }

        /// <summary>
        /// Builds a SQL condition on the idEta column name resolved by ChampPourRequete and runs it
        /// through SQLSelectEnregistrements. The matches are returned from the table's record list,
        /// sorted by id.
        /// </summary>
        public BRIDATOEnrDsn[] SelectEnrsParEtablissementId(long etablissementId)
        {
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDsn), "idEta")}={etablissementId})");
            return enregistrements;
        }

        /// <summary>
        /// Null or empty input returns an empty array without a query. The check also keeps
        /// Substring(1) off an empty string and avoids an empty IN list.
        /// </summary>
        public BRIDATOEnrDsn[] SelectEnrsParEtablissementId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrDsn[0];
            }

            var sIds = "";
            foreach (var id in idsLies)
            {
                // Each id is prefixed with a comma and the first one is removed below. For ids 4
                // and 7 this gives ",4,7", then "4,7", then "IN (4,7)".
                sIds = sIds + "," + id;
            }

            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDsn), "idEta")} IN ({sIds.Substring(1)}))");
            return enregistrements;
        }

        public Dsn[] SelectEntitesParEtablissementId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(idsLies));
        }

        public Dsn[] SelectEntitesParEtablissementId(long etablissementId)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(etablissementId));
        }

        /// <summary>
        /// Clears every dependent table of a single declaration id. The parent row itself is left
        /// to the caller, and each public delete runs this before the base delete. If one of these
        /// calls throws, the parent row is not deleted.
        /// </summary>
        private void SupprimerEnregistrementsLies(long id)
        {
            TableResultatLiee.DeleteParDsnId(id);
            TableVersementLiee.DeleteParDsnId(id);
            TableDeclarationSuspensionLiee.DeleteParDsnId(id);
            TableDeclarationArretTravailLiee.DeleteParDsnId(id);
            TableDeclarationContratLiee.DeleteParDsnId(id);
            TableDeclarationModifContratLiee.DeleteParDsnId(id);
            TableDeclarationSalarieLiee.DeleteParDsnId(id);
            TableDeclarationModifSalarieLiee.DeleteParDsnId(id);
            TableDeclarationDestinataireLiee.DeleteParDsnId(id);
            TableContactDsnLiee.DeleteParDsnId(id);
            TableAssujettissementFiscal.DeleteParDsnId(id);
            TableDeclarationCaisseLiee.DeleteParDsnId(id);
            TableBeneficiaireHonoraire.DeleteParDsnId(id);
            TableAffectationFiscale.DeleteParDsnId(id);
            TablePreavis.DeleteParDsnId(id);
        }

        /// <summary>
        /// Same cascade for several declaration ids, passing the whole id sequence to each
        /// dependent table.
        /// </summary>
        private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
        {
            TableResultatLiee.DeleteParDsnId(ids);
            TableVersementLiee.DeleteParDsnId(ids);
            TableDeclarationSuspensionLiee.DeleteParDsnId(ids);
            TableDeclarationArretTravailLiee.DeleteParDsnId(ids);
            TableDeclarationContratLiee.DeleteParDsnId(ids);
            TableDeclarationModifContratLiee.DeleteParDsnId(ids);
            TableDeclarationSalarieLiee.DeleteParDsnId(ids);
            TableDeclarationModifSalarieLiee.DeleteParDsnId(ids);
            TableDeclarationDestinataireLiee.DeleteParDsnId(ids);
            TableContactDsnLiee.DeleteParDsnId(ids);
            TableAssujettissementFiscal.DeleteParDsnId(ids);
            TableDeclarationCaisseLiee.DeleteParDsnId(ids);
            TableBeneficiaireHonoraire.DeleteParDsnId(ids);
            TableAffectationFiscale.DeleteParDsnId(ids);
            TablePreavis.DeleteParDsnId(ids);
        }

        /// <summary>
        /// Removes dependent rows by the record's idId before the base deletes the record.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrDsn enregistrement)
        {
            SupprimerEnregistrementsLies(enregistrement.idId);

            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// A boxed long is used directly as the declaration id. Any other key type, including a
        /// boxed int, is first resolved to a record to read its idId. When no record is found, no
        /// dependent rows are removed, but the base delete still runs with the original key.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (clePrimaire is long)
            {
                SupprimerEnregistrementsLies((long)clePrimaire);
            }
            else
            {
                var enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                {
                    SupprimerEnregistrementsLies(enr.idId);
                }
            }

            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Runs the same condition as a select first to collect the ids of the matching
        /// declarations. Their dependent rows are cleared, then the base deletes by the condition.
        /// A side effect is that the selected rows are loaded into this table's records.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            if (SQLSelectEnregistrements(condition) > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            }

            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Null or empty input reports success without touching any table.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrDsn[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Delegates to the long overload, so the delete follows the condition-based path, which
        /// clears dependent rows through a select.
        /// </summary>
        public bool DeleteEnregistrement(Dsn entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Deletes by an idId condition, so the condition override above handles the dependent
        /// rows.
        /// </summary>
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDsn), "idId")}={id})");
        }

        /// <summary>
        /// Establishment-wide delete through the condition override, so the dependent rows of every
        /// matching declaration are removed first.
        /// </summary>
        public bool DeleteParEtablissementId(long etablissementId)
        {
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDsn), "idEta")}={etablissementId})");
        }

        /// <summary>
        /// Null or empty input returns true, which also keeps Substring(1) and an empty IN list
        /// from being reached. The id list is built the same way as in the select overload.
        /// </summary>
        public bool DeleteParEtablissementId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }

            var sIds = "";
            foreach (var id in idsLies)
            {
                sIds = sIds + "," + id;
            }

            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDsn), "idEta")} IN ({sIds.Substring(1)}))");
        }

        /// <summary>
        /// Retourne les informations principales de l'entité Dsn entité passée en référence.
        /// Méthode pour faciliter le développement.
        /// </summary>
        /// <param name="entite">Entité Dsn</param>
        /// <returns></returns>
        public string GetDetailsEntite(Dsn entite)
        {
            return "";
        }

        /// <summary>
        /// Retourne les informations principales de l'entité Dsn entité passée en référence.
        /// Méthode pour faciliter le développement.
        /// </summary>
        /// <param name="enr">Enregistrement Dsn</param>
        /// <returns></returns>
        public string GetDetailsEnr(BRIDATOEnrDsn enr)
        {
            return "";
        }
    }
}
