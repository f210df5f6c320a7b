/*
 * Provides read, save and delete operations over the tables of a payroll client file and of a
 * shared reference database, mostly as single calls on a table object reached through
 * ContexteDossier or ContexteCommunStd. The contexts are set either by the two-connection
 * constructor or, on an instance built without arguments, by the CreerConnexion methods, which
 * must run before any data call. Several methods add logic of their own: search lists that drop
 * duplicates, DSN lookups that walk from a DSN down through its child tables, regrouping of
 * contract modifications by rubric, the reset of computed payroll values, and DSN searches based
 * on dates. Many of these reload a whole table with recupAll and then filter in memory, so their
 * results reflect the database at the moment of the call. Deconnecter and the finalizer release
 * the contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.InteropServices;
using System.Globalization;
using System.IO;
using System.Reflection;

using Bridato.UtilsDivers;

using BRIDATO.Log;
using BRIDATO.SQL;

using SoltaZa.Contexte.Commun;
using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Contexte.Dossier;

using SoltaZa.Entites;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Perso;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Metier
{
    /// <summary>
    /// Faire hériter de cette classe MetierPaieAccesDonnées pour pouvoir utiliser le framework
    /// Faire hériter d'elle-même une classe MetierPaieAccesDonneesSurcouche, abstraite qui servira d'interface "completée" avec le code VBA (cf code existant) 
    /// MetierPaieAccesDonneesVB sera ensuite celle qui est en fait referencée dans VB.  
    /// https://msdn.microsoft.com/en-us/library/9eyb2xs1.aspx
    /// https://msdn.microsoft.com/en-us/library/kh3chaak.aspx
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public partial class MetierPaieAccesDonnees : IMetierPaieAccesDonnees, IMetierPaieAccesDonneesBase
    {
        #region Attributs

        /// <summary>
        /// Permet a l'objet de connaitre l'état du déréférencement effectué par une classe qui fait le pont entre VBA et C#
        /// </summary>
        private readonly bool isObjetCom = false;

        /// <summary>
        /// Last path given to FichierTracer. The getter returns it, and the setter uses it to
        /// decide whether the process-wide log callback is installed or removed.
        /// </summary>
        private string fichierTracer;

        /// <summary>
        /// Context over the client-file tables, exposed by ContexteDossier and used by every method
        /// outside the three reference-table regions. On an instance built without arguments it
        /// stays null until CreerConnexionJetDossier or CreerConnexionMySqlDossier runs, so a
        /// dossier call made before then fails with a NullReferenceException.
        /// </summary>
        private ContexteDossierPaie contexteDossier = null;
        /// <summary>
        /// Context over the common reference database, exposed by ContexteCommunStd and used only
        /// by the code-type, DSN-control and DSN value-list methods. It follows the same
        /// null-until-connected rule, set through CreerConnexionJetCommunStd or
        /// CreerConnexionMySqlCommunStd.
        /// </summary>
        private ContexteCommunPaieStd contexteCommunStd = null;

        #endregion

        #region CodesTypePers

        /// <summary>
        /// The reference tables that follow live in the common database, not in the client file.
        /// </summary>
        public CodeTypePers[] RecupCodesTypePers() { return ContexteCommunStd.TableCodeTypeDsn.RecupererToutesEntites(); }
        /// <summary>
        /// razTable is called on the whole common table with no filter, so it affects every
        /// code-type row rather than one id, unlike the Supprimer methods of the dossier tables.
        /// </summary>
        public void ViderCodesTypePers() { ContexteCommunStd.TableCodeTypeDsn.razTable(); }
        public CodeTypePers[] SauverCodesTypePers(CodeTypePers[] liste) {
            // After a bulk save, the table is read back in full so the caller gets the stored
            // state, including any ids assigned.
            ContexteCommunStd.TableCodeTypeDsn.SauvegardeEnregistrements(liste);
            return RecupCodesTypePers();
        }

        #endregion

        #region DsnControle

        /// <summary>
        /// The lookup by primary id goes straight to the table, while the segment overload below
        /// reloads every control and filters in memory.
        /// </summary>
        public DsnControle RecupDsnControle(long id) { return ContexteCommunStd.TableDsnControle.SelectUneEntite(id); }
        public DsnControle RecupDsnControle(string dcSegment) {
            // The whole table is loaded, and the first control with this segment is returned, or
            // null when there is none.
            ContexteCommunStd.TableDsnControle.recupAll();
            return ContexteCommunStd.TableDsnControle.Entites.Where(a => a.Segment == dcSegment).FirstOrDefault();
        }
        /// <summary>
        /// Filtering runs in memory after RecupDsnControles has reloaded the table. A phase with no
        /// control gives an empty array rather than null.
        /// </summary>
        public DsnControle[] RecupDsnControlesParPhase(int phase) {
            return RecupDsnControles().Where(dc => dc.Phase == phase).ToArray();
        }
        /// <summary>
        /// recupAll refreshes the table's rows before Entites is returned, so the result reflects
        /// what is stored at the moment of the call.
        /// </summary>
        public DsnControle[] RecupDsnControles() {
            ContexteCommunStd.TableDsnControle.recupAll();
            return ContexteCommunStd.TableDsnControle.Entites;
        }
        /// <summary>
        /// Clears the entire control table through razTable, with no selection.
        /// </summary>
        public void ViderDsnControles() { ContexteCommunStd.TableDsnControle.razTable(); }
        /// <summary>
        /// After the bulk save, RecupDsnControles reloads the table. The return value is therefore
        /// every stored control, not only the ones passed in.
        /// </summary>
        public DsnControle[] SauverDsnControles(DsnControle[] liste) {
            ContexteCommunStd.TableDsnControle.SauvegardeEnregistrements(liste);
            return RecupDsnControles();
        }
        /// <summary>
        /// Single save with no reload. The caller gets whatever the table returns for that one
        /// record.
        /// </summary>
        public DsnControle SauverDsnControle(DsnControle dc) {
            return ContexteCommunStd.TableDsnControle.SauvegardeEnregistrement(dc);
        }

        #endregion

        #region DsnListeValeurs

        /// <summary>
        /// Id lookup with no reload, unlike the datatype overloads below.
        /// </summary>
        public ListeDsn RecupListeDsn(long id) { return ContexteCommunStd.TableListeDsn.SelectUneEntite(id); }
        /// <summary>
        /// The match on Datatype is exact and case-sensitive. A datatype that differs only in case,
        /// or by a trailing space, matches nothing and gives an empty array.
        /// </summary>
        public ListeDsn[] RecupListeDsn(string ldDataType) {
            ContexteCommunStd.TableListeDsn.recupAll();
            return ContexteCommunStd.TableListeDsn.Entites.Where(a => a.Datatype == ldDataType).ToArray();
        }

        /// <summary>
        /// Recup la valeur dont le datatype et la valeur sont ceux fournis.
        /// </summary>
        public ListeDsn RecupListeDsn(string ldDataType, string ldValeur) {
            // First entry matching both datatype and value, or null.
            ContexteCommunStd.TableListeDsn.recupAll();
            return ContexteCommunStd.TableListeDsn.Entites.Where(a => a.Datatype == ldDataType && a.Valeur == ldValeur).FirstOrDefault();
        }

        public ListeDsn[] RecupListeDsns() {
            ContexteCommunStd.TableListeDsn.recupAll();
            return ContexteCommunStd.TableListeDsn.Entites;
        }
        /// <summary>
        /// Clears the whole value-list table through razTable, with no selection.
        /// </summary>
        public void ViderListeDsns() { ContexteCommunStd.TableListeDsn.razTable(); }
        /// <summary>
        /// Bulk save followed by a full reload through RecupListeDsns, so every stored entry comes
        /// back and not only the saved ones.
        /// </summary>
        public ListeDsn[] SauverListeDsns(ListeDsn[] liste) {
            ContexteCommunStd.TableListeDsn.SauvegardeEnregistrements(liste);
            return RecupListeDsns();
        }
        /// <summary>
        /// Single-entry save. It returns the table's result without the full reload that
        /// SauverListeDsns does.
        /// </summary>
        public ListeDsn SauverListeDsn(ListeDsn ld) { return ContexteCommunStd.TableListeDsn.SauvegardeEnregistrement(ld); }

        #endregion

        /// <summary>
        /// From here on every method works on the client-file context. Most entities get the same
        /// set of methods: a lookup by id, a read of all rows, sometimes a ParIndex lookup on the
        /// entity's key columns, lookups by parent id, a save and a delete, each one call on the
        /// matching table.
        /// </summary>
        public Activite RecupActivite(long id) { return ContexteDossier.TableActivite.SelectUneEntite(id); }
        public Activite[] RecupActivites() { return ContexteDossier.TableActivite.RecupererToutesEntites(); }
        /// <summary>
        /// The three values are passed in the order type, remuneration id, unit, which is the
        /// argument order of the table's key lookup.
        /// </summary>
        public Activite RecupActiviteParIndex(string typeAct, long remunerationId, string unite) {
            return ContexteDossier.TableActivite.SelectUneEntite(typeAct, remunerationId, unite);
        }
        public Activite[] RecupActivitesParRemunerationId(long remunerationId) {
            return ContexteDossier.TableActivite.SelectEntitesParRemunerationId(remunerationId);
        }
        /// <summary>
        /// copiePropSaisie is handed to the table save unchanged. This method neither reads nor
        /// sets it.
        /// </summary>
        public Activite SauverActivite(Activite entite, bool copiePropSaisie) {
            return ContexteDossier.TableActivite.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        /// <summary>
        /// Returns the boolean the table gives for the delete by id.
        /// </summary>
        public bool SupprimerActivite(long id) { return ContexteDossier.TableActivite.DeleteEnregistrement(id); }

        public AffectationFiscale RecupAffectationFiscale(long id) { return ContexteDossier.TableAffectationFiscale.SelectUneEntite(id); }
        public AffectationFiscale[] RecupAffectationFiscales() { return ContexteDossier.TableAffectationFiscale.RecupererToutesEntites(); }
        /// <summary>
        /// Six-part key, including the vintage year and the prod flag, passed in this order to the
        /// table's lookup.
        /// </summary>
        public AffectationFiscale RecupAffectationFiscaleParIndex(long dsnId, string nicFiscal, string inseeCommune, string typePersonnel, int millesime, bool prod) {
            return ContexteDossier.TableAffectationFiscale.SelectUneEntite(dsnId, nicFiscal, inseeCommune, typePersonnel, millesime, prod);
        }
        public AffectationFiscale[] RecupAffectationFiscalesParDsnId(long dsnId) {
            return ContexteDossier.TableAffectationFiscale.SelectEntitesParDsnId(dsnId);
        }
        public AffectationFiscale SauverAffectationFiscale(AffectationFiscale entite) {
            return ContexteDossier.TableAffectationFiscale.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerAffectationFiscale(long id) { return ContexteDossier.TableAffectationFiscale.DeleteEnregistrement(id); }

        public AffiliationPrev RecupAffiliationPrev(long id) { return ContexteDossier.TableAffiliationPrev.SelectUneEntite(id); }
        public AffiliationPrev[] RecupAffiliationPrevs() { return ContexteDossier.TableAffiliationPrev.RecupererToutesEntites(); }
        /// <summary>
        /// Four-part key. The two parent ids surround the option and population strings, in the
        /// argument order the table expects.
        /// </summary>
        public AffiliationPrev RecupAffiliationPrevParIndex(long declarationContratCaisseId, string option, string population, long declarationContratId) {
            return ContexteDossier.TableAffiliationPrev.SelectUneEntite(
                declarationContratCaisseId, option, population, declarationContratId
            );
        }
        /// <summary>
        /// Lookup by the contract-fund declaration parent. The next method looks up by the contract
        /// declaration instead, so an affiliation can be reached from either parent.
        /// </summary>
        public AffiliationPrev[] RecupAffiliationPrevsParDeclarationContratCaisseId(long declarationContratCaisseId) {
            return ContexteDossier.TableAffiliationPrev.SelectEntitesParDeclarationContratCaisseId(declarationContratCaisseId);
        }
        public AffiliationPrev[] RecupAffiliationPrevsParDeclarationContratId(long declarationContratId) {
            return ContexteDossier.TableAffiliationPrev.SelectEntitesParDeclarationContratId(declarationContratId);
        }
        public AffiliationPrev SauverAffiliationPrev(AffiliationPrev entite) {
            return ContexteDossier.TableAffiliationPrev.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerAffiliationPrev(long id) { return ContexteDossier.TableAffiliationPrev.DeleteEnregistrement(id); }

        public AffilRetraiteATort RecupAffilRetraiteATort(long id) {
            return ContexteDossier.TableAffilRetraiteATort.SelectUneEntite(id);
        }
        public AffilRetraiteATort[] RecupAffilRetraiteATorts() { return ContexteDossier.TableAffilRetraiteATort.RecupererToutesEntites(); }
        public AffilRetraiteATort[] RecupAffilRetraiteATortsParAffiliationPrevId(long affiliationPrevId) {
            return ContexteDossier.TableAffilRetraiteATort.SelectEntitesParAffiliationPrevId(affiliationPrevId);
        }
        public AffilRetraiteATort SauverAffilRetraiteATort(AffilRetraiteATort entite) {
            return ContexteDossier.TableAffilRetraiteATort.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerAffilRetraiteATort(long id) { return ContexteDossier.TableAffilRetraiteATort.DeleteEnregistrement(id); }

        public Anciennete RecupAnciennete(long id) { return ContexteDossier.TableAnciennete.SelectUneEntite(id); }
        public Anciennete[] RecupAnciennetes() { return ContexteDossier.TableAnciennete.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the seniority type together with the declaration contract id.
        /// </summary>
        public Anciennete RecupAncienneteParIndex(string typeAnc, long declarationContratId) {
            return ContexteDossier.TableAnciennete.SelectUneEntite(
                typeAnc, declarationContratId
            );
        }
        public Anciennete[] RecupAnciennetesParDeclarationContratId(long declarationContratId) {
            return ContexteDossier.TableAnciennete.SelectEntitesParDeclarationContratId(declarationContratId);
        }
        public Anciennete SauverAnciennete(Anciennete entite) {
            return ContexteDossier.TableAnciennete.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerAnciennete(long id) { return ContexteDossier.TableAnciennete.DeleteEnregistrement(id); }

        public ArretTravail RecupArretTravail(long id) { return ContexteDossier.TableArretTravail.SelectUneEntite(id); }
        public ArretTravail[] RecupArretTravails() { return ContexteDossier.TableArretTravail.RecupererToutesEntites(); }
        /// <summary>
        /// Work stoppages can be found by bank as well as by employee. This bank link is one of the
        /// references checked by SupprimerBanquesInutilisees.
        /// </summary>
        public ArretTravail[] RecupArretTravailsParBanqueId(long banqueId) {
            return ContexteDossier.TableArretTravail.SelectEntitesParBanqueId(banqueId);
        }
        public ArretTravail[] RecupArretTravailsParSalarieId(long salarieId) {
            return ContexteDossier.TableArretTravail.SelectEntitesParSalarieId(salarieId);
        }
        public ArretTravail SauverArretTravail(ArretTravail entite) {
            return ContexteDossier.TableArretTravail.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerArretTravail(long id) { return ContexteDossier.TableArretTravail.DeleteEnregistrement(id); }

        public AssujettissementFiscal RecupAssujettissementFiscal(long id) {
            return ContexteDossier.TableAssujettissementFiscal.SelectUneEntite(id);
        }
        public AssujettissementFiscal[] RecupAssujettissementFiscals() { return ContexteDossier.TableAssujettissementFiscal.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the code together with the DSN id.
        /// </summary>
        public AssujettissementFiscal RecupAssujettissementFiscalParIndex(string code, long dsnId) {
            return ContexteDossier.TableAssujettissementFiscal.SelectUneEntite(
                code, dsnId
            );
        }
        public AssujettissementFiscal[] RecupAssujettissementFiscalsParDsnId(long dsnId) {
            return ContexteDossier.TableAssujettissementFiscal.SelectEntitesParDsnId(dsnId);
        }
        /// <summary>
        /// As with the other saves that take copiePropSaisie, the flag goes to the table save as
        /// given.
        /// </summary>
        public AssujettissementFiscal SauverAssujettissementFiscal(AssujettissementFiscal entite, bool copiePropSaisie) {
            return ContexteDossier.TableAssujettissementFiscal.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerAssujettissementFiscal(long id) { return ContexteDossier.TableAssujettissementFiscal.DeleteEnregistrement(id); }

        /// <summary>
        /// Bank cleanup. A bank referenced nowhere in work stoppage declarations, fund payments,
        /// work stoppages or fund settings is deleted. Every bank that is still referenced is kept
        /// but marked inactive.
        /// </summary>
        public void SupprimerBanquesInutilisees() {
            // All five tables are reloaded so that the reference check sees their current rows and
            // not an old cache.
            ContexteDossier.TableBanque.recupAll();
            ContexteDossier.TableDeclarationArretTravail.recupAll();
            ContexteDossier.TableVersementOps.recupAll();
            ContexteDossier.TableArretTravail.recupAll();
            ContexteDossier.TableParametrageOps.recupAll();

            // The id lists are concatenated and then deduplicated once more, so a bank used by
            // several tables appears only once in the list.
            var idsBanquesUtilisees = ContexteDossier.TableDeclarationArretTravail.enregistrements.Select(o => o.idBqe)
                .Concat(ContexteDossier.TableVersementOps.enregistrements.Select(o => o.idBqe).Distinct())
                .Concat(ContexteDossier.TableArretTravail.enregistrements.Select(o => o.idBqe).Distinct())
                .Concat(ContexteDossier.TableParametrageOps.enregistrements.Select(o => o.idBqe).Distinct())
                .Distinct()
                .ToList();

            BRIDATOEnrBanque[] banques = ContexteDossier.TableBanque.enregistrements
                .Where(b => idsBanquesUtilisees.All(id => id != b.idId))
                .ToArray();

            // The delete runs only when there is something to remove.
            if (banques.Any()) {
                ContexteDossier.TableBanque.DeleteEnregistrements(banques);
            }
            //On désactive aussi les banques non supprimées
            BRIDATOEnrBanque[] banquesNonSupprimees = ContexteDossier.TableBanque.enregistrements
                .Where(b => idsBanquesUtilisees.Any(id => id == b.idId))
                .ToArray();

            foreach (var banque in banquesNonSupprimees) {
                banque.bActive = false;
            }
            ContexteDossier.TableBanque.SauvegardeEnregistrements(banquesNonSupprimees);

        }

        public Banque RecupBanque(long id) { return ContexteDossier.TableBanque.SelectUneEntite(id); }
        public Banque[] RecupBanques() { return ContexteDossier.TableBanque.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the IBAN and BIC pair, in that order.
        /// </summary>
        public Banque RecupBanqueParIndex(string iban, string bic) {
            return ContexteDossier.TableBanque.SelectUneEntite(iban, bic);
        }
        public Banque SauverBanque(Banque entite) { return ContexteDossier.TableBanque.SauvegardeEnregistrement(entite); }
        /// <summary>
        /// Deletes by id without looking at the declaration, payment, stoppage or setting rows that
        /// refer to the bank. Only SupprimerBanquesInutilisees checks those references.
        /// </summary>
        public bool SupprimerBanque(long id) { return ContexteDossier.TableBanque.DeleteEnregistrement(id); }

        public BaseAssujettie RecupBaseAssujettie(long id) {
            return ContexteDossier.TableBaseAssujettie.SelectUneEntite(id);
        }
        public BaseAssujettie[] RecupBaseAssujetties() { return ContexteDossier.TableBaseAssujettie.RecupererToutesEntites(); }
        public BaseAssujettie[] RecupBaseAssujettiesParVersementId(long versementId) {
            return ContexteDossier.TableBaseAssujettie.SelectEntitesParVersementId(versementId);
        }
        public BaseAssujettie[] RecupBaseAssujettiesParAffiliationPrevId(long affiliationPrevId) {
            return ContexteDossier.TableBaseAssujettie.SelectEntitesParAffiliationPrevId(affiliationPrevId);
        }
        public BaseAssujettie SauverBaseAssujettie(BaseAssujettie entite, bool copiePropSaisie) {
            return ContexteDossier.TableBaseAssujettie.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerBaseAssujettie(long id) { return ContexteDossier.TableBaseAssujettie.DeleteEnregistrement(id); }

        public BaseAssujRegVieillATort RecupBaseAssujRegVieillATort(long id) {
            return ContexteDossier.TableBaseAssujRegVieillATort.SelectUneEntite(id);
        }
        public BaseAssujRegVieillATort[] RecupBaseAssujRegVieillATorts() { return ContexteDossier.TableBaseAssujRegVieillATort.RecupererToutesEntites(); }
        public BaseAssujRegVieillATort[] RecupBaseAssujRegVieillATortsParVersementId(long versementId) {
            return ContexteDossier.TableBaseAssujRegVieillATort.SelectEntitesParVersementId(versementId);
        }
        public BaseAssujRegVieillATort SauverBaseAssujRegVieillATort(BaseAssujRegVieillATort entite) {
            return ContexteDossier.TableBaseAssujRegVieillATort.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerBaseAssujRegVieillATort(long id) { return ContexteDossier.TableBaseAssujRegVieillATort.DeleteEnregistrement(id); }

        public BaseAssujRetraiteATort RecupBaseAssujRetraiteATort(long id) {
            return ContexteDossier.TableBaseAssujRetraiteATort.SelectUneEntite(id);
        }
        public BaseAssujRetraiteATort[] RecupBaseAssujRetraiteATorts() { return ContexteDossier.TableBaseAssujRetraiteATort.RecupererToutesEntites(); }
        /// <summary>
        /// Lookup by the per-affiliation parent id. RecupBaseAssujRetraiteATortParDsnId further
        /// down uses the same link.
        /// </summary>
        public BaseAssujRetraiteATort[] RecupBaseAssujRetraiteATortsParPerAffilRetraiteATortId(long perAffilRetraiteATortId) {
            return ContexteDossier.TableBaseAssujRetraiteATort.SelectEntitesParPerAffilRetraiteATortId(perAffilRetraiteATortId);
        }
        public BaseAssujRetraiteATort SauverBaseAssujRetraiteATort(BaseAssujRetraiteATort entite) {
            return ContexteDossier.TableBaseAssujRetraiteATort.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerBaseAssujRetraiteATort(long id) { return ContexteDossier.TableBaseAssujRetraiteATort.DeleteEnregistrement(id); }

        /// <summary>
        /// Search list of fee beneficiaries with one entry per name, first name, SIREN and NIC,
        /// compared after trimming and in lower case. Rows are read from the highest DSN id down,
        /// so the first one seen for a key, meaning the one from the most recent DSN, is the one
        /// kept.
        /// </summary>
        public BeneficiaireHonoraire[] RecupListeRechercheBeneficiaireHonoraire() {
            // The table is reloaded so that deduplication works on every stored beneficiary,
            // across all DSNs.
            ContexteDossier.TableBeneficiaireHonoraire.recupAll();
            // Maps each normalised key to the detached copy kept for it. ContainsKey decides
            // whether a row is the first one seen for its key.
            Dictionary<string, BRIDATOEnrBeneficiaire_honoraire> enrs = new Dictionary<string, BRIDATOEnrBeneficiaire_honoraire>();

            // OrderByDescending is a stable sort, so two rows with the same idDsn keep their table
            // order and the earlier one wins. Example: ' Abc ' in DSN 5 and 'abc' in DSN 3 both
            // give a key starting 'abc;', so only the DSN 5 row is copied. ToLower follows the
            // current culture, so the grouping can change with the machine's culture settings.
            foreach (BRIDATOEnrBeneficiaire_honoraire b in ContexteDossier.TableBeneficiaireHonoraire.enregistrements.OrderByDescending(b => b.idDsn)) {
                // This assumes sNom, sPrenom, sSiren and sNic are not null, because Trim() is
                // called on each of them.
                string cle = b.sNom.Trim().ToLower() + ";" + b.sPrenom.Trim().ToLower() + ";" + b.sSiren.Trim().ToLower() + ";" +
                    b.sNic.Trim().ToLower();
                //Si c'est un doublon on ne prend que le plus recent!
                if (!enrs.ContainsKey(cle)) {
                    // The copy has zero for its id, its DSN and its vintage year, so it is
                    // detached from any stored record. Key fields are stored trimmed but keep
                    // their original case.
                    enrs.Add(cle, new BRIDATOEnrBeneficiaire_honoraire() {
                        idId = 0, idDsn = 0, iMillesime = 0, rTvaDroitAuteur = b.rTvaDroitAuteur,
                        sCodeDistribution = b.sCodeDistribution, sCodePostal = b.sCodePostal, sCodeTaux = b.sCodeTaux, sCpltLoc = b.sCpltLoc,
                        sInsee = b.sInsee, sLibVoie = b.sLibVoie, sLocalite = b.sLocalite, sNic = b.sNic.Trim(), sNom = b.sNom.Trim(),
                        sPays = b.sPays, sPrenom = b.sPrenom.Trim(), sQualite = b.sQualite, sRaisonSociale = b.sRaisonSociale,
                        sServiceDistrib = b.sServiceDistrib, sSiren = b.sSiren.Trim()
                    });
                }
            }

            // The copies are converted to entities from the dictionary's values. The order in
            // which a dictionary enumerates them is not guaranteed to follow the descending DSN
            // order.
            return BRIDATOTableBeneficiaire_honoraire.EnrsToEntites(enrs.Values);
        }

        public BeneficiaireHonoraire RecupBeneficiaireHonoraire(long id) {
            return ContexteDossier.TableBeneficiaireHonoraire.SelectUneEntite(id);
        }
        public BeneficiaireHonoraire[] RecupBeneficiaireHonoraires() { return ContexteDossier.TableBeneficiaireHonoraire.RecupererToutesEntites(); }
        /// <summary>
        /// Five-part key: name, first name, SIREN, NIC and DSN id. These are the identity fields
        /// used by the search list above, plus the DSN.
        /// </summary>
        public BeneficiaireHonoraire RecupBeneficiaireHonoraireParIndex(string nom, string prenom, string siren, string nic, long dsnId) {
            return ContexteDossier.TableBeneficiaireHonoraire.SelectUneEntite(
                nom, prenom, siren, nic, dsnId
            );
        }
        public BeneficiaireHonoraire[] RecupBeneficiaireHonorairesParDsnId(long dsnId) {
            return ContexteDossier.TableBeneficiaireHonoraire.SelectEntitesParDsnId(dsnId);
        }
        public BeneficiaireHonoraire SauverBeneficiaireHonoraire(BeneficiaireHonoraire entite) {
            return ContexteDossier.TableBeneficiaireHonoraire.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerBeneficiaireHonoraire(long id) { return ContexteDossier.TableBeneficiaireHonoraire.DeleteEnregistrement(id); }

        /// <summary>
        /// Deletes the contribution slips of every declaration contract-fund pair that belongs to
        /// the given DSN and points to the given fund contract. It returns true even when nothing
        /// matched.
        /// </summary>
        public bool SupprimerBordereauCotisationDsn(long dsnId, long contratCaisseId) {
            // Ids of the DSN's fund declarations. When the DSN has none, the list is empty and is
            // passed on as it is.
            List<long> idsDc = ContexteDossier.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId)
                .Select(c => c.idId)
                .ToList();

            // Keeps the contract-fund declaration records whose idCc equals the fund contract
            // given. The variable holds whole records, and the loop below reads their idId.
            var idsDcc = ContexteDossier.TableDeclarationContratCaisse.SelectEnrsParDeclarationCaisseId(idsDc)
                .Where(c => c.idCc == contratCaisseId)
                .ToList();

            // One delete call per matching pair, each removing the slips attached to that pair's
            // id. The boolean each call returns is not looked at.
            idsDcc.ForEach(
                (BRIDATOEnrDeclaration_contrat_caisse dcc) =>
                    ContexteDossier.TableBordereauCotisation.DeleteParDeclarationContratCaisseId(dcc.idId)
            );

            return true;
        }

        public BordereauCotisation RecupBordereauCotisation(long id) {
            return ContexteDossier.TableBordereauCotisation.SelectUneEntite(id);
        }
        public BordereauCotisation[] RecupBordereauCotisations() { return ContexteDossier.TableBordereauCotisation.RecupererToutesEntites(); }
        /// <summary>
        /// Four-part key: contract-fund declaration, attachment start and end dates, and idCrmReg.
        /// </summary>
        public BordereauCotisation RecupBordereauCotisationParIndex(long declarationContratCaisseId, string dateDebRatt, string dateFinRatt, string idCrmReg) {
            return ContexteDossier.TableBordereauCotisation.SelectUneEntite(
                declarationContratCaisseId, dateDebRatt, dateFinRatt, idCrmReg
            );
        }
        public BordereauCotisation[] RecupBordereauCotisationsParDeclarationContratCaisseId(long declarationContratCaisseId) {
            return ContexteDossier.TableBordereauCotisation.SelectEntitesParDeclarationContratCaisseId(declarationContratCaisseId);
        }
        public BordereauCotisation SauverBordereauCotisation(BordereauCotisation entite) {
            return ContexteDossier.TableBordereauCotisation.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerBordereauCotisation(long id) { return ContexteDossier.TableBordereauCotisation.DeleteEnregistrement(id); }

        public Caisse RecupCaisse(long id) { return ContexteDossier.TableCaisse.SelectUneEntite(id); }
        public Caisse[] RecupCaisses() { return ContexteDossier.TableCaisse.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the organisation id followed by the delegate.
        /// </summary>
        public Caisse RecupCaisseParIndex(string opsId, string delegataire) {
            return ContexteDossier.TableCaisse.SelectUneEntite(
                opsId, delegataire
            );
        }
        public Caisse SauverCaisse(Caisse entite) { return ContexteDossier.TableCaisse.SauvegardeEnregistrement(entite); }
        public bool SupprimerCaisse(long id) {
            return ContexteDossier.TableCaisse.DeleteEnregistrement(id);
        }

        public ChangementAdhesion RecupChangementAdhesion(long id) {
            return ContexteDossier.TableChangementAdhesion.SelectUneEntite(id);
        }
        public ChangementAdhesion[] RecupChangementAdhesions() { return ContexteDossier.TableChangementAdhesion.RecupererToutesEntites(); }
        public ChangementAdhesion[] RecupChangementAdhesionsParDeclarationContratCaisseId(long declarationContratCaisseId) {
            return ContexteDossier.TableChangementAdhesion.SelectEntitesParDeclarationContratCaisseId(declarationContratCaisseId);
        }
        public ChangementAdhesion SauverChangementAdhesion(ChangementAdhesion entite) {
            return ContexteDossier.TableChangementAdhesion.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerChangementAdhesion(long id) { return ContexteDossier.TableChangementAdhesion.DeleteEnregistrement(id); }

        /// <summary>
        /// Same deduplication as for beneficiaries, with the key being the contact name in lower
        /// case only, without trimming. The most recent DSN wins, and the id and DSN are reset to
        /// zero.
        /// </summary>
        public ContactDsn[] RecupListeRechercheContactDsn() {
            ContexteDossier.TableContactDsn.recupAll();
            Dictionary<string, BRIDATOEnrContact_dsn> enrs = new Dictionary<string, BRIDATOEnrContact_dsn>();

            // Example: 'Abc' in DSN 9 and 'ABC' in DSN 4 share the key 'abc', so only the DSN 9
            // contact is returned, with its own mail and phone.
            foreach (BRIDATOEnrContact_dsn c in ContexteDossier.TableContactDsn.enregistrements.OrderByDescending(b => b.idDsn)) {
                // sNom must not be null, since ToLower is called on it. ToLower follows the
                // current culture.
                string cle = c.sNom.ToLower();
                //Si c'est un doublon on ne prend que le plus recent!
                if (!enrs.ContainsKey(cle)) {
                    // Only mail, name, phone and type are copied. Every other field of the new
                    // record keeps its default value.
                    enrs.Add(
                        cle,
                        new BRIDATOEnrContact_dsn() {
                            idId = 0, idDsn = 0, sMail = c.sMail, sNom = c.sNom, sTel = c.sTel, sType = c.sType
                        }
                    );
                }
            }

            // The dictionary's values are turned into entities in the dictionary's own enumeration
            // order, not sorted by name.
            return BRIDATOTableContact_dsn.EnrsToEntites(enrs.Values);
        }

        public CoordsBancairesSpec RecupCoordsBancairesSpec(long id) { return ContexteDossier.TableCoordsBancairesSpec.SelectUneEntite(id); }
        public CoordsBancairesSpec[] RecupCoordsBancairesSpecs() { return ContexteDossier.TableCoordsBancairesSpec.RecupererToutesEntites(); }
        public CoordsBancairesSpec[] RecupCoordsBancairesSpecsParDsnId(long dsnId) {
            return ContexteDossier.TableCoordsBancairesSpec.SelectEntitesParDsnId(dsnId);
        }
        public CoordsBancairesSpec SauverCoordsBancairesSpec(CoordsBancairesSpec entite) {
            return ContexteDossier.TableCoordsBancairesSpec.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerCoordsBancairesSpec(long id) { return ContexteDossier.TableCoordsBancairesSpec.DeleteEnregistrement(id); }

        public CpltOeth RecupCpltOeth(long id) { return ContexteDossier.TableCpltOeth.SelectUneEntite(id); }
        public CpltOeth[] RecupCpltOeths() { return ContexteDossier.TableCpltOeth.RecupererToutesEntites(); }
        public CpltOeth[] RecupCpltOethsParDsnId(long dsnId) {
            return ContexteDossier.TableCpltOeth.SelectEntitesParDsnId(dsnId);
        }
        public CpltOeth SauverCpltOeth(CpltOeth entite) {
            return ContexteDossier.TableCpltOeth.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerCpltOeth(long id) { return ContexteDossier.TableCpltOeth.DeleteEnregistrement(id); }

        public DeclarationModifContrat RecupDeclarationModifContrat(long id) {
            return ContexteDossier.TableDeclarationModifContrat.SelectUneEntite(id);
        }
        public DeclarationModifContrat[] RecupDeclarationModifContrats() { return ContexteDossier.TableDeclarationModifContrat.RecupererToutesEntites(); }
        public DeclarationModifContrat[] RecupDeclarationModifContratsParLieuTravailId(long lieuTravailId) {
            return ContexteDossier.TableDeclarationModifContrat.SelectEntitesParLieuTravailId(lieuTravailId);
        }
        /// <summary>
        /// Takes a contract id and a DSN id, not a declaration contract id, and passes both to the
        /// table.
        /// </summary>
        public DeclarationModifContrat[] RecupDeclarationModifContratsParDeclarationContratId(long contratId, long dsnId) {
            return ContexteDossier.TableDeclarationModifContrat.SelectEntitesParDeclarationContratId(
                contratId, dsnId
            );
        }
        public DeclarationModifContrat SauverDeclarationModifContrat(DeclarationModifContrat entite) {
            return ContexteDossier.TableDeclarationModifContrat.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationModifContrat(long id) { return ContexteDossier.TableDeclarationModifContrat.DeleteEnregistrement(id); }

        public DonneesPreceDecl RecupDonneesPreceDecl(long id) { return ContexteDossier.TableDonneesPreceDecl.SelectUneEntite(id); }
        public DonneesPreceDecl[] RecupDonneesPreceDecls() { return ContexteDossier.TableDonneesPreceDecl.RecupererToutesEntites(); }
        public DonneesPreceDecl[] RecupDonneesPreceDeclsParDeclarationContratId(long declarationContratId) {
            return ContexteDossier.TableDonneesPreceDecl.SelectEntitesParDeclarationContratId(declarationContratId);
        }
        public DonneesPreceDecl SauverDonneesPreceDecl(DonneesPreceDecl entite) {
            return ContexteDossier.TableDonneesPreceDecl.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDonneesPreceDecl(long id) { return ContexteDossier.TableDonneesPreceDecl.DeleteEnregistrement(id); }

        public EltRevenuNet RecupEltRevenuNet(long id) { return ContexteDossier.TableEltRevenuNet.SelectUneEntite(id); }
        public EltRevenuNet[] RecupEltRevenuNets() { return ContexteDossier.TableEltRevenuNet.RecupererToutesEntites(); }
        public EltRevenuNet[] RecupEltRevenuNetsParVersementId(long versementId) {
            return ContexteDossier.TableEltRevenuNet.SelectEntitesParVersementId(versementId);
        }
        public EltRevenuNet SauverEltRevenuNet(EltRevenuNet entite, bool copiePropSaisie) {
            return ContexteDossier.TableEltRevenuNet.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerEltRevenuNet(long id) { return ContexteDossier.TableEltRevenuNet.DeleteEnregistrement(id); }

        public EtablissementMillesime RecupEtablissementMillesime(long id) {
            return ContexteDossier.TableEtablissementMillesime.SelectUneEntite(id);
        }
        public EtablissementMillesime[] RecupEtablissementMillesimes() { return ContexteDossier.TableEtablissementMillesime.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the year together with the establishment id.
        /// </summary>
        public EtablissementMillesime RecupEtablissementMillesimeParIndex(int annee, long etablissementId) {
            return ContexteDossier.TableEtablissementMillesime.SelectUneEntite(
                annee, etablissementId
            );
        }
        public EtablissementMillesime[] RecupEtablissementMillesimesParEtablissementId(long etablissementId) {
            return ContexteDossier.TableEtablissementMillesime.SelectEntitesParEtablissementId(etablissementId);
        }
        public EtablissementMillesime SauverEtablissementMillesime(EtablissementMillesime entite) {
            return ContexteDossier.TableEtablissementMillesime.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerEtablissementMillesime(long id) { return ContexteDossier.TableEtablissementMillesime.DeleteEnregistrement(id); }

        /// <summary>
        /// The fees of a DSN are reached through its beneficiaries. The parameter is the DSN id,
        /// despite its name.
        /// </summary>
        public Honoraire[] RecupHonorairesParDsnId(long lieId) {
            // The DSN's beneficiary ids are passed as a lazy sequence straight to the fee lookup.
            // A DSN without beneficiaries gives an empty sequence.
            return ContexteDossier.TableHonoraire.SelectEntitesParBeneficiaireHonoraireId(
                ContexteDossier.TableBeneficiaireHonoraire.SelectEnrsParDsnId(lieId).Select(b => b.idId)
            )
                .ToArray();
        }

        public Honoraire RecupHonoraire(long id) { return ContexteDossier.TableHonoraire.SelectUneEntite(id); }
        public Honoraire[] RecupHonoraires() { return ContexteDossier.TableHonoraire.RecupererToutesEntites(); }
        /// <summary>
        /// Three-part key: fee type, code and beneficiary id.
        /// </summary>
        public Honoraire RecupHonoraireParIndex(string typeHonoraire, string code, long beneficiaireHonoraireId) {
            return ContexteDossier.TableHonoraire.SelectUneEntite(
                typeHonoraire, code, beneficiaireHonoraireId
            );
        }
        public Honoraire[] RecupHonorairesParBeneficiaireHonoraireId(long beneficiaireHonoraireId) {
            return ContexteDossier.TableHonoraire.SelectEntitesParBeneficiaireHonoraireId(beneficiaireHonoraireId);
        }
        public Honoraire SauverHonoraire(Honoraire entite) {
            return ContexteDossier.TableHonoraire.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerHonoraire(long id) { return ContexteDossier.TableHonoraire.DeleteEnregistrement(id); }

        /// <summary>
        /// Returns true when the contract is not declared in this DSN, since there are then no
        /// service lines to delete.
        /// </summary>
        public bool SupprimerLignesServiceDuContrat(long contratId, long dsnId) {
            // Cette methode permet de supprimer les LignesService de la DeclarationContrat
            BRIDATOEnrDeclaration_contrat declCt = contexteDossier.TableDeclarationContrat.SelectUnEnregistrement(contratId, dsnId);
            if (declCt == null) {
                // Pas de DeclarationContrat -> Pas de LigneService
                return true;
            }

            // Otherwise the result is that of the table's bulk delete of every service line under
            // the declaration contract's id.
            return contexteDossier.TableLigneService.DeleteParDeclarationContratId(declCt.idId);
        }

        public LigneService RecupLigneService(long id) { return ContexteDossier.TableLigneService.SelectUneEntite(id); }
        public LigneService[] RecupLigneServices() { return ContexteDossier.TableLigneService.RecupererToutesEntites(); }
        public LigneService[] RecupLigneServicesParDeclarationContratId(long declarationContratId) {
            return ContexteDossier.TableLigneService.SelectEntitesParDeclarationContratId(declarationContratId);
        }
        public LigneService SauverLigneService(LigneService entite) {
            return ContexteDossier.TableLigneService.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerLigneService(long id) { return ContexteDossier.TableLigneService.DeleteEnregistrement(id); }

        /// <summary>
        /// Transforme une liste de DeclarationModifContrat au format d'entités avec dates regroupées par rubriques, en liste de ListeDeclarationModifContrat
        /// </summary>
        private IEnumerable<ListeDeclarationModifContrat> DeclarationModifContratToListeDeclarationModifContrat(IEnumerable<DeclarationModifContrat> liste) {
            // Lines are collected here and found again by a linear search on declaration contract
            // id and rubric, so the cost grows with the number of lines.
            List<ListeDeclarationModifContrat> listeRetournee = new List<ListeDeclarationModifContrat>();
            // Count() enumerates the input. An empty input returns an empty list before any
            // database read.
            if (liste.Count() == 0) { return listeRetournee; }

            // All declaration contracts of the DSNs concerned are loaded in a single call. Each
            // modification is then matched in memory on the pair (DSN, contract).
            BRIDATOEnrDeclaration_contrat[] declCts = ContexteDossier.TableDeclarationContrat.SelectEnrsParDsnId(
                liste.Select(l => l.DsnId).Distinct()
            );

            // The work-place property has no attribute lookup of its own here. It is forced onto
            // rubric S21.G00.41.013, while every other property takes its first RubriqueDsn
            // attribute from bloc S21.G00.41, skipping rubrics .001 and .028.
            string proprieteLt = ObjectHelper.GetPropertyName(() => liste.First().LieuTravailId);
            // Created once and reused for every modification, so each work-place value is filed
            // under the same rubric code.
            RubriqueDsnAttribute attributRubDsnLt = new RubriqueDsnAttribute("S21.G00.41.013");
            // Modifications are handled in input order. When two of them share a declaration
            // contract, a rubric and a date, the value from the earlier one is kept and the later
            // one is skipped.
            foreach (DeclarationModifContrat modifContrat in liste) {

                // Linear search in the preloaded array on the pair (DSN id, contract id). The
                // first matching record is used.
                BRIDATOEnrDeclaration_contrat declCt = declCts
                    .FirstOrDefault(d => d.idDsn == modifContrat.DsnId && d.idCt == modifContrat.ContratId);

                // A modification whose contract is not declared in that DSN is skipped without
                // error.
                if (declCt == null) { continue; }

                // Reflection does not guarantee the order of GetProperties, and that order decides
                // which property wins when two properties map to the same rubric and date.
                foreach (PropertyInfo pi in typeof(DeclarationModifContrat).GetProperties()) {

                    // The work-place property is recognised by its name, not by an attribute.
                    // Every other property is matched by its RubriqueDsn attributes.
                    RubriqueDsnAttribute attributRubDsn = pi.Name == proprieteLt ? attributRubDsnLt :
                        pi.GetCustomAttributes(typeof(RubriqueDsnAttribute), true).Cast<RubriqueDsnAttribute>()
                        .FirstOrDefault(r => r.Bloc == "S21.G00.41" && r.Rubrique != "S21.G00.41.001" && r.Rubrique != "S21.G00.41.028");
                    // A property with no attribute in bloc S21.G00.41, other than the two excluded
                    // rubrics, yields no line.
                    if (attributRubDsn == null) { continue; }

                    //On ne retient pas les modifs non renseignées
                    object valeur = pi.GetValue(modifContrat, null);
                    // A property counts as not filled in when it is null, when it is an Int64
                    // equal to zero, or when it converts to an empty string. A zero identifier,
                    // such as a work place of 0, therefore produces no line.
                    if (valeur == null) { continue; }

                    // The exact type test means only a long zero is skipped. An int zero or a
                    // double zero carries on and becomes the text '0'.
                    if (valeur.GetType() == typeof(Int64) && (Int64)valeur == 0) { continue; }

                    string valeurStr;
                    // Boxing a double? that has a value gives a double, never a double?, so in
                    // practice this branch is not where numbers are converted. Numbers go through
                    // ToString() below, which follows the current culture, and that matches the
                    // CurrentCulture parse used on the way back.
                    if (valeur.GetType() == typeof(double?)) {
                        double? valeurRembobinee = (double?)valeur;
                        valeurStr = valeurRembobinee != null ? valeurRembobinee.Value.ToString() : String.Empty;
                    }
                    else if (valeur.GetType() == typeof(string)) {
                        // Strings pass through as they are, with no trimming, so a value made only
                        // of spaces is kept.
                        valeurStr = (string)valeur;
                    }
                    else {
                        // Every other type uses its own ToString, which for numbers follows the
                        // current culture. For example, the double 1.5 becomes '1,5' under a
                        // French culture.
                        valeurStr = valeur.ToString();
                    }


                    // At this point only null or empty text is dropped.
                    if (String.IsNullOrEmpty(valeurStr)) { continue; }

                    // There is one line per (declaration contract, rubric). When a date already
                    // exists on that line, the later property that maps to the same rubric is
                    // ignored, so the first property in reflection order wins for a given date.
                    ListeDeclarationModifContrat ldmc = listeRetournee
                        .FirstOrDefault(l => l.DeclarationContratId == declCt.idId && l.Rubrique == attributRubDsn.Rubrique);
                    // The first value for a (declaration contract, rubric) pair creates the line
                    // and adds it at once, so later modifications find it and extend it.
                    if (ldmc == null) {
                        ldmc = new ListeDeclarationModifContrat { DeclarationContratId = declCt.idId, Rubrique = attributRubDsn.Rubrique };
                        listeRetournee.Add(ldmc);
                    }
                    else if (ldmc.DateValeursDictionary.Any(t => t.Item1 == modifContrat.DateModif)) {
                        //La date de modif existe déjà, pas besoin d'aller plus loin que le premier attribut de ce type de rubrique
                        continue;
                    }

                    // Values are stored as (date, text) tuples in arrival order. The reverse
                    // conversion sorts them by date before it rebuilds records.
                    ldmc.DateValeursDictionary.Add(new Tuple<string, string>(modifContrat.DateModif, valeurStr));

                    // On the line, the recalculation depth date keeps the greatest value seen, by
                    // ordinal string comparison. This is correct for yyyyMMdd strings: 20230301
                    // beats 20230115.
                    if (!String.IsNullOrEmpty(modifContrat.DateProfondeurRecalcul)) {
                        if (String.IsNullOrEmpty(ldmc.DateProfondeurRecalcul) || String.Compare(modifContrat.DateProfondeurRecalcul, ldmc.DateProfondeurRecalcul) > 0) {
                            ldmc.DateProfondeurRecalcul = modifContrat.DateProfondeurRecalcul;
                        }
                    }
                }
            }

            // A line exists only once a value has been added to it, so no line comes back with an
            // empty set of dates.
            return listeRetournee;
        }
        /// <summary>
        /// Transforme une liste de ListeDeclarationModifContrat au format d'entités avec dates regroupées par rubriques, en liste de DeclarationModifContrat
        /// </summary>
        private IEnumerable<DeclarationModifContrat> ListeDeclarationModifContratToDeclarationModifContrat(IEnumerable<ListeDeclarationModifContrat> liste) {
            // This is the same rubric code the forward conversion gives to the work place, so a
            // line built there maps back to LieuTravailId here.
            RubriqueDsnAttribute attLieuTravail = new RubriqueDsnAttribute("S21.G00.41.013");

            // Work places are loaded once so that the rubric S21.G00.41.013 values can be resolved
            // in memory inside the loop.
            ContexteDossier.TableLieuTravail.recupAll();

            List<DeclarationModifContrat> listeRetournee = new List<DeclarationModifContrat>();
            // Each dated value becomes its own record carrying a single rubric value. Lines are
            // not merged, so a contract with three rubrics changed on one date yields three
            // records with that date.
            foreach (ListeDeclarationModifContrat item in liste) {

                // The declaration contract supplies the contract and DSN ids copied into each
                // rebuilt record.
                BRIDATOEnrDeclaration_contrat declCt = ContexteDossier.TableDeclarationContrat.SelectUnEnregistrement(item.DeclarationContratId);

                // Reset for each line rather than for each contract. When a contract has several
                // rubric lines, one record per line carries the depth date.
                bool firstDateEnregistree = true;

                //On boucle sur les dates associées aux valeurs
                foreach (Tuple<string, string> dateValeur in item.DateValeursDictionary.OrderBy(t => t.Item1)) {

                    // A date with empty text yields no record, and the depth date then goes to the
                    // next date that does yield one.
                    if (String.IsNullOrEmpty(dateValeur.Item2)) { continue; }

                    // Every rebuilt record gets Id 0. The contract and DSN ids come from the
                    // declaration contract, and the date comes from the tuple.
                    DeclarationModifContrat declModifCt = new DeclarationModifContrat() { Id = 0, ContratId = declCt.idCt, DsnId = declCt.idDsn, DateModif = dateValeur.Item1 };

                    // Only the first record produced for a line carries the recalculation depth
                    // date, that is, the earliest date that has a non-empty value.
                    if (firstDateEnregistree) {
                        //On affecte DateProfondeurRecalcul à la premiere occurence
                        declModifCt.DateProfondeurRecalcul = item.DateProfondeurRecalcul;

                        firstDateEnregistree = false;
                    }

                    // For the work-place rubric, the value must parse as a long and match an
                    // existing work place id. Otherwise an exception stops the whole conversion,
                    // and with it the save that called it.
                    if (item.Rubrique == attLieuTravail.Rubrique) {

                        long idLieu;
                        // Example: '42' parses to 42 and is accepted only when a work place with
                        // Id 42 is among the loaded rows. 'abc' fails the parse, gives null, and
                        // leads to the exception.
                        LieuTravail lt = long.TryParse(dateValeur.Item2, out idLieu) ? ContexteDossier.TableLieuTravail.Entites.FirstOrDefault(l => l.Id == idLieu) : null;
                        if (lt != null) {
                            declModifCt.LieuTravailId = lt.Id;
                        }
                        else {
                            throw new Exception(String.Format("Aucun lieu de travail trouvé avec le code {0}", dateValeur.Item2));
                        }
                    }
                    else {
                        //On boucle sur les propriétés de DeclarationModifContrat
                        foreach (PropertyInfo pi in typeof(DeclarationModifContrat).GetProperties()) {

                            // The value is written into the first property whose attribute carries
                            // this rubric, and the loop then breaks. Double? is parsed with the
                            // current culture, Int32? with the default parse, and strings are
                            // copied as they are. Any other type needs a public static
                            // Parse(string), or an exception is thrown.
                            if (pi.GetCustomAttributes(typeof(RubriqueDsnAttribute), true).FirstOrDefault(r => ((RubriqueDsnAttribute)r).Rubrique == item.Rubrique) != null) {
                                //On a bien un attribut d'entité avec attribut de rubrique de la bonne rubrique
                                if (pi.PropertyType == typeof(Double?)) {
                                    // CurrentCulture mirrors the ToString used when the lines were
                                    // built, so '1,5' read on a French-culture machine gives 1.5.
                                    // The empty-text test cannot be true here, since empty values
                                    // were skipped above.
                                    pi.SetValue(declModifCt, !String.IsNullOrEmpty(dateValeur.Item2) ? (Double?)Double.Parse(dateValeur.Item2, CultureInfo.CurrentCulture) : null, null);
                                }
                                else if (pi.PropertyType == typeof(String)) {
                                    pi.SetValue(declModifCt, dateValeur.Item2, null);
                                }
                                else if (pi.PropertyType == typeof(Int32?)) {
                                    // Int32.Parse without a culture argument uses the current one.
                                    // '12' gives 12, while text such as '12,5' throws
                                    // FormatException, which stops the whole conversion.
                                    pi.SetValue(declModifCt, !String.IsNullOrEmpty(dateValeur.Item2) ? (Int32?)Int32.Parse(dateValeur.Item2) : null, null);
                                }
                                else {
                                    //On essaie de parser la valeur dans une propriété qui accepte la méthode "Parse"
                                    MethodInfo methodParse = pi.PropertyType.GetMethod("Parse", new Type[] { typeof(String) });
                                    if (methodParse == null) {
                                        // Nullable types other than the two handled above end up
                                        // here, because Nullable<T> has no Parse(string) of its
                                        // own.
                                        throw new Exception(String.Format("Impossible de parser {0}", pi.PropertyType.Name));
                                    }
                                    // Parse is static, so the target is null. An exception thrown
                                    // by Parse comes back wrapped in a TargetInvocationException.
                                    pi.SetValue(declModifCt, methodParse.Invoke(null, new object[] { dateValeur.Item2 }), null);

                                }
                                // Stops at the first property that carries the rubric, so a value
                                // is written at most once.
                                break;
                            }
                        }

                    }
                    // The record is added even when no property carries the rubric. It then holds
                    // only its ids, its date and possibly the depth date.
                    listeRetournee.Add(declModifCt);
                }
            }
            return listeRetournee;
        }

        /// <summary>
        /// Converts every modification of the DSN in one pass, so the lines of all its declaration
        /// contracts come back together.
        /// </summary>
        public ListeDeclarationModifContrat[] RecupListeDeclarationModifContratsParDsnId(long dsnId) {
            return DeclarationModifContratToListeDeclarationModifContrat(
                    ContexteDossier.TableDeclarationModifContrat.SelectEntitesParDsnId(dsnId)
                )
                .ToArray();
        }

        public ListeDeclarationModifContrat[] RecupListeDeclarationModifContrats(long declarationContratId) {
            // The lines are rebuilt from every modification of the DSN that belong to the same
            // contract as the declaration contract given.
            BRIDATOEnrDeclaration_contrat declCt = ContexteDossier.TableDeclarationContrat.SelectUnEnregistrement(declarationContratId);

            // Loads every modification of the DSN, then keeps in memory those that belong to the
            // contract.
            DeclarationModifContrat[] modifsCt =
                ContexteDossier.TableDeclarationModifContrat.SelectEntitesParDsnId(declCt.idDsn).Where(o => o.ContratId == declCt.idCt).ToArray();

            return DeclarationModifContratToListeDeclarationModifContrat(modifsCt)
                .ToArray();
        }

        /// <summary>
        /// Save by replacement. For each declaration contract, all existing modifications are
        /// deleted first and the regrouped values are then written, so a rubric or date missing
        /// from the input disappears from storage. If the conversion throws partway, the
        /// modifications of the contracts already handled have been replaced, while the current
        /// contract keeps its old records, since its values are converted before the delete.
        /// </summary>
        public void SauverListeDeclarationModifContrats(ListeDeclarationModifContrat[] d) {
            // An empty array does nothing, so it deletes nothing.
            if (d.Count() == 0) { return; }

            // Grouping by declaration contract makes the delete below run once per contract, even
            // when several rubric lines are given for it.
            foreach (var lot in d.GroupBy(l => l.DeclarationContratId)) {
                var modifs = ListeDeclarationModifContratToDeclarationModifContrat(lot).ToList();
                SupprimerListeDeclarationModifContrat(lot.Key);
                // All rebuilt records of the contract, each with Id 0, are written in one bulk
                // call.
                ContexteDossier.TableDeclarationModifContrat.SauvegardeEnregistrements(modifs);
            }
        }

        /// <summary>
        /// Single-line overload that goes through the same delete-then-write path.
        /// </summary>
        public void SauverListeDeclarationModifContrats(ListeDeclarationModifContrat d) {
            SauverListeDeclarationModifContrats(new List<ListeDeclarationModifContrat> { d }.ToArray());
        }

        /// <summary>
        /// Removes every modification row under the declaration contract. The save above calls it
        /// between the conversion and the write.
        /// </summary>
        public bool SupprimerListeDeclarationModifContrat(long declarationContratId) { return ContexteDossier.TableDeclarationModifContrat.DeleteParDeclarationContratId(declarationContratId); }

        /// <summary>
        /// Both notice lookups take a contract id with a DSN id, or a DSN id alone. Neither one
        /// reloads the table first.
        /// </summary>
        public Preavis[] RecupPreavisParContratDsn(long contratId, long dsnId) {
            return ContexteDossier.TablePreavis.SelectEntitesParContratDsn(contratId, dsnId);
        }
        public Preavis[] RecupPreavisParDsnId(long dsnId) {
            return ContexteDossier.TablePreavis.SelectEntitesParDsnId(dsnId);
        }

        public PerAffilRetraiteATort RecupPerAffilRetraiteATort(long id) { return ContexteDossier.TablePerAffilRetraiteATort.SelectUneEntite(id); }
        public PerAffilRetraiteATort[] RecupPerAffilRetraiteATorts() { return ContexteDossier.TablePerAffilRetraiteATort.RecupererToutesEntites(); }
        public PerAffilRetraiteATort[] RecupPerAffilRetraiteATortsParVersementId(long versementId) {
            return ContexteDossier.TablePerAffilRetraiteATort.SelectEntitesParVersementId(versementId);
        }
        public PerAffilRetraiteATort SauverPerAffilRetraiteATort(PerAffilRetraiteATort entite) {
            return ContexteDossier.TablePerAffilRetraiteATort.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerPerAffilRetraiteATort(long id) { return ContexteDossier.TablePerAffilRetraiteATort.DeleteEnregistrement(id); }

        public RegularisationPas RecupRegularisationPas(long id) { return ContexteDossier.TableRegularisationPas.SelectUneEntite(id); }
        public RegularisationPas[] RecupRegularisationPass() { return ContexteDossier.TableRegularisationPas.RecupererToutesEntites(); }
        public RegularisationPas[] RecupRegularisationPassParVersementId(long versementId) {
            return ContexteDossier.TableRegularisationPas.SelectEntitesParVersementId(versementId);
        }
        public RegularisationPas SauverRegularisationPas(RegularisationPas entite) {
            return ContexteDossier.TableRegularisationPas.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerRegularisationPas(long id) { return ContexteDossier.TableRegularisationPas.DeleteEnregistrement(id); }

        public Titre RecupTitre(long id) { return ContexteDossier.TableTitre.SelectUneEntite(id); }
        public Titre[] RecupTitres() { return ContexteDossier.TableTitre.RecupererToutesEntites(); }
        public Titre[] RecupTitresParDeclarationSalarieId(long declarationSalarieId) {
            return ContexteDossier.TableTitre.SelectEntitesParDeclarationSalarieId(declarationSalarieId);
        }
        public Titre SauverTitre(Titre entite) { return ContexteDossier.TableTitre.SauvegardeEnregistrement(entite); }
        public bool SupprimerTitre(long id) { return ContexteDossier.TableTitre.DeleteEnregistrement(id); }

        /// <summary>
        /// Bulk overload of the save. It returns the table's result array directly, with no reload.
        /// </summary>
        public ValidationVersementOps[] SauverValidationVersementOps(ValidationVersementOps[] entite) {
            return ContexteDossier.TableValidationVersementOps.SauvegardeEnregistrements(entite);
        }
        public ValidationVersementOps RecupValidationVersementOps(long id) { return ContexteDossier.TableValidationVersementOps.SelectUneEntite(id); }
        public ValidationVersementOps[] RecupValidationVersementOpss() { return ContexteDossier.TableValidationVersementOps.RecupererToutesEntites(); }
        public ValidationVersementOps SauverValidationVersementOps(ValidationVersementOps entite) {
            return ContexteDossier.TableValidationVersementOps.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerValidationVersementOps(long id) { return ContexteDossier.TableValidationVersementOps.DeleteEnregistrement(id); }

        /// <summary>
        /// Lookups by DSN walk down the parent chain in memory: DSN, then payment, then
        /// remuneration, then activity. Each intermediate level is materialised with ToList so that
        /// it is read only once. An empty level gives an empty result rather than an error.
        /// </summary>
        public Activite[] RecupActivitesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            // The remuneration ids are gathered across all payments of the DSN before the single
            // activity lookup below.
            IEnumerable<BRIDATOEnrRemuneration> declRem = ContexteDossier.TableRemuneration.SelectEnrsParVersementId(declV.Select(v => v.idId)).ToList();
            // Example: payments 4 and 5 carrying remunerations 10, 11 and 12 lead to every
            // activity whose remuneration id is 10, 11 or 12.
            return ContexteDossier.TableActivite.SelectEntitesParRemunerationId(declRem.Select(r => r.idId)).ToArray();
        }

        public DeclarationSuspensionTravail[] RecupDeclarationSuspensionTravailsParDsnId(long dsnId) {
            return ContexteDossier.TableDeclarationSuspensionTravail.SelectEntitesParDsnId(dsnId);
        }
        public DeclarationModifSalarie[] RecupDeclarationModifSalariesParDsnId(long dsnId) {
            return ContexteDossier.TableDeclarationModifSalarie.SelectEntitesParDsnId(dsnId);
        }
        /// <summary>
        /// Two-level walk: first the fund declarations of the DSN, then the contract-fund
        /// declarations under them.
        /// </summary>
        public DeclarationContratCaisse[] RecupDeclarationContratCaissesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_caisse> declC = ContexteDossier.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableDeclarationContratCaisse.SelectEntitesParDeclarationCaisseId(declC.Select(dc => dc.idId)).ToArray();
        }

        /// <summary>
        /// Private helper shared by RecupAffiliationPrevsParDsnId and
        /// RecupAffilRetraiteATortParDsnId. It returns raw records, so each caller can either
        /// convert them or use their ids.
        /// </summary>
        private BRIDATOEnrAffiliation_prev[] recupEnrAffiliationPrevsParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_caisse> declC = ContexteDossier.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId).ToList();
            IEnumerable<BRIDATOEnrDeclaration_contrat_caisse> declCC = ContexteDossier.TableDeclarationContratCaisse.SelectEnrsParDeclarationCaisseId(declC.Select(dc => dc.idId)).ToList();
            return ContexteDossier.TableAffiliationPrev.SelectEnrsParDeclarationContratCaisseId(declCC.Select(dcc => dcc.idId)).ToArray();
        }
        public AffiliationPrev[] RecupAffiliationPrevsParDsnId(long dsnId) {
            BRIDATOEnrAffiliation_prev[] affiliP = recupEnrAffiliationPrevsParDsnId(dsnId);
            return BRIDATOTableAffiliation_prev.EnrsToEntites(affiliP);
        }
        /// <summary>
        /// Seniority records are reached through the DSN's declaration contracts rather than
        /// through its payments.
        /// </summary>
        public Anciennete[] RecupAnciennetesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_contrat> decl = ContexteDossier.TableDeclarationContrat.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableAnciennete.SelectEntitesParDeclarationContratId(decl.Select(dc => dc.idId)).ToArray();
        }
        /// <summary>
        /// Fund payments are reached through the fund declarations of the DSN.
        /// </summary>
        public VersementOps[] RecupVersementOpssParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_caisse> declC = ContexteDossier.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableVersementOps.SelectEntitesParDeclarationCaisseId(declC.Select(dc => dc.idId)).ToArray();
        }
        /// <summary>
        /// TempsPartielThera records are reached through the DSN's work-stoppage declarations.
        /// </summary>
        public TempsPartielThera[] RecupTempsPartielTherasParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_arret_travail> declA = ContexteDossier.TableDeclarationArretTravail.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableTempsPartielThera.SelectEntitesParDeclarationArretTravailId(declA.Select(dat => dat.idId)).ToArray();
        }
        public RevenuBrut[] RecupRevenuBrutsParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableRevenuBrut.SelectEntitesParVersementId(declV.Select(v => v.idId)).ToArray();
        }
        public EltRevenuNet[] RecupEltRevenuNetsParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableEltRevenuNet.SelectEntitesParVersementId(declV.Select(v => v.idId)).ToArray();
        }
        public Remuneration[] RecupRemunerationsParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableRemuneration.SelectEntitesParVersementId(declV.Select(v => v.idId)).ToArray();
        }
        public Prime[] RecupPrimesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TablePrime.SelectEntitesParVersementId(declV.Select(v => v.idId)).ToArray();
        }
        public DonneesPreceDecl[] RecupDonneesPreceDeclParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_contrat> decl = ContexteDossier.TableDeclarationContrat.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableDonneesPreceDecl.SelectEntitesParDeclarationContratId(decl.Select(dc => dc.idId)).ToArray();
        }
        public Penibilite[] RecupPenibilitesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_contrat> decl = ContexteDossier.TableDeclarationContrat.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TablePenibilite.SelectEntitesParDeclarationContratId(decl.Select(dc => dc.idId)).ToArray();
        }
        /// <summary>
        /// Three-level walk: fund declarations, then fund payments, then their payment components.
        /// </summary>
        public ComposantVersement[] RecupComposantVersementsParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_caisse> declC = ContexteDossier.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId).ToList();
            IEnumerable<BRIDATOEnrVersement_ops> declVo = ContexteDossier.TableVersementOps.SelectEnrsParDeclarationCaisseId(declC.Select(dc => dc.idId)).ToList();
            return ContexteDossier.TableComposantVersement.SelectEntitesParVersementOpsId(declVo.Select(vo => vo.idId)).ToArray();
        }
        /// <summary>
        /// Complements are reached through the subject bases of the DSN's payments.
        /// RecupCotisationProportionnellesParDsnId walks the same two levels.
        /// </summary>
        public CpltBaseAssujettie[] RecupCpltBaseAssujettiesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            IEnumerable<BRIDATOEnrBase_assujettie> declBa = ContexteDossier.TableBaseAssujettie.SelectEnrsParVersementId(declV.Select(v => v.idId)).ToList();
            return ContexteDossier.TableCpltBaseAssujettie.SelectEntitesParBaseAssujettieId(declBa.Select(ba => ba.idId)).ToArray();
        }
        public CotisationProportionnelle[] RecupCotisationProportionnellesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            IEnumerable<BRIDATOEnrBase_assujettie> declBa = ContexteDossier.TableBaseAssujettie.SelectEnrsParVersementId(declV.Select(v => v.idId)).ToList();
            return ContexteDossier.TableCotisationProportionnelle.SelectEntitesParBaseAssujettieId(declBa.Select(ba => ba.idId)).ToArray();
        }
        public CotisationEtablissement[] RecupCotisationEtablissementsParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_caisse> declC = ContexteDossier.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId).ToList();
            IEnumerable<BRIDATOEnrDeclaration_contrat_caisse> declCc = ContexteDossier.TableDeclarationContratCaisse.SelectEnrsParDeclarationCaisseId(declC.Select(dc => dc.idId)).ToList();
            return ContexteDossier.TableCotisationEtablissement.SelectEntitesParDeclarationContratCaisseId(declCc.Select(dcc => dcc.idId)).ToArray();
        }
        /// <summary>
        /// The deepest walk in this group, with four levels: fund declarations, contract-fund
        /// declarations, contribution slips, then aggregated contributions.
        /// </summary>
        public CotisationAgregee[] RecupCotisationAgregeesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_caisse> declC = ContexteDossier.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId).ToList();
            IEnumerable<BRIDATOEnrDeclaration_contrat_caisse> declCc = ContexteDossier.TableDeclarationContratCaisse.SelectEnrsParDeclarationCaisseId(declC.Select(dc => dc.idId)).ToList();
            IEnumerable<BRIDATOEnrBordereau_cotisation> declBc = ContexteDossier.TableBordereauCotisation.SelectEnrsParDeclarationContratCaisseId(declCc.Select(dcc => dcc.idId)).ToList();
            return ContexteDossier.TableCotisationAgregee.SelectEntitesParBordereauCotisationId(declBc.Select(bc => bc.idId)).ToArray();
        }

        public BordereauCotisation[] RecupBordereauCotisationsParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_caisse> declC = ContexteDossier.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId).ToList();
            IEnumerable<BRIDATOEnrDeclaration_contrat_caisse> declCc = ContexteDossier.TableDeclarationContratCaisse.SelectEnrsParDeclarationCaisseId(declC.Select(dc => dc.idId)).ToList();
            return ContexteDossier.TableBordereauCotisation.SelectEntitesParDeclarationContratCaisseId(declCc.Select(dcc => dcc.idId)).ToArray();
        }

        public BaseAssujettie[] RecupBaseAssujettiesParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableBaseAssujettie.SelectEntitesParVersementId(declV.Select(v => v.idId)).ToArray();
        }
        public Titre[] RecupTitresParDsnId(long dsnId) {
            // The employee declarations are not wrapped in ToList here. The sequence is enumerated
            // once, by the Select below.
            IEnumerable<BRIDATOEnrDeclaration_salarie> decl = ContexteDossier.TableDeclarationSalarie.SelectEnrsParDsnId(dsnId);
            return ContexteDossier.TableTitre.SelectEntitesParDeclarationSalarieId(decl.Select(s => s.idId)).ToArray();
        }
        public RegularisationPas[] RecupRegularisationPassParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableRegularisationPas.SelectEntitesParVersementId(declV.Select(v => v.idId)).ToArray();
        }
        /// <summary>
        /// Reuses the private affiliation helper and looks up by the affiliation ids.
        /// </summary>
        public AffilRetraiteATort[] RecupAffilRetraiteATortParDsnId(long dsnId) {
            BRIDATOEnrAffiliation_prev[] affiliP = recupEnrAffiliationPrevsParDsnId(dsnId);
            return ContexteDossier.TableAffilRetraiteATort.SelectEntitesParAffiliationPrevId(affiliP.Select(ap => ap.idId)).ToArray();
        }
        /// <summary>
        /// Private helper shared by the two methods below. One converts the records and the other
        /// uses their ids.
        /// </summary>
        private BRIDATOEnrPer_affil_retraite_a_tort[] recupEnrPerAffilRetraiteATortsParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TablePerAffilRetraiteATort.SelectEnrsParVersementId(declV.Select(v => v.idId)).ToArray();
        }
        public PerAffilRetraiteATort[] RecupPerAffilRetraiteATortParDsnId(long dsnId) {
            BRIDATOEnrPer_affil_retraite_a_tort[] affiliPer = recupEnrPerAffilRetraiteATortsParDsnId(dsnId);
            return BRIDATOTablePer_affil_retraite_a_tort.EnrsToEntites(affiliPer);
        }
        public BaseAssujRetraiteATort[] RecupBaseAssujRetraiteATortParDsnId(long dsnId) {
            BRIDATOEnrPer_affil_retraite_a_tort[] affiliPer = recupEnrPerAffilRetraiteATortsParDsnId(dsnId);
            return ContexteDossier.TableBaseAssujRetraiteATort.SelectEntitesParPerAffilRetraiteATortId(affiliPer.Select(pat => pat.idId)).ToArray();
        }
        public BaseAssujRegVieillATort[] RecupBaseAssujRegVieillATortParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrVersement> declV = ContexteDossier.TableVersement.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableBaseAssujRegVieillATort.SelectEntitesParVersementId(declV.Select(v => v.idId)).ToArray();
        }
        public LigneService[] RecupLigneServiceParDsnId(long dsnId) {
            IEnumerable<BRIDATOEnrDeclaration_contrat> decl = ContexteDossier.TableDeclarationContrat.SelectEnrsParDsnId(dsnId).ToList();
            return ContexteDossier.TableLigneService.SelectEntitesParDeclarationContratId(decl.Select(dc => dc.idId)).ToArray();
        }

        public ComposantVersement RecupComposantVersement(long id) { return ContexteDossier.TableComposantVersement.SelectUneEntite(id); }
        public ComposantVersement[] RecupComposantVersements() { return ContexteDossier.TableComposantVersement.RecupererToutesEntites(); }
        public ComposantVersement[] RecupComposantVersementsParVersementOpsId(long versementOpsId) {
            return ContexteDossier.TableComposantVersement.SelectEntitesParVersementOpsId(versementOpsId);
        }
        public ComposantVersement SauverComposantVersement(ComposantVersement entite, bool copiePropSaisie) {
            return ContexteDossier.TableComposantVersement.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerComposantVersement(long id) { return ContexteDossier.TableComposantVersement.DeleteEnregistrement(id); }

        public ContactDsn RecupContactDsn(long id) { return ContexteDossier.TableContactDsn.SelectUneEntite(id); }
        public ContactDsn[] RecupContactDsns() { return ContexteDossier.TableContactDsn.RecupererToutesEntites(); }
        public ContactDsn[] RecupContactDsnsParDsnId(long dsnId) { return ContexteDossier.TableContactDsn.SelectEntitesParDsnId(dsnId); }
        public ContactDsn SauverContactDsn(ContactDsn entite) {
            return ContexteDossier.TableContactDsn.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerContactDsn(long id) { return ContexteDossier.TableContactDsn.DeleteEnregistrement(id); }

        public Contrat RecupContrat(long id) { return ContexteDossier.TableContrat.SelectUneEntite(id); }
        public Contrat[] RecupContrats() { return ContexteDossier.TableContrat.RecupererToutesEntites(); }
        public Contrat[] RecupContratsParSalarieId(long salarieId) {
            return ContexteDossier.TableContrat.SelectEntitesParSalarieId(salarieId);
        }
        /// <summary>
        /// Contracts can be listed by employee or by establishment.
        /// </summary>
        public Contrat[] RecupContratsParEtablissementId(long etablissementId) {
            return ContexteDossier.TableContrat.SelectEntitesParEtablissementId(etablissementId);
        }
        public Contrat SauverContrat(Contrat entite) {
            return ContexteDossier.TableContrat.SauvegardeEnregistrement(entite);
        }
        /// <summary>
        /// Deletes the contract row alone. SupprimerSalarie reads the contracts to refuse deleting
        /// an employee who still has one.
        /// </summary>
        public bool SupprimerContrat(long id) {
            return ContexteDossier.TableContrat.DeleteEnregistrement(id);
        }

        public ContratCaisse RecupContratCaisse(long id) { return ContexteDossier.TableContratCaisse.SelectUneEntite(id); }
        public ContratCaisse[] RecupContratCaisses() { return ContexteDossier.TableContratCaisse.RecupererToutesEntites(); }
        /// <summary>
        /// Five-part key: establishment, fund, reference, entity and population type.
        /// </summary>
        public ContratCaisse RecupContratCaisseParIndex(long etablissementId, long caisseId, string reference, string entite, string typePop) {
            return ContexteDossier.TableContratCaisse.SelectUneEntite(
                etablissementId, caisseId, reference, entite, typePop
            );
        }
        public ContratCaisse[] RecupContratCaissesParEtablissementId(long etablissementId) {
            return ContexteDossier.TableContratCaisse.SelectEntitesParEtablissementId(etablissementId);
        }
        public ContratCaisse[] RecupContratCaissesParCaisseId(long caisseId) {
            return ContexteDossier.TableContratCaisse.SelectEntitesParCaisseId(caisseId);
        }
        public ContratCaisse SauverContratCaisse(ContratCaisse entite) {
            return ContexteDossier.TableContratCaisse.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerContratCaisse(long id) { return ContexteDossier.TableContratCaisse.DeleteEnregistrement(id); }

        public CotisationAgregee RecupCotisationAgregee(long id) { return ContexteDossier.TableCotisationAgregee.SelectUneEntite(id); }
        public CotisationAgregee[] RecupCotisationAgregees() { return ContexteDossier.TableCotisationAgregee.RecupererToutesEntites(); }
        public CotisationAgregee[] RecupCotisationAgregeesParBordereauCotisationId(long bordereauCotisationId) {
            return ContexteDossier.TableCotisationAgregee.SelectEntitesParBordereauCotisationId(bordereauCotisationId);
        }
        public CotisationAgregee SauverCotisationAgregee(CotisationAgregee entite, bool copiePropSaisie) {
            return ContexteDossier.TableCotisationAgregee.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerCotisationAgregee(long id) { return ContexteDossier.TableCotisationAgregee.DeleteEnregistrement(id); }

        public CotisationEtablissement RecupCotisationEtablissement(long id) {
            return ContexteDossier.TableCotisationEtablissement.SelectUneEntite(id);
        }
        public CotisationEtablissement[] RecupCotisationEtablissements() { return ContexteDossier.TableCotisationEtablissement.RecupererToutesEntites(); }
        /// <summary>
        /// Five-part key: the contract-fund declaration first, then the code, the attachment dates
        /// and idCrmReg.
        /// </summary>
        public CotisationEtablissement RecupCotisationEtablissementParIndex(long declarationContratCaisseId, string code, string dateDebRatt, string dateFinRatt, string idCrmReg) {
            return ContexteDossier.TableCotisationEtablissement.SelectUneEntite(
                declarationContratCaisseId, code, dateDebRatt, dateFinRatt, idCrmReg
            );
        }
        public CotisationEtablissement[] RecupCotisationEtablissementsParDeclarationContratCaisseId(long declarationContratCaisseId) {
            return ContexteDossier.TableCotisationEtablissement.SelectEntitesParDeclarationContratCaisseId(declarationContratCaisseId);
        }
        public CotisationEtablissement SauverCotisationEtablissement(CotisationEtablissement entite, bool copiePropSaisie) {
            return ContexteDossier.TableCotisationEtablissement.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerCotisationEtablissement(long id) {
            return ContexteDossier.TableCotisationEtablissement.DeleteEnregistrement(id);
        }

        public CotisationProportionnelle RecupCotisationProportionnelle(long id) {
            return ContexteDossier.TableCotisationProportionnelle.SelectUneEntite(id);
        }
        public CotisationProportionnelle[] RecupCotisationProportionnelles() {
            return ContexteDossier.TableCotisationProportionnelle.RecupererToutesEntites();
        }
        public CotisationProportionnelle[] RecupCotisationProportionnellesParBaseAssujettieId(long baseAssujettieId) {
            return ContexteDossier.TableCotisationProportionnelle.SelectEntitesParBaseAssujettieId(baseAssujettieId);
        }
        /// <summary>
        /// Proportional contributions can be reached from a subject base or from a contract-fund
        /// declaration.
        /// </summary>
        public CotisationProportionnelle[] RecupCotisationProportionnellesParDeclarationContratCaisseId(long declarationContratCaisseId) {
            return ContexteDossier.TableCotisationProportionnelle.SelectEntitesParDeclarationContratCaisseId(declarationContratCaisseId);
        }
        public CotisationProportionnelle SauverCotisationProportionnelle(CotisationProportionnelle entite, bool copiePropSaisie) {
            return ContexteDossier.TableCotisationProportionnelle.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerCotisationProportionnelle(long id) {
            return ContexteDossier.TableCotisationProportionnelle.DeleteEnregistrement(id);
        }

        public CpltBaseAssujettie RecupCpltBaseAssujettie(long id) { return ContexteDossier.TableCpltBaseAssujettie.SelectUneEntite(id); }
        public CpltBaseAssujettie[] RecupCpltBaseAssujetties() { return ContexteDossier.TableCpltBaseAssujettie.RecupererToutesEntites(); }
        /// <summary>
        /// Three-part key: type, subject base id and idCrmReg.
        /// </summary>
        public CpltBaseAssujettie RecupCpltBaseAssujettieParIndex(string typeCba, long baseAssujettieId, string idCrmReg) {
            return ContexteDossier.TableCpltBaseAssujettie.SelectUneEntite(
                typeCba, baseAssujettieId, idCrmReg
            );
        }
        public CpltBaseAssujettie[] RecupCpltBaseAssujettiesParBaseAssujettieId(long baseAssujettieId) {
            return ContexteDossier.TableCpltBaseAssujettie.SelectEntitesParBaseAssujettieId(baseAssujettieId);
        }
        public CpltBaseAssujettie SauverCpltBaseAssujettie(CpltBaseAssujettie entite, bool copiePropSaisie) {
            return ContexteDossier.TableCpltBaseAssujettie.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerCpltBaseAssujettie(long id) {
            return ContexteDossier.TableCpltBaseAssujettie.DeleteEnregistrement(id);
        }

        public DeclarationArretTravail RecupDeclarationArretTravail(long id) {
            return ContexteDossier.TableDeclarationArretTravail.SelectUneEntite(id);
        }
        /// <summary>
        /// Reads through recupAll and then Entites, so the table's rows are refreshed before the
        /// array is returned.
        /// </summary>
        public DeclarationArretTravail[] RecupDeclarationArretTravails() {
            ContexteDossier.TableDeclarationArretTravail.recupAll();
            return ContexteDossier.TableDeclarationArretTravail.Entites;
        }
        /// <summary>
        /// The parameter lieId is passed on as the DSN id.
        /// </summary>
        public DeclarationArretTravail[] RecupDeclarationArretTravailsParDsnId(long lieId) {
            return ContexteDossier.TableDeclarationArretTravail.SelectEntitesParDsnId(lieId);
        }
        public DeclarationArretTravail SauverDeclarationArretTravail(DeclarationArretTravail entite) {
            return ContexteDossier.TableDeclarationArretTravail.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationArretTravail(long id) { return ContexteDossier.TableDeclarationArretTravail.DeleteEnregistrement(id); }

        public DeclarationCaisse RecupDeclarationCaisse(long id) { return ContexteDossier.TableDeclarationCaisse.SelectUneEntite(id); }
        public DeclarationCaisse[] RecupDeclarationCaisses() { return ContexteDossier.TableDeclarationCaisse.RecupererToutesEntites(); }
        /// <summary>
        /// Three-part key: DSN, organisation id and delegate.
        /// </summary>
        public DeclarationCaisse RecupDeclarationCaisseParIndex(long dsnId, string opsId, string delegataire) {
            return ContexteDossier.TableDeclarationCaisse.SelectUneEntite(
                dsnId, opsId, delegataire
            );
        }
        public DeclarationCaisse[] RecupDeclarationCaissesParDsnId(long dsnId) {
            return ContexteDossier.TableDeclarationCaisse.SelectEntitesParDsnId(dsnId);
        }
        public DeclarationCaisse SauverDeclarationCaisse(DeclarationCaisse entite) {
            return ContexteDossier.TableDeclarationCaisse.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationCaisse(long id) {
            return ContexteDossier.TableDeclarationCaisse.DeleteEnregistrement(id);
        }

        public DeclarationContrat RecupDeclarationContrat(long id) {
            return ContexteDossier.TableDeclarationContrat.SelectUneEntite(id);
        }
        public DeclarationContrat[] RecupDeclarationContrats() {
            return ContexteDossier.TableDeclarationContrat.RecupererToutesEntites();
        }
        /// <summary>
        /// The key is the pair (contract, DSN). SupprimerLignesServiceDuContrat uses the same pair
        /// to find a declaration contract.
        /// </summary>
        public DeclarationContrat RecupDeclarationContratParIndex(long contratId, long dsnId) {
            return ContexteDossier.TableDeclarationContrat.SelectUneEntite(contratId, dsnId);
        }
        public DeclarationContrat[] RecupDeclarationContratsParContratId(long contratId) {
            return ContexteDossier.TableDeclarationContrat.SelectEntitesParContratId(contratId);
        }
        public DeclarationContrat[] RecupDeclarationContratsParDsnId(long dsnId) {
            return ContexteDossier.TableDeclarationContrat.SelectEntitesParDsnId(dsnId);
        }
        public DeclarationContrat SauverDeclarationContrat(DeclarationContrat entite) {
            return ContexteDossier.TableDeclarationContrat.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationContrat(long id) {
            return ContexteDossier.TableDeclarationContrat.DeleteEnregistrement(id);
        }

        public DeclarationContratCaisse RecupDeclarationContratCaisse(long id) {
            return ContexteDossier.TableDeclarationContratCaisse.SelectUneEntite(id);
        }
        public DeclarationContratCaisse[] RecupDeclarationContratCaisses() {
            return ContexteDossier.TableDeclarationContratCaisse.RecupererToutesEntites();
        }
        /// <summary>
        /// Four-part key: the fund declaration, then reference, entity and population type.
        /// </summary>
        public DeclarationContratCaisse RecupDeclarationContratCaisseParIndex(long declarationCaisseId, string reference, string entite, string typePop) {
            return ContexteDossier.TableDeclarationContratCaisse.SelectUneEntite(
                declarationCaisseId, reference, entite, typePop
            );
        }
        public DeclarationContratCaisse[] RecupDeclarationContratCaissesParDeclarationCaisseId(long declarationCaisseId) {
            return ContexteDossier.TableDeclarationContratCaisse.SelectEntitesParDeclarationCaisseId(declarationCaisseId);
        }
        public DeclarationContratCaisse SauverDeclarationContratCaisse(DeclarationContratCaisse entite) {
            return ContexteDossier.TableDeclarationContratCaisse.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationContratCaisse(long id) {
            return ContexteDossier.TableDeclarationContratCaisse.DeleteEnregistrement(id);
        }

        public DeclarationDestinataire RecupDeclarationDestinataire(long id) {
            return ContexteDossier.TableDeclarationDestinataire.SelectUneEntite(id);
        }
        public DeclarationDestinataire[] RecupDeclarationDestinataires() {
            return ContexteDossier.TableDeclarationDestinataire.RecupererToutesEntites();
        }
        public DeclarationDestinataire RecupDeclarationDestinataireParIndex(string code, long dsnId) {
            return ContexteDossier.TableDeclarationDestinataire.SelectUneEntite(
                code, dsnId
            );
        }
        public DeclarationDestinataire[] RecupDeclarationDestinatairesParDsnId(long dsnId) {
            return ContexteDossier.TableDeclarationDestinataire.SelectEntitesParDsnId(
                dsnId
            );
        }
        public DeclarationDestinataire SauverDeclarationDestinataire(DeclarationDestinataire entite) {
            return ContexteDossier.TableDeclarationDestinataire.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationDestinataire(long id) {
            return ContexteDossier.TableDeclarationDestinataire.DeleteEnregistrement(id);
        }

        public DeclarationModifSalarie RecupDeclarationModifSalarie(long id) {
            return ContexteDossier.TableDeclarationModifSalarie.SelectUneEntite(id);
        }
        public DeclarationModifSalarie[] RecupDeclarationModifSalaries() {
            return ContexteDossier.TableDeclarationModifSalarie.RecupererToutesEntites();
        }
        /// <summary>
        /// Three-part key: modification date, employee and DSN.
        /// </summary>
        public DeclarationModifSalarie RecupDeclarationModifSalarieParIndex(string dateModif, long salarieId, long dsnId) {
            return ContexteDossier.TableDeclarationModifSalarie.SelectUneEntite(dateModif, salarieId, dsnId);
        }
        /// <summary>
        /// Takes an employee id and a DSN id, not a declaration employee id.
        /// </summary>
        public DeclarationModifSalarie[] RecupDeclarationModifSalariesParDeclarationSalarieId(long salarieId, long dsnId) {
            return ContexteDossier.TableDeclarationModifSalarie.SelectEntitesParDeclarationSalarieId(salarieId, dsnId);
        }
        public DeclarationModifSalarie SauverDeclarationModifSalarie(DeclarationModifSalarie entite) {
            return ContexteDossier.TableDeclarationModifSalarie.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationModifSalarie(long id) {
            return ContexteDossier.TableDeclarationModifSalarie.DeleteEnregistrement(id);
        }

        public DeclarationSalarie RecupDeclarationSalarie(long id) { return ContexteDossier.TableDeclarationSalarie.SelectUneEntite(id); }
        public DeclarationSalarie[] RecupDeclarationSalaries() {
            return ContexteDossier.TableDeclarationSalarie.RecupererToutesEntites();
        }
        public DeclarationSalarie RecupDeclarationSalarieParIndex(long salarieId, long dsnId) {
            return ContexteDossier.TableDeclarationSalarie.SelectUneEntite(salarieId, dsnId);
        }
        public DeclarationSalarie[] RecupDeclarationSalariesParSalarieId(long salarieId) {
            return ContexteDossier.TableDeclarationSalarie.SelectEntitesParSalarieId(salarieId);
        }
        public DeclarationSalarie[] RecupDeclarationSalariesParDsnId(long dsnId) {
            return ContexteDossier.TableDeclarationSalarie.SelectEntitesParDsnId(dsnId);
        }
        public DeclarationSalarie SauverDeclarationSalarie(DeclarationSalarie entite) {
            return ContexteDossier.TableDeclarationSalarie.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationSalarie(long id) {
            return ContexteDossier.TableDeclarationSalarie.DeleteEnregistrement(id);
        }

        public DeclarationSuspensionTravail RecupDeclarationSuspensionTravail(long id) {
            return ContexteDossier.TableDeclarationSuspensionTravail.SelectUneEntite(id);
        }
        public DeclarationSuspensionTravail[] RecupDeclarationSuspensionTravails() {
            return ContexteDossier.TableDeclarationSuspensionTravail.RecupererToutesEntites();
        }
        /// <summary>
        /// Four-part key: start and end dates, contract and DSN.
        /// </summary>
        public DeclarationSuspensionTravail RecupDeclarationSuspensionTravailParIndex(string dateDeb, string dateFin, long contratId, long dsnId) {
            return ContexteDossier.TableDeclarationSuspensionTravail.SelectUneEntite(
                dateDeb, dateFin, contratId, dsnId
            );
        }
        public DeclarationSuspensionTravail[] RecupDeclarationSuspensionTravailsParSuspensionTravailId(long suspensionTravailId) {
            return ContexteDossier.TableDeclarationSuspensionTravail.SelectEntitesParSuspensionTravailId(suspensionTravailId);
        }
        /// <summary>
        /// Takes a contract id and a DSN id, as the modification and notice lookups of the same
        /// kind do.
        /// </summary>
        public DeclarationSuspensionTravail[] RecupDeclarationSuspensionTravailsParDeclarationContratId(long contratId, long dsnId) {
            return ContexteDossier.TableDeclarationSuspensionTravail.SelectEntitesParDeclarationContratId(contratId, dsnId);
        }
        public DeclarationSuspensionTravail SauverDeclarationSuspensionTravail(DeclarationSuspensionTravail entite) {
            return ContexteDossier.TableDeclarationSuspensionTravail.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerDeclarationSuspensionTravail(long id) {
            return ContexteDossier.TableDeclarationSuspensionTravail.DeleteEnregistrement(id);
        }

        /// <summary>
        /// The order number is the current local time formatted as yyyyMMddHHmmss. While another
        /// DSN already holds that number, one minute is added. With 20240115103000 already taken,
        /// the result is 20240115103100.
        /// </summary>
        public string CreerNumeroOrdreDsn() {
            // Read once, so every candidate comes from the same instant. The seconds stay as read,
            // so only the minute and the units above it change while the loop runs.
            DateTime numOrdre = DateTime.Now;
            ContexteDossier.TableDsn.recupAll();
            // The DSN table is reloaded once and then scanned on each pass. The loop ends at the
            // first formatted value that no DSN holds.
            while (ContexteDossier.TableDsn.enregistrements.Any(dsn => dsn.sNumOrdre == numOrdre.ToString("yyyyMMddHHmmss"))) {
                numOrdre = numOrdre.AddMinutes(1);
            }
            // Formatted with the same pattern as the comparison, so the returned text is exactly
            // the value found to be free.
            return numOrdre.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// Il s'agit de la méthode GetDateDsn en C#.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="listeDsn"></param>
        /// <param name="listeArret"></param>
        /// <returns></returns>
        private DateTime GetDateDsn(BRIDATOEnrDsn d, IEnumerable<BRIDATOEnrDsn> listeDsn, IEnumerable<BRIDATOEnrDeclaration_arret_travail> listeArret) {

            // DateTime.MinValue has year 1, so it matches only a request for year 1 in the callers
            // below.
            if (d == null) { return DateTime.MinValue; }

            // Inside this block, a First that finds no element, or a Value read on an empty
            // result, throws and gives DateTime.MinValue instead.
            try {
                // Natures not listed in the switch pass through it and use the month date at the
                // end.
                switch (d.sNature.ToNatureDsn()) {
                    case NatureDsn.Regularisation:
                    case NatureDsn.Annule:
                        // For a regularisation or cancelled nature whose type is Annulation, the
                        // date is that of the DSN it is linked to, resolved recursively up the
                        // chain.
                        if (d.sType.ToTypeDsn() == TypeDsn.Annulation) {
                            // Recursion on the DSN named by idLiee, with the same lists. It goes
                            // on as long as each linked DSN is again a regularisation or
                            // cancellation of type Annulation.
                            return GetDateDsn(listeDsn.First(ds => ds.idId == d.idLiee), listeDsn, listeArret);
                        }
                        // For these two natures, any other type leaves the switch and falls back
                        // to the DSN's own month date.
                        break;
                    case NatureDsn.ContinuationArret:
                        //Il s'agit toujours de la date de derniere abscence incluse
                        BRIDATOEnrDeclaration_arret_travail dat = listeArret.First(at => at.idDsn == d.idId);
                        // Continuation of a work stoppage uses the last-day-worked date of its
                        // stoppage record.
                        return dat == null ? DateTime.MinValue : dat.dDateDjtp.Parse("yyyyMMdd").Value;
                    // dat was declared in the previous case. C# scopes it to the whole switch
                    // block, so this case only assigns it.
                    case NatureDsn.FinArret:
                        //La date de fin est soit la propriété {Fin} d'arrêt si définie, soit la date d'index {FinPrev}.
                        //La détermination de cette date aurait pu être effectuée en L99 dans la méthode getDaDsnMois
                        dat = listeArret.First(at => at.idDsn == d.idId);
                        // End of a work stoppage uses the actual end date when it is filled in,
                        // and the planned end date otherwise.
                        return dat == null ? DateTime.MinValue : String.IsNullOrEmpty(dat.dDateFin) ? dat.dDateFinPrev.Parse("yyyyMMdd").Value : dat.dDateFin.Parse("yyyyMMdd").Value;
                }

                //Tous les autres cas
                return d.dDateMois.Parse("yyyyMMdd").Value;
            }
            catch {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Both tables are reloaded once, and every DSN's date is then resolved in memory against
        /// that same snapshot.
        /// </summary>
        public Dsn[] RecupDsnsAnnee(int annee) {
            ContexteDossier.TableDsn.recupAll();
            ContexteDossier.TableDeclarationArretTravail.recupAll();
            // Collects the matching raw records, which are converted to entities once at the end.
            List<BRIDATOEnrDsn> listeRetournee = new List<BRIDATOEnrDsn>();

            foreach (BRIDATOEnrDsn d in ContexteDossier.TableDsn.enregistrements) {
                // Example: a DSN of type Annulation linked to a DSN dated 20231201 counts for
                // 2023, whatever its own month date. A DSN whose date cannot be resolved gets year
                // 1.
                if (GetDateDsn(d, ContexteDossier.TableDsn.enregistrements, ContexteDossier.TableDeclarationArretTravail.enregistrements).Year == annee) {
                    listeRetournee.Add(d);
                }
            }

            return BRIDATOTableDsn.EnrsToEntites(listeRetournee);
        }

        /// <summary>
        /// The reload goes through the ContexteDossier property and the filter through the
        /// contexteDossier field. Both refer to the same object.
        /// </summary>
        public Dsn[] RecupDsnAGenerer() {
            ContexteDossier.TableDsn.recupAll();
            // Only DSNs in state 10 are returned.
            return BRIDATOTableDsn.EnrsToEntites(contexteDossier.TableDsn.enregistrements.Where(d => d.iEtat == 10));
        }

        /// <summary>
        /// The month is matched as an exact string on dDateMois, so dateMois must be in the stored
        /// format. Only monthly DSNs of the establishment are returned, and there is no reload.
        /// </summary>
        public Dsn[] RecupDsnsMensuellesEtablissementMois(long etablissementId, string dateMois) {
            return BRIDATOTableDsn.EnrsToEntites(
                ContexteDossier.TableDsn
                    .SelectEnrsParEtablissementId(etablissementId)
                    .Where(d => d.dDateMois == dateMois && d.sNature.ToNatureDsn() == NatureDsn.Mensuelle)
            );
        }

        /// <summary>
        /// True when a DSN exists that is not linked to another, has an end-of-contract nature,
        /// declares this contract, and whose latest linked declaration is not a cancellation.
        /// </summary>
        public bool PresenceDsnFinContrat(long contratId) {
            // Only the idDsn of each of the contract's declarations is used, to tell which DSNs
            // declare the contract.
            BRIDATOEnrDeclaration_contrat[] contrats = ContexteDossier.TableDeclarationContrat.SelectEnrsParContratId(contratId);
            //On actualise la table pour bénéficier des dernieres modifs dans la boucle suivante.
            ContexteDossier.TableDsn.recupAll();
            // The conditions short-circuit from left to right, so TrouverDerniereDeclarationLiee
            // runs only for unlinked end-of-contract DSNs that declare the contract.
            return ContexteDossier.TableDsn.enregistrements.Any(
                d => d.idLiee == 0 && NatureDsnExtension.NaturesFinContrat.Contains(d.sNature.ToNatureDsn()) && 
                    contrats.Any(ct => ct.idDsn == d.idId) &&
                    ContexteDossier.TableDsn.TrouverDerniereDeclarationLiee(d).sType.ToTypeDsn() != TypeDsn.Annulation
                );
        }

        public bool PresenceDsnFinContratGeneree(long contratId) {
            // RecupDsnFinContrat reloads the DSN table before the linked-declaration check below.
            Dsn[] dsns = RecupDsnFinContrat(contratId);
            // True when at least one end-of-contract DSN of the contract has state 20 on its
            // latest linked declaration.
            return dsns.Count() > 0 && dsns.Any(d => ContexteDossier.TableDsn.TrouverDerniereDeclarationLiee(d).Etat == 20);
            
        }

        /// <summary>
        /// Unlike PresenceDsnFinContrat, DSNs linked to another one are not filtered out here.
        /// Every end-of-contract DSN that declares the contract is returned.
        /// </summary>
        public Dsn[] RecupDsnFinContrat(long contratId) {
            BRIDATOEnrDeclaration_contrat[] contrats = ContexteDossier.TableDeclarationContrat.SelectEnrsParContratId(contratId);
            ContexteDossier.TableDsn.recupAll();
            return BRIDATOTableDsn.EnrsToEntites(
                ContexteDossier.TableDsn.enregistrements.Where(
                    d => NatureDsnExtension.NaturesFinContrat.Contains(d.sNature.ToNatureDsn()) && contrats.Any(ct => ct.idDsn == d.idId))
                );
        }

        /// <summary>
        /// Checks for an unlinked work-stoppage continuation DSN of the contract whose reference
        /// date falls within the month given.
        /// </summary>
        public bool PresenceDsnArretTravail(long contratId, Int32 annee, Int32 mois) {
            BRIDATOEnrDeclaration_contrat[] contrats = ContexteDossier.TableDeclarationContrat.SelectEnrsParContratId(contratId);
            // Built from the year and month given. Contenir is applied to each DSN's resolved
            // date.
            Periode per = new Periode(annee, mois);
            ContexteDossier.TableDsn.recupAll();
            ContexteDossier.TableDeclarationArretTravail.recupAll();
            // Example: with year 2024 and month 3, an unlinked continuation DSN of the contract
            // whose stoppage has last-day-worked 20240315 makes the result true. Short-circuiting
            // means GetDateDsn runs only for DSNs that pass the first three tests.
            return ContexteDossier.TableDsn.enregistrements.Any(
                d => d.idLiee == 0 && d.sNature.ToNatureDsn() == NatureDsn.ContinuationArret && contrats.Any(ct => ct.idDsn == d.idId) 
                    && per.Contenir(GetDateDsn(d, ContexteDossier.TableDsn.enregistrements, ContexteDossier.TableDeclarationArretTravail.enregistrements))
            );
        }

        /// <summary>
        /// Returns the ids of seeding DSNs with the same triggering event. When the event is the
        /// Salarie category written on two digits, the match goes through the employee's
        /// declarations. Otherwise it goes through the contract's declarations.
        /// </summary>
        public long[] PresenceDsnAmorcage(long contratId, string evtDeclencheur, int annee, int mois) {
            // Set once before the query, then read by its lambda to choose which declaration list
            // decides membership.
            Boolean FlagAmorcageSalarie;
            Periode per = new Periode(annee, mois);
            ContexteDossier.TableDsn.recupAll();
            ContexteDossier.TableDeclarationArretTravail.recupAll();
            BRIDATOEnrDeclaration_contrat[] contrats = null;
            BRIDATOEnrDeclaration_salarie[] DeclSal = null;
            // The comparison is on text: the enum's integer value formatted on at least two
            // digits. A value of 1 becomes '01', so an event code stored without the leading zero
            // takes the other branch.
            if (evtDeclencheur == ((int)CategRapprochement.Salarie).ToString("00")) {
                FlagAmorcageSalarie = true;
                // The contract record supplies idSal. Every declaration of that employee then
                // counts, whatever contract it covers.
                BRIDATOEnrContrat c = ContexteDossier.TableContrat.SelectUnEnregistrement(contratId);
                DeclSal = ContexteDossier.TableDeclarationSalarie.SelectEnrsParSalarieId(c.idSal);
            }
            else {
                FlagAmorcageSalarie = false;
                // In this branch, the contract's own declarations decide membership.
                contrats = ContexteDossier.TableDeclarationContrat.SelectEnrsParContratId(contratId);
            }
            // Only one of DeclSal and contrats is filled. The flag selects that one, so the array
            // left null is never read.
            return ContexteDossier.TableDsn.enregistrements.Where(
                d => d.sEvtDeclencheur == evtDeclencheur && d.idLiee == 0 && d.sNature.ToNatureDsn() == NatureDsn.Amorcage 
                    && (FlagAmorcageSalarie ? DeclSal.Any(ct => ct.idDsn == d.idId) : contrats.Any(ct => ct.idDsn == d.idId))
                    && per.Contenir(GetDateDsn(d, ContexteDossier.TableDsn.enregistrements, ContexteDossier.TableDeclarationArretTravail.enregistrements))
            ).Select(d => d.idId).ToArray();
        }

        /// <summary>
        /// Id lookup with no reload. The date-based searches above reload the table themselves.
        /// </summary>
        public Dsn RecupDsn(long id) { return ContexteDossier.TableDsn.SelectUneEntite(id); }
        public Dsn[] RecupDsns() { return ContexteDossier.TableDsn.RecupererToutesEntites(); }
        public Dsn[] RecupDsnsParEtablissementId(long etablissementId) {
            return ContexteDossier.TableDsn.SelectEntitesParEtablissementId(etablissementId);
        }
        public Dsn SauverDsn(Dsn entite) { return ContexteDossier.TableDsn.SauvegardeEnregistrement(entite); }
        public bool SupprimerDsn(long id) { return ContexteDossier.TableDsn.DeleteEnregistrement(id); }

        public EntrepriseMillesime RecupEntrepriseMillesime(long id) { return ContexteDossier.TableEntrepriseMillesime.SelectUneEntite(id); }
        public EntrepriseMillesime[] RecupEntrepriseMillesimes() { return ContexteDossier.TableEntrepriseMillesime.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the vintage year together with the company id.
        /// </summary>
        public EntrepriseMillesime RecupEntrepriseMillesimeParIndex(int millesime, long entrepriseId) {
            return ContexteDossier.TableEntrepriseMillesime.SelectUneEntite(
                millesime, entrepriseId
            );
        }
        public EntrepriseMillesime[] RecupEntrepriseMillesimesParEntrepriseId(long entrepriseId) {
            return ContexteDossier.TableEntrepriseMillesime.SelectEntitesParEntrepriseId(entrepriseId);
        }
        public EntrepriseMillesime SauverEntrepriseMillesime(EntrepriseMillesime entite) {
            return ContexteDossier.TableEntrepriseMillesime.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerEntrepriseMillesime(long id) {
            return ContexteDossier.TableEntrepriseMillesime.DeleteEnregistrement(id);
        }

        public EtablissementAdresse RecupEtablissementAdresse(long id) {
            return ContexteDossier.TableEtablissementAdresse.SelectUneEntite(id);
        }
        public EtablissementAdresse[] RecupEtablissementAdresses() { return ContexteDossier.TableEtablissementAdresse.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the start date together with the establishment id.
        /// </summary>
        public EtablissementAdresse RecupEtablissementAdresseParIndex(string dateDeb, long etablissementId) {
            return ContexteDossier.TableEtablissementAdresse.SelectUneEntite(
                dateDeb, etablissementId
            );
        }
        public EtablissementAdresse[] RecupEtablissementAdressesParEtablissementId(long etablissementId) {
            return ContexteDossier.TableEtablissementAdresse.SelectEntitesParEtablissementId(etablissementId);
        }
        public EtablissementAdresse SauverEtablissementAdresse(EtablissementAdresse entite) {
            return ContexteDossier.TableEtablissementAdresse.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerEtablissementAdresse(long id) {
            return ContexteDossier.TableEtablissementAdresse.DeleteEnregistrement(id);
        }

        public EtablissementPeriode RecupEtablissementPeriode(long id) {
            return ContexteDossier.TableEtablissementPeriode.SelectUneEntite(id);
        }
        public EtablissementPeriode[] RecupEtablissementPeriodes() { return ContexteDossier.TableEtablissementPeriode.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the month date together with the establishment id.
        /// </summary>
        public EtablissementPeriode RecupEtablissementPeriodeParIndex(string dateMois, long etablissementId) {
            return ContexteDossier.TableEtablissementPeriode.SelectUneEntite(
                dateMois, etablissementId
            );
        }
        public EtablissementPeriode[] RecupEtablissementPeriodesParEtablissementId(long etablissementId) {
            return ContexteDossier.TableEtablissementPeriode.SelectEntitesParEtablissementId(etablissementId);
        }
        public EtablissementPeriode SauverEtablissementPeriode(EtablissementPeriode entite) {
            return ContexteDossier.TableEtablissementPeriode.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerEtablissementPeriode(long id) {
            return ContexteDossier.TableEtablissementPeriode.DeleteEnregistrement(id);
        }

        public LieuTravail RecupLieuTravail(long id) { return ContexteDossier.TableLieuTravail.SelectUneEntite(id); }
        public LieuTravail[] RecupLieuTravails() { return ContexteDossier.TableLieuTravail.RecupererToutesEntites(); }
        /// <summary>
        /// Lookup by code. The id overload above does the same by primary key.
        /// </summary>
        public LieuTravail RecupLieuTravailParIndex(string code) { return ContexteDossier.TableLieuTravail.SelectUneEntite(code); }
        public LieuTravail SauverLieuTravail(LieuTravail entite) { return ContexteDossier.TableLieuTravail.SauvegardeEnregistrement(entite); }
        public bool SupprimerLieuTravail(long id) { return ContexteDossier.TableLieuTravail.DeleteEnregistrement(id); }

        /// <summary>
        /// Payments by the pair (contract, DSN). RecupVersementsParDeclarationContratId further
        /// down takes the same pair through a different table method.
        /// </summary>
        public Versement[] RecupVersementsParContratDsn(long contratId, long dsnId) {
            return ContexteDossier.TableVersement.SelectEntitesParContratDsn(contratId, dsnId);
        }
        public Versement[] RecupVersementsParDsnId(long dsnId) {
            return ContexteDossier.TableVersement.SelectEntitesParDsnId(dsnId);
        }
        /// <summary>
        /// Fonction comprenant les parties Versement+Remuneration+Activité de la méthode recalculValeursDSN
        /// </summary>
        public void RazChampsCalculesVersement(long contratId, long dsnId) {
            // -- VERSEMENT
            foreach (BRIDATOEnrVersement v in ContexteDossier.TableVersement.SelectEnrsParContratDsn(contratId, dsnId)) {

                // S21.G00.20.016-01 valeur copiée depuis le précédent versement, il est supprimé
                if (v.bCopieVers) {
                    // After the delete the loop moves straight on, so none of this payment's
                    // remunerations, bonuses or other children are handled in this pass.
                    ContexteDossier.TableVersement.DeleteEnregistrement(v.idId);
                    continue;
                }

                // The payment is saved only when a computed value is non-zero, which avoids a
                // write when there is nothing to reset. Entered values are never touched here.
                if (v.rNetFiscalCalc != 0 || v.rNetVerseCalc != 0) {
                    // Mise à zéro des valeurs calculées [sans purger les valeurs saisies]
                    v.rNetVerseCalc = 0;
                    v.rNetFiscalCalc = 0;

                    // Saved on its own, before any of its child tables is handled.
                    ContexteDossier.TableVersement.SauvegardeEnregistrements(new BRIDATOEnrVersement[] { v });
                }

                // Remunerations to keep and remunerations to delete are gathered separately. Each
                // list is written in a single call once every remuneration of the payment has been
                // seen.
                List<BRIDATOEnrRemuneration> declR = new List<BRIDATOEnrRemuneration>();
                List<BRIDATOEnrRemuneration> declRPourSuppr = new List<BRIDATOEnrRemuneration>();
                // Each remuneration's activities are handled first, so the decision on the
                // remuneration can count how many of them were purged.
                foreach (BRIDATOEnrRemuneration r in ContexteDossier.TableRemuneration.SelectEnrsParVersementId(v.idId)) {

                    BRIDATOEnrActivite[] acts = ContexteDossier.TableActivite.SelectEnrsParRemunerationId(r.idId);
                    List<BRIDATOEnrActivite> actsAConserver = new List<BRIDATOEnrActivite>();
                    List<BRIDATOEnrActivite> actsAPurger = new List<BRIDATOEnrActivite>();
                    foreach (BRIDATOEnrActivite a in acts) {
                        // Activités
                        // purgées car valeurs saisies nulles  //  les activités sont purgées en premier pour que la rubrique S21.G00.53.007 (associé à l’activité) soit à jour dès la prochaine étape lors du recalcul/regénération des Remunerations
                        // conservées uniquement si existence d'une valeur saisie
                        if (!a.rMesureSaisi.HasValue || a.rMesureSaisi.Value == 0) {
                            // An activity with no entered measure, or an entered measure of zero,
                            // is purged. Otherwise only its computed measure is reset.
                            actsAPurger.Add(a);
                        }
                        else {
                            // Réinitialisation des valeurs calculées
                            a.rMesureCalc = 0;

                            actsAConserver.Add(a);
                        }
                    }
                    // Activities are deleted and saved before the remuneration is judged. The test
                    // acts.Length == actsAPurger.Count below relies on this list being complete.
                    ContexteDossier.TableActivite.DeleteEnregistrements(actsAPurger.ToArray());
                    ContexteDossier.TableActivite.SauvegardeEnregistrements(actsAConserver.ToArray());

                    // Remunerations
                    // purgées car 'enfants' sont vides  //  cette purge est faite alors que certains 'enfants' ne sont pas encore vidés de leurs valeurs (toutes les Rémunérations sont concernées par la séquence suivante)
                    // purgées car valeurs saisies nulles (si actCalc et actSuppr sont également nuls, il y a purge, sinon actCalc nulle car actSuppr remplace actCalc)

                    // les activités sont déjà purgées
                    if (!r.rHSuppSaisi.HasValue || r.rHSuppSaisi.Value == 0) {
                        if (!r.rMontantSaisi.HasValue || r.rMontantSaisi.Value == 0) {
                            // Example: two activities with no entered measure make acts.Length, 2,
                            // equal to the purged count, 2, so a remuneration with no entered
                            // hours or amount is removed. With one activity kept, the test fails
                            // and the remuneration stays, with its computed amount and hours set
                            // to zero. With no activity at all, 0 equals 0, and an equally empty
                            // remuneration is removed.
                            if (acts.Length == actsAPurger.Count) {
                                declRPourSuppr.Add(r);
                                continue;
                            }
                        }
                    }

                    // Reached by a remuneration kept for an entered value or for a kept activity.
                    // Only its computed fields are reset.
                    r.rMontantCalc = 0;
                    r.rHSuppCalc = 0;

                    declR.Add(r);
                }
                // Deletions go before saves for every child table of the payment, so a kept record
                // is never written and then removed in the same pass.
                ContexteDossier.TableRemuneration.DeleteEnregistrements(declRPourSuppr.ToArray());
                ContexteDossier.TableRemuneration.SauvegardeEnregistrements(declR.ToArray());

                // S21.G00.51.023 “Net fiscal / social” pas de gestion de CalculSaisi ici, car la valeur saisie est directement utilisée dans les calculs

                // S21.G00.51.024 EltRevenuNet
                var eltDeclelt = new List<BRIDATOEnrElt_revenu_net>();
                var eltDeclsuppr = new List<BRIDATOEnrElt_revenu_net>();
                // Net income elements follow the same rule as the other leaves: a null or zero
                // entered amount means deletion, and otherwise only the computed amount is reset.
                foreach (BRIDATOEnrElt_revenu_net elt in ContexteDossier.TableEltRevenuNet.SelectEnrsParVersementId(v.idId)) {
                    // purgées car valeurs saisies nulles 
                    if (!elt.rMttSaisi.HasValue || elt.rMttSaisi.Value == 0) {
                        // Example: an element with an entered amount of 0 is deleted, while one
                        // with 150 is kept and its computed amount is set to 0.
                        eltDeclsuppr.Add(elt);
                        continue;
                    }

                    // Réinitialisation des valeurs calculées
                    elt.rMttCalc = 0;

                    eltDeclelt.Add(elt);
                }
                ContexteDossier.TableEltRevenuNet.DeleteEnregistrements(eltDeclsuppr.ToArray());
                ContexteDossier.TableEltRevenuNet.SauvegardeEnregistrements(eltDeclelt.ToArray());

                // S21.G00.50.010 Prime
                var eltDeclP = new List<BRIDATOEnrPrime>();
                var eltDeclsupprP = new List<BRIDATOEnrPrime>();
                // Bonuses follow the same rule: a null or zero entered amount means deletion, and
                // otherwise the computed amount goes back to zero.
                foreach (BRIDATOEnrPrime elt in ContexteDossier.TablePrime.SelectEnrsParVersementId(v.idId)) {
                    // purgées car valeurs saisies nulles 
                    if (!elt.rMontantSaisi.HasValue || elt.rMontantSaisi.Value == 0) {
                        eltDeclsupprP.Add(elt);
                        continue;
                    }

                    // Réinitialisation des valeurs calculées
                    elt.rMontantCalc = 0;

                    eltDeclP.Add(elt);
                }
                ContexteDossier.TablePrime.DeleteEnregistrements(eltDeclsupprP.ToArray());
                ContexteDossier.TablePrime.SauvegardeEnregistrements(eltDeclP.ToArray());

                // S21.G00.50.001 RevenuBrut
                var eltDeclR = new List<BRIDATOEnrRevenu_brut>();
                var eltDeclRsuppr = new List<BRIDATOEnrRevenu_brut>();
                // Gross income records follow the same rule on their entered amount.
                foreach (BRIDATOEnrRevenu_brut elt in ContexteDossier.TableRevenuBrut.SelectEnrsParVersementId(v.idId)) {
                    // purgées car valeurs saisies nulles 
                    if (!elt.rMontantSaisi.HasValue || elt.rMontantSaisi.Value == 0) {
                        eltDeclRsuppr.Add(elt);
                        continue;
                    }

                    // Réinitialisation des valeurs calculées
                    elt.rMontantCalc = 0;

                    eltDeclR.Add(elt);
                }
                ContexteDossier.TableRevenuBrut.DeleteEnregistrements(eltDeclRsuppr.ToArray());
                ContexteDossier.TableRevenuBrut.SauvegardeEnregistrements(eltDeclR.ToArray());

                // S21.G00.51.001 Bloc 'S21.G00.51' - Base assujettie - 40 BaseAssujettie
                var declBA = new List<BRIDATOEnrBase_assujettie>();
                var declBAPourSuppr = new List<BRIDATOEnrBase_assujettie>();
                // For each subject base, its complements and its proportional contributions are
                // purged first. The counts gathered here are then used to decide whether the base
                // itself should go.
                foreach (BRIDATOEnrBase_assujettie ba in ContexteDossier.TableBaseAssujettie.SelectEnrsParVersementId(v.idId)) {
                    // Complements are read before contributions. Both arrays are kept so that
                    // their lengths can be compared with the purge lists.
                    BRIDATOEnrCplt_base_assujettie[] cpltBAs = ContexteDossier.TableCpltBaseAssujettie.SelectEnrsParBaseAssujettieId(ba.idId);
                    List<BRIDATOEnrCplt_base_assujettie> cpltBasAConserver = new List<BRIDATOEnrCplt_base_assujettie>();
                    List<BRIDATOEnrCplt_base_assujettie> cpltBasAPurger = new List<BRIDATOEnrCplt_base_assujettie>();
                    foreach (BRIDATOEnrCplt_base_assujettie cpltBa in cpltBAs) {
                        // purgées car valeurs saisies nulles
                        if (!cpltBa.rMontantSaisi.HasValue || cpltBa.rMontantSaisi.Value == 0) {
                            cpltBasAPurger.Add(cpltBa);
                            continue;
                        }

                        // Réinitialisation des valeurs calculées
                        cpltBa.rMontantCalc = 0;

                        cpltBasAConserver.Add(cpltBa);
                    }
                    // Deletion comes before the save here too, as for the other child tables.
                    ContexteDossier.TableCpltBaseAssujettie.DeleteEnregistrements(cpltBasAPurger.ToArray());
                    ContexteDossier.TableCpltBaseAssujettie.SauvegardeEnregistrements(cpltBasAConserver.ToArray());

                    // S21.G00.53.005 Bloc 'S21.G00.53' - Cotisation proportionnelle - 61 CotisationProportionnelle
                    BRIDATOEnrCotisation_proportionnelle[] cotProps = ContexteDossier.TableCotisationProportionnelle.SelectEnrsParBaseAssujettieId(ba.idId);
                    List<BRIDATOEnrCotisation_proportionnelle> cotPropsAConserver = new List<BRIDATOEnrCotisation_proportionnelle>();
                    List<BRIDATOEnrCotisation_proportionnelle> cotPropsAPurger = new List<BRIDATOEnrCotisation_proportionnelle>();
                    foreach (BRIDATOEnrCotisation_proportionnelle cotProp in cotProps) {
                        // purgées car valeurs saisies nulles
                        if ((!cotProp.rAssMontantSaisi.HasValue || cotProp.rAssMontantSaisi.Value == 0)
                            && (!cotProp.rCotMontantSaisi.HasValue || cotProp.rCotMontantSaisi.Value == 0)) {
                            // A contribution is purged only when both entered amounts are empty or
                            // zero. Example: an assessed amount of null with a contribution amount
                            // of 12.5 keeps the contribution, and both computed amounts are reset.
                            cotPropsAPurger.Add(cotProp);
                            continue;
                        }

                        // Réinitialisation des valeurs calculées
                        cotProp.rCotMontantCalc = 0;
                        cotProp.rAssMontantCalc = 0;

                        cotPropsAConserver.Add(cotProp);
                    }
                    ContexteDossier.TableCotisationProportionnelle.DeleteEnregistrements(cotPropsAPurger.ToArray());
                    ContexteDossier.TableCotisationProportionnelle.SauvegardeEnregistrements(cotPropsAConserver.ToArray());

                    // suppression de l'enregistrement si toutes les lignes sont vides et que le montant est nul
                    if ((!ba.rMontantSaisi.HasValue || ba.rMontantSaisi.Value == 0)
                         && cotProps.Length == cotPropsAPurger.Count
                          && cpltBAs.Length == cpltBasAPurger.Count) {
                        // Example: no entered amount, three contributions all purged and no
                        // complement give 3 equals 3 and 0 equals 0, so the base is removed. A
                        // single kept contribution is enough to keep the base.
                        declBAPourSuppr.Add(ba);
                        continue;
                    }

                    // Réinitialisation des valeurs calculées
                    ba.rMontantCalc = 0;

                    // The base is kept, with its computed amount reset.
                    declBA.Add(ba);

                }
                // Subject bases are deleted and saved only after their complements and
                // contributions have been.
                ContexteDossier.TableBaseAssujettie.DeleteEnregistrements(declBAPourSuppr.ToArray());
                ContexteDossier.TableBaseAssujettie.SauvegardeEnregistrements(declBA.ToArray());
            }
        }

        /// <summary>
        /// Returns null when no monthly DSN has state 40. The table is reloaded first.
        /// </summary>
        public Dsn PremiereDsnAcceptee() {
            ContexteDossier.TableDsn.recupAll();
            // Earliest monthly DSN in state 40, ordered by month date.
            return ContexteDossier.TableDsn.Entites
                .Where(d => d.Nature.ToNatureDsn() == NatureDsn.Mensuelle && d.Etat == 40)
                .OrderBy(d => d.DateMois)
                .FirstOrDefault();
        }

        /// <summary>
        /// dsn must not be null, since its nature is read first. For a monthly DSN, a DateMoisDate
        /// with no value throws when .Value is read below.
        /// </summary>
        public Dsn RecupDsnMoisPcd(Dsn dsn) {

            // Only monthly DSNs have a previous month. Any other nature returns null.
            if (dsn.NatureEnum != NatureDsn.Mensuelle) { return null; }

            // The reload lets both the search and the chain walk see the current DSN rows.
            ContexteDossier.TableDsn.recupAll();
            // Previous month: an unlinked DSN with the same nature, field, fraction and
            // establishment, dated one month earlier. It then follows the idLiee links to the last
            // declaration of that chain. If a link chain ever pointed back to itself, this loop
            // would never end.
            BRIDATOEnrDsn dsnPrecedente = ContexteDossier.TableDsn.enregistrements.FirstOrDefault(
                d => d.idLiee == 0 && d.sNature == dsn.Nature && d.sChamp == dsn.Champ && d.iFraction == dsn.Fraction && d.idEta == dsn.EtablissementId
                    && d.dDateMois == dsn.DateMoisDate.Value.AddMonths(-1).ToString("yyyyMMdd"));

            // Example: for a DSN dated 20240301, the candidate must have dDateMois 20240201 and
            // idLiee 0, with the same nature, field, fraction and establishment.
            if (dsnPrecedente == null) { return null; }

            BRIDATOEnrDsn dsnFinale = dsnPrecedente;
            BRIDATOEnrDsn n;
            do {
                // Each pass looks for a DSN whose idLiee names the current one. Example: DSN 12
                // has idLiee 7 and DSN 15 has idLiee 12, so a walk that starts from 7 ends at 15.
                n = ContexteDossier.TableDsn.enregistrements.FirstOrDefault(d => d.idLiee == dsnFinale.idId);
                if (n != null) { dsnFinale = n; }
            } while (n != null);

            // Converts the last DSN of the chain. That is the previous-month DSN itself when
            // nothing links to it.
            return BRIDATOTableDsn.EnrToEntite(dsnFinale);
        }

        /// <summary>
        /// Il s'agit de la méthode recupEntreprise  
        /// </summary>
        /// <returns></returns>
        public Entreprise RecupEntreprise() {
            // Only the first row is returned, or null when the table is empty.
            ContexteDossier.TableEntreprise.recupAll();
            return ContexteDossier.TableEntreprise.Entites.FirstOrDefault();
        }

        /// <summary>
        /// Il s'agit de la méthode saveEntreprise  
        /// </summary>
        public Entreprise SauverEntreprise(Entreprise entreprise) {

            // Reads the stored company, reloading the table, so its id can be compared with the
            // incoming one.
            Entreprise entreprise2save = RecupEntreprise();

            // Controle utile dans le cadre d'un import du dossier
            if (entreprise2save != null && entreprise.Id > 0 && entreprise2save.Id != entreprise.Id) {
                throw new Exception("Il n'est pas possible de créer plusieurs entreprise !");
            }

            // The check lets through an Id of 0 or less, an Id equal to the stored one, or any Id
            // when no company is stored. Example: with stored Id 1, an incoming Id 2 throws, while
            // an incoming Id 0 reaches the save.
            return ContexteDossier.TableEntreprise.SauvegardeEnregistrement(entreprise);
        }

        /// <summary>
        /// Il s'agit de la méthode recupEtablissements  
        /// </summary>
        public Etablissement[] RecupEtablissements() {
            // Reads through recupAll and then Entites, so the rows are refreshed before they are
            // returned.
            ContexteDossier.TableEtablissement.recupAll();
            return ContexteDossier.TableEtablissement.Entites;
        }

        public Etablissement RecupEtablissementParIndex(string code) {
            return ContexteDossier.TableEtablissement.SelectUneEntite(code);
        }

        public Etablissement RecupEtablissement(long id) {
            return ContexteDossier.TableEtablissement.SelectUneEntite(id);
        }

        /// <summary>
        /// Il s'agit de la méthode saveEtablissement  
        /// </summary>
        public Etablissement SauverEtablissement(Etablissement etablissement) {
            return ContexteDossier.TableEtablissement.SauvegardeEnregistrement(etablissement);
        }

        /// <summary>
        /// Il s'agit de la méthode suppEtablissement (BDossierDSN)
        /// </summary>
        public bool SupprimerEtablissement(long id) {
            // The main establishment, and any establishment that still holds DSNs, cannot be
            // deleted. Both checks throw before the delete is attempted.
            if (RecupEntreprise().EtablissementId == id) {
                //Interdiction de supprimer l'établissement principal.
                throw new Exception("Impossible de supprimer l'établissement principal.");
            }

            // Checked after the main-establishment test, so deleting the main establishment gives
            // that reason even when it also holds DSNs.
            if (ContexteDossier.TableDsn.SelectEnrsParEtablissementId(id).Count() > 0) {
                //Interdiction de supprimer si l'établissement contient des DSN
                throw new Exception("Impossible de supprimer un établissement qui contient des DSN.");
            }

            // Reached only when both checks pass. The result is that of the table's delete.
            return ContexteDossier.TableEtablissement.DeleteEnregistrement(id);
        }

        public Salarie RecupSalarie(long id) { return ContexteDossier.TableSalarie.SelectUneEntite(id); }
        public Salarie RecupSalarieParIndex(string code) { return ContexteDossier.TableSalarie.SelectUneEntite(code); }

        public Salarie[] RecupSalaries() {
            ContexteDossier.TableSalarie.recupAll();
            return ContexteDossier.TableSalarie.Entites;
        }

        public Salarie SauverSalarie(Salarie sal) { return ContexteDossier.TableSalarie.SauvegardeEnregistrement(sal); }

        /// <summary>
        /// On accepte de supprimer le salarié uniquement si aucun Contrat ne lui est associé 
        /// </summary>
        public bool SupprimerSalarie(long id) {
            // An employee linked to any contract is refused. All contracts are loaded for this
            // check.
            if (RecupContrats().Any(c => c.SalarieId == id))
                throw new Exception("Impossible de supprimer un salarié lié à un ou plusieurs contrats.");
            // Reached only when no contract refers to the employee.
            return ContexteDossier.TableSalarie.DeleteEnregistrement(id);
        }

        public ParametrageOps RecupParametrageOps(long id) { return ContexteDossier.TableParametrageOps.SelectUneEntite(id); }
        public ParametrageOps[] RecupParametrageOpss() { return ContexteDossier.TableParametrageOps.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the fund id together with the establishment id.
        /// </summary>
        public ParametrageOps RecupParametrageOpsParIndex(long caisseId, long etablissementId) {
            return ContexteDossier.TableParametrageOps.SelectUneEntite(
                caisseId, etablissementId
            );
        }
        /// <summary>
        /// Settings by bank. This bank link is one of the references that
        /// SupprimerBanquesInutilisees checks.
        /// </summary>
        public ParametrageOps[] RecupParametrageOpssParBanqueId(long banqueId) {
            return ContexteDossier.TableParametrageOps.SelectEntitesParBanqueId(banqueId);
        }
        public ParametrageOps[] RecupParametrageOpssParCaisseId(long caisseId) {
            return ContexteDossier.TableParametrageOps.SelectEntitesParCaisseId(caisseId);
        }
        public ParametrageOps[] RecupParametrageOpssParEtablissementId(long etablissementId) {
            return ContexteDossier.TableParametrageOps.SelectEntitesParEtablissementId(etablissementId);
        }
        public ParametrageOps SauverParametrageOps(ParametrageOps entite) {
            return ContexteDossier.TableParametrageOps.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerParametrageOps(long id) {
            return ContexteDossier.TableParametrageOps.DeleteEnregistrement(id);
        }

        public Penibilite RecupPenibilite(long id) { return ContexteDossier.TablePenibilite.SelectUneEntite(id); }
        public Penibilite[] RecupPenibilites() { return ContexteDossier.TablePenibilite.RecupererToutesEntites(); }
        /// <summary>
        /// Three-part key: factor, attachment year and declaration contract id.
        /// </summary>
        public Penibilite RecupPenibiliteParIndex(string facteur, int anneeRatt, long declarationContratId) {
            return ContexteDossier.TablePenibilite.SelectUneEntite(
                facteur, anneeRatt, declarationContratId
            );
        }
        public Penibilite[] RecupPenibilitesParDeclarationContratId(long declarationContratId) {
            return ContexteDossier.TablePenibilite.SelectEntitesParDeclarationContratId(declarationContratId);
        }
        public Penibilite SauverPenibilite(Penibilite entite) {
            return ContexteDossier.TablePenibilite.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerPenibilite(long id) { return ContexteDossier.TablePenibilite.DeleteEnregistrement(id); }

        public Preavis RecupPreavis(long id) { return ContexteDossier.TablePreavis.SelectUneEntite(id); }
        public Preavis[] RecupPreaviss() { return ContexteDossier.TablePreavis.RecupererToutesEntites(); }
        /// <summary>
        /// Three-part key: start date, contract and DSN.
        /// </summary>
        public Preavis RecupPreavisParIndex(string dateDeb, long contratId, long dsnId) {
            return ContexteDossier.TablePreavis.SelectUneEntite(
                dateDeb, contratId, dsnId
            );
        }
        /// <summary>
        /// Takes a contract id and a DSN id, not a declaration contract id.
        /// </summary>
        public Preavis[] RecupPreavissParDeclarationContratId(long contratId, long dsnId) {
            return ContexteDossier.TablePreavis.SelectEntitesParDeclarationContratId(contratId, dsnId);
        }
        public Preavis SauverPreavis(Preavis entite) {
            return ContexteDossier.TablePreavis.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerPreavis(long id) { return ContexteDossier.TablePreavis.DeleteEnregistrement(id); }

        public Prime RecupPrime(long id) { return ContexteDossier.TablePrime.SelectUneEntite(id); }
        public Prime[] RecupPrimes() { return ContexteDossier.TablePrime.RecupererToutesEntites(); }
        /// <summary>
        /// Five-part key: bonus type, attachment start and end dates, original payment date and
        /// payment id.
        /// </summary>
        public Prime RecupPrimeParIndex(string typePrime, string dateDebRatt, string dateFinRatt, string dateVersOrigine, long versementId) {
            return ContexteDossier.TablePrime.SelectUneEntite(
                typePrime, dateDebRatt, dateFinRatt, dateVersOrigine, versementId
            );
        }
        public Prime[] RecupPrimesParVersementId(long versementId) {
            return ContexteDossier.TablePrime.SelectEntitesParVersementId(versementId);
        }
        public Prime SauverPrime(Prime entite, bool copiePropSaisie) {
            return ContexteDossier.TablePrime.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerPrime(long id) { return ContexteDossier.TablePrime.DeleteEnregistrement(id); }

        public Remuneration RecupRemuneration(long id) { return ContexteDossier.TableRemuneration.SelectUneEntite(id); }
        public Remuneration[] RecupRemunerations() { return ContexteDossier.TableRemuneration.RecupererToutesEntites(); }
        /// <summary>
        /// Five-part key that includes both the payment id and the service line id.
        /// </summary>
        public Remuneration RecupRemunerationParIndex(string typeRem, string dateDeb, string dateFin, long versementId, long ligneServiceId) {
            return ContexteDossier.TableRemuneration.SelectUneEntite(
                typeRem, dateDeb, dateFin, versementId, ligneServiceId
            );
        }
        public Remuneration[] RecupRemunerationsParVersementId(long versementId) {
            return ContexteDossier.TableRemuneration.SelectEntitesParVersementId(versementId);
        }
        /// <summary>
        /// Remunerations can be reached from a payment or from a service line.
        /// </summary>
        public Remuneration[] RecupRemunerationsParLigneServiceId(long ligneServiceId) {
            return ContexteDossier.TableRemuneration.SelectEntitesParLigneServiceId(ligneServiceId);
        }
        public Remuneration SauverRemuneration(Remuneration entite, bool copiePropSaisie) {
            return ContexteDossier.TableRemuneration.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerRemuneration(long id) {
            return ContexteDossier.TableRemuneration.DeleteEnregistrement(id);
        }

        public ResultatCtrl RecupResultatCtrl(long id) { return ContexteDossier.TableResultatCtrl.SelectUneEntite(id); }
        public ResultatCtrl[] RecupResultatCtrls() { return ContexteDossier.TableResultatCtrl.RecupererToutesEntites(); }
        public ResultatCtrl[] RecupResultatCtrlsParDsnId(long dsnId) {
            return ContexteDossier.TableResultatCtrl.SelectEntitesParDsnId(dsnId);
        }
        public ResultatCtrl SauverResultatCtrl(ResultatCtrl entite) {
            return ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerResultatCtrl(long id) { return ContexteDossier.TableResultatCtrl.DeleteEnregistrement(id); }

        public RevenuBrut RecupRevenuBrut(long id) { return ContexteDossier.TableRevenuBrut.SelectUneEntite(id); }
        public RevenuBrut[] RecupRevenuBruts() { return ContexteDossier.TableRevenuBrut.RecupererToutesEntites(); }
        /// <summary>
        /// Four-part key: income type, attachment start and end dates, and payment id.
        /// </summary>
        public RevenuBrut RecupRevenuBrutParIndex(string typeRevenu, string dateDebRatt, string dateFinRatt, long versementId) {
            return ContexteDossier.TableRevenuBrut.SelectUneEntite(
                typeRevenu, dateDebRatt, dateFinRatt, versementId
            );
        }
        public RevenuBrut[] RecupRevenuBrutsParVersementId(long versementId) {
            return ContexteDossier.TableRevenuBrut.SelectEntitesParVersementId(versementId);
        }
        public RevenuBrut SauverRevenuBrut(RevenuBrut entite, bool copiePropSaisie) {
            return ContexteDossier.TableRevenuBrut.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerRevenuBrut(long id) { return ContexteDossier.TableRevenuBrut.DeleteEnregistrement(id); }

        public SuspensionTravail RecupSuspensionTravail(long id) { return ContexteDossier.TableSuspensionTravail.SelectUneEntite(id); }
        public SuspensionTravail[] RecupSuspensionTravails() { return ContexteDossier.TableSuspensionTravail.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the start and end dates together with the contract id.
        /// </summary>
        public SuspensionTravail RecupSuspensionTravailParIndex(string dateDeb, string dateFin, long contratId) {
            return ContexteDossier.TableSuspensionTravail.SelectUneEntite(
                dateDeb, dateFin, contratId
            );
        }
        public SuspensionTravail[] RecupSuspensionTravailsParContratId(long contratId) {
            return ContexteDossier.TableSuspensionTravail.SelectEntitesParContratId(
                contratId
            );
        }
        public SuspensionTravail SauverSuspensionTravail(SuspensionTravail entite) {
            return ContexteDossier.TableSuspensionTravail.SauvegardeEnregistrement(entite);
        }
        public bool SupprimerSuspensionTravail(long id) {
            return ContexteDossier.TableSuspensionTravail.DeleteEnregistrement(id);
        }

        public TempsPartielThera RecupTempsPartielThera(long id) {
            return ContexteDossier.TableTempsPartielThera.SelectUneEntite(id);
        }
        public TempsPartielThera[] RecupTempsPartielTheras() { return ContexteDossier.TableTempsPartielThera.RecupererToutesEntites(); }
        /// <summary>
        /// The key is the start and end dates together with the work-stoppage declaration id.
        /// </summary>
        public TempsPartielThera RecupTempsPartielTheraParIndex(string dateDeb, string dateFin, long declarationArretTravailId) {
            return ContexteDossier.TableTempsPartielThera.SelectUneEntite(
                dateDeb, dateFin, declarationArretTravailId
            );
        }
        public TempsPartielThera[] RecupTempsPartielTherasParDeclarationArretTravailId(long declarationArretTravailId) {
            return ContexteDossier.TableTempsPartielThera.SelectEntitesParDeclarationArretTravailId(
                declarationArretTravailId
            );
        }
        public TempsPartielThera SauverTempsPartielThera(TempsPartielThera entite, bool copiePropSaisie) {
            return ContexteDossier.TableTempsPartielThera.SauvegardeEnregistrement(
                entite, copiePropSaisie
            );
        }
        public bool SupprimerTempsPartielThera(long id) {
            return ContexteDossier.TableTempsPartielThera.DeleteEnregistrement(id);
        }

        public Versement RecupVersement(long id) { return ContexteDossier.TableVersement.SelectUneEntite(id); }
        public Versement[] RecupVersements() { return ContexteDossier.TableVersement.RecupererToutesEntites(); }
        /// <summary>
        /// Three-part key: payment number, contract and DSN.
        /// </summary>
        public Versement RecupVersementParIndex(int numero, long contratId, long dsnId) {
            return ContexteDossier.TableVersement.SelectUneEntite(numero, contratId, dsnId);
        }
        /// <summary>
        /// Takes a contract id and a DSN id, like RecupVersementsParContratDsn, but goes through
        /// the table's declaration-contract lookup.
        /// </summary>
        public Versement[] RecupVersementsParDeclarationContratId(long contratId, long dsnId) {
            return ContexteDossier.TableVersement.SelectEntitesParDeclarationContratId(
                contratId, dsnId
            );
        }

        public Versement SauverVersement(Versement entite, bool copiePropSaisie) {
            return ContexteDossier.TableVersement.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerVersement(long id) { return ContexteDossier.TableVersement.DeleteEnregistrement(id); }

        public VersementOps RecupVersementOps(long id) { return ContexteDossier.TableVersementOps.SelectUneEntite(id); }
        public VersementOps[] RecupVersementOpss() { return ContexteDossier.TableVersementOps.RecupererToutesEntites(); }
        /// <summary>
        /// Six-part key: bank, start and end dates, fund declaration, entity and idCrmReg.
        /// </summary>
        public VersementOps RecupVersementOpsParIndex(long banqueId, string dateDeb, string dateFin, long declarationCaisseId, string entite, string idCrmReg) {
            return ContexteDossier.TableVersementOps.SelectUneEntite(
                banqueId, dateDeb, dateFin, declarationCaisseId, entite, idCrmReg
            );
        }
        public VersementOps[] RecupVersementOpssParBanqueId(long banqueId) {
            return ContexteDossier.TableVersementOps.SelectEntitesParBanqueId(banqueId);
        }
        public VersementOps[] RecupVersementOpssParDeclarationCaisseId(long declarationCaisseId) {
            return ContexteDossier.TableVersementOps.SelectEntitesParDeclarationCaisseId(
                declarationCaisseId
            );
        }
        public VersementOps SauverVersementOps(VersementOps entite, bool copiePropSaisie) {
            return ContexteDossier.TableVersementOps.SauvegardeEnregistrement(entite, copiePropSaisie);
        }
        public bool SupprimerVersementOps(long id) {
            return ContexteDossier.TableVersementOps.DeleteEnregistrement(id);
        }
    }

    public partial class MetierPaieAccesDonnees
    {
        /// <summary>
        /// Constructor used by COM. No context is created here, and the CreerConnexion methods must
        /// be called before any data access.
        /// </summary>
        public MetierPaieAccesDonnees() {

            // Marks the instance as COM. Both context fields stay null.
            isObjetCom = true;

        }

        /// <summary>
        /// Constructor used from .NET with connections opened by the caller. The COM-only
        /// connection methods refuse to run on this instance.
        /// </summary>
        public MetierPaieAccesDonnees(BRIDATOBddCnx cnxCommun, BRIDATOBddCnx cnxDossier) {

            // Marks the instance as .NET, which makes the public Deconnecter and every
            // CreerConnexion method throw.
            isObjetCom = false;

            // Both contexts are built at once from the connections given, so the instance is ready
            // for data access straight away.
            contexteCommunStd = new ContexteCommunPaieStd(cnxCommun);
            contexteDossier = new ContexteDossierPaie(cnxDossier);

        }

        /// <summary>
        /// The finalizer releases both contexts through the internal path, which is always allowed.
        /// </summary>
        ~MetierPaieAccesDonnees() {

            Deconnecter(true);

        }

        /// <summary>
        /// An explicit disconnect is allowed only on a COM instance. For a .NET instance, releasing
        /// is left to the finalizer. Each context is released only when it exists.
        /// </summary>
        private void Deconnecter(bool liberationEnCours) {

            // Example: Deconnecter() on an instance built with two connections throws, while on a
            // COM instance it disposes whichever contexts were created.
            if (!liberationEnCours && !isObjetCom) {
                throw new Exception("La déconnexion ne peut pas être appelée explicitement");
            }

            if (contexteDossier != null) {
                contexteDossier.Dispose();
            }
            if (contexteCommunStd != null) {
                contexteCommunStd.Dispose();
            }

        }

        /// <summary>
        /// Public entry point. It passes false, so the COM-only rule applies.
        /// </summary>
        public void Deconnecter() { Deconnecter(false); }

        public string FichierTracer {
            get {
                return fichierTracer;
            }
            // An empty or null path removes the global log callback. Any other path appends each
            // log line to that file. The callback is static, so the last instance to set it wins
            // for the whole process.
            set {
                fichierTracer = value;

                // Null and empty both turn tracing off.
                if (String.IsNullOrEmpty(fichierTracer)) {
                    BRIDATOLog.callbackLog = null;
                }
                else {
                    // The lambda captures value, the path at the time of this set. Each set
                    // therefore installs a new callback bound to its own path.
                    BRIDATOLog.callbackLog = (log, context, message) => {
                        // Each line holds the date and time as dd/MM/yyyy HH:mm:ss, a space, the
                        // log value's text, then the context and the message, separated by ' - '
                        // and ended by CRLF. File.AppendAllText creates the file when it does not
                        // exist.
                        File.AppendAllText(value, String.Format("{0} - {1} - {2}\r\n", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + log.ToString(), context, message));
                    };
                }
            }
        }

        /// <summary>
        /// Plain auto-properties with no logic attached.
        /// </summary>
        public Cabinet CabinetEnCours { get; set; }
        public Collaborateur CollaborateurEnCours { get; set; }
        public string CodeDossierEnCours { get; set; }

        public void CreerConnexionJetDossier(string repertoireDossier, string repertoireIni) {

            // Reserved for COM instances. Both folders must exist before the dossier Jet context
            // is replaced.
            if (!isObjetCom) {
                // A .NET instance already has its contexts from its constructor, so this path is
                // refused for it.
                throw new Exception("La création de connexion ne peut être appelée que depuis un objet COM");
            }

            // Both folders are checked before anything changes, so a bad path leaves the current
            // context in place.
            if (!Directory.Exists(repertoireDossier)) {
                throw new Exception(String.Format("\"{0}\" n'est pas un répertoire dossier valide.", repertoireDossier));
            }

            if (!Directory.Exists(repertoireIni)) {
                throw new Exception(String.Format("\"{0}\" n'est pas un répertoire valide pour la description des bases.", repertoireIni));
            }

            // A new context is created each time, and any previous one is not released here.
            this.contexteDossier = new ContexteDossierPaie(true);
            // The database file is the dossier folder combined with Constantes.BaseDossierDsnJet.
            // The same constant is passed again as the last argument, preceded by the ini folder.
            CreationConnexion.CreerConnexionJet(contexteDossier, Path.Combine(repertoireDossier, Constantes.BaseDossierDsnJet), Constantes.MdpDossierBridato, repertoireIni, Constantes.BaseDossierDsnJet);
        }

        public void CreerConnexionJetCommunStd(string repertoireCommun) {

            if (!isObjetCom) {
                throw new Exception("La création de connexion ne peut être appelée que depuis un objet COM");
            }

            // The common folder must exist. The common database is opened with an empty password.
            if (!Directory.Exists(repertoireCommun)) {
                throw new Exception(String.Format("\"{0}\" n'est pas un répertoire commun valide.", repertoireCommun));
            }

            this.contexteCommunStd = new ContexteCommunPaieStd(true);
            // The file path is the common folder combined with Constantes.BaseCPaieDsnJet. The two
            // extra arguments of the dossier call are not passed here.
            CreationConnexion.CreerConnexionJet(contexteCommunStd, Path.Combine(repertoireCommun, Constantes.BaseCPaieDsnJet), "");

        }

        public void CreerConnexionMySqlDossier(String adresseBase, String nomBase, String utilisateur, String motDePasse, String description, String structure) {

            // No check is made on the parameters here; the connection details go unchanged to
            // CreationConnexion.
            if (!isObjetCom) {
                throw new Exception("La création de connexion ne peut être appelée que depuis un objet COM");
            }

            // Replaces the dossier context without releasing any previous one, as the Jet variant
            // does.
            contexteDossier = new ContexteDossierPaie(true);
            // The connection details go to CreationConnexion in the order received, with
            // description and structure last.
            CreationConnexion.CreerConnexionMySql(contexteDossier, adresseBase, nomBase, utilisateur, motDePasse, description, structure);
        }

        public void CreerConnexionMySqlCommunStd(String adresseBase, String nomBase, String utilisateur, String motDePasse) {

            if (!isObjetCom) {
                throw new Exception("La création de connexion ne peut être appelée que depuis un objet COM");
            }

            // Replaces the common context in the same way, using only address, base, user and
            // password.
            contexteCommunStd = new ContexteCommunPaieStd(true);
            CreationConnexion.CreerConnexionMySql(contexteCommunStd, adresseBase, nomBase, utilisateur, motDePasse);
        }

        /// <summary>
        /// Read-only access to the dossier context. It is null until the two-connection constructor
        /// or a dossier connection method has set it.
        /// </summary>
        public ContexteDossierPaie ContexteDossier {
            get {
                return contexteDossier;
            }
        }

        /// <summary>
        /// Read-only access to the common context, with the same null-until-set rule.
        /// </summary>
        public ContexteCommunPaieStd ContexteCommunStd {
            get {
                return contexteCommunStd;
            }
        }

        /// <summary>
        /// Clears the caches of whichever contexts exist, so the next reads go back to the
        /// database.
        /// </summary>
        public void RazContextes() {
            if (contexteDossier != null) {
                // Only the caches are cleared. The context objects themselves stay in place.
                contexteDossier.RazCache();
            }
            if (contexteCommunStd != null) {
                contexteCommunStd.RazCache();
            }
        }

    }

}
