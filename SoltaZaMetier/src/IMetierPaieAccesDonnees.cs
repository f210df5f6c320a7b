/*
 * Declares the data-access contract that the Metier layer works through, on top of whatever
 * IMetierPaieAccesDonneesBase already declares. Connection methods come in MySQL and Jet forms,
 * each with one variant for the dossier store and one for the common standard store, plus a
 * parameterless Deconnecter. Settable properties carry the current cabinet, collaborator, dossier
 * code and trace file. The rest is grouped per entity and built from a few repeated verbs: Recup
 * by long id, by a natural key (ParIndex), in bulk or filtered by a parent id such as dsnId;
 * Sauver returning an entity of the same type in most groups; Supprimer returning bool; and, for
 * the three Standard groups, Vider followed by an array Sauver.
 */
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Metier
{
    /// <summary>
    /// An implementing class must supply both these members and the base interface's; code that
    /// holds only IMetierPaieAccesDonneesBase sees none of the operations below.
    /// </summary>
    public interface IMetierPaieAccesDonnees : IMetierPaieAccesDonneesBase
    {
        /// <summary>
        /// The dossier MySQL variant takes description and structure beyond the server, base and
        /// credentials. All six parameters are strings, so exchanging any two still compiles and
        /// only fails when the implementation uses them.
        /// </summary>
        void CreerConnexionMySqlDossier(string adresseBase, string nomBase, string utilisateur, string motDePasse,
                           string description, string structure);

        /// <summary>
        /// Common-store counterpart of the dossier MySQL connection, with only server address, base
        /// name and credentials; the four strings share one type, so their order is not checked by
        /// the compiler.
        /// </summary>
        void CreerConnexionMySqlCommunStd(string adresseBase, string nomBase, string utilisateur, string motDePasse);

        /// <summary>
        /// The Jet variant locates the dossier by directories instead of a server: the dossier
        /// directory first, then an ini directory, both strings whose order callers must keep.
        /// </summary>
        void CreerConnexionJetDossier(string repertoireDossier, string repertoireIni);

        /// <summary>
        /// The common-store Jet variant needs only one directory, unlike the dossier form, which
        /// also takes repertoireIni.
        /// </summary>
        void CreerConnexionJetCommunStd(string repertoireCommun);

        /// <summary>
        /// Takes no argument, so it cannot name one of the two stores; whether dossier and common
        /// connections close together is left to the implementing class.
        /// </summary>
        void Deconnecter();

        /// <summary>
        /// Declared with both accessors, so the trace target can be changed between calls; when and
        /// how it is written is decided by the implementation.
        /// </summary>
        string FichierTracer { get; set; }

        /// <summary>
        /// The Perso types are written with a partial namespace path instead of a using directive;
        /// C# resolves Entites.Perso by searching outward from SoltaZa.Metier through the enclosing
        /// namespaces.
        /// </summary>
        Entites.Perso.Cabinet CabinetEnCours { get; set; }

        /// <summary>
        /// A separate settable slot from CabinetEnCours; nothing in this contract ties the
        /// collaborator to that cabinet, so keeping the two consistent falls to the code that sets
        /// them.
        /// </summary>
        Entites.Perso.Collaborateur CollaborateurEnCours { get; set; }

        /// <summary>
        /// The current dossier is identified by a string code, whereas every entity below is read
        /// and deleted through long ids.
        /// </summary>
        string CodeDossierEnCours { get; set; }

        #region Standard _____________________________________________________

        #region DsnControle _______________________________________________

        /// <summary>
        /// The two overloads differ only in key type: a long argument, or an int value, which
        /// widens to long, selects the id lookup, while a string selects the lookup by dcSegment;
        /// both return a single DsnControle.
        /// </summary>
        DsnControle RecupDsnControle(long id);

        DsnControle RecupDsnControle(string dcSegment);

        DsnControle[] RecupDsnControles();

        /// <summary>
        /// Void and parameterless, so it takes no filter and reports no count. Paired with
        /// SauverDsnControles, which takes an array, it lets the whole table be emptied and then
        /// refilled in one batch.
        /// </summary>
        void ViderDsnControles();

        /// <summary>
        /// The phase is a plain int filter; the signature sets no range on it.
        /// </summary>
        DsnControle[] RecupDsnControlesParPhase(int phase);

        /// <summary>
        /// The result is an array of its own, so callers should use the returned entries rather
        /// than assume the array they passed was updated in place.
        /// </summary>
        DsnControle[] SauverDsnControles(DsnControle[] liste);

        DsnControle SauverDsnControle(DsnControle dc);
        #endregion

        #region ListeDsn _______________________________________________

        /// <summary>
        /// Three overloads with different result shapes: by id gives one entry, by ldDataType alone
        /// gives an array, and by ldDataType plus ldValeur gives one entry. A single null argument
        /// binds to the string overload, the array form, because long cannot take null.
        /// </summary>
        ListeDsn RecupListeDsn(long id);

        ListeDsn[] RecupListeDsn(string ldDataType);

        /// <summary>
        /// Example: RecupListeDsn(t) returns every entry for type t as an array, while
        /// RecupListeDsn(t, v) returns one ListeDsn, so the pair of type and value works as a
        /// single-result lookup.
        /// </summary>
        ListeDsn RecupListeDsn(string ldDataType, string ldValeur);

        ListeDsn[] RecupListeDsns();

        /// <summary>
        /// Same empty-then-bulk-save pair as for DsnControle, here with SauverListeDsns taking and
        /// returning an array.
        /// </summary>
        void ViderListeDsns();

        ListeDsn[] SauverListeDsns(ListeDsn[] liste);

        ListeDsn SauverListeDsn(ListeDsn ld);
        #endregion

        #region CodeTypePers _______________________________________________

        /// <summary>
        /// CodeTypePers offers only bulk operations: read all, empty, and save an array; there is
        /// no read, save or delete of a single entry.
        /// </summary>
        CodeTypePers[] RecupCodesTypePers();

        void ViderCodesTypePers();

        CodeTypePers[] SauverCodesTypePers(CodeTypePers[] liste);

        #endregion

        #endregion

        #region Dossier _______________________________________________________

        #region Activite _______________________________________________

        /// <summary>
        /// From this group on, each entity belongs to the dossier store; most groups pair a Recup
        /// by long id with a Supprimer by long id that returns bool.
        /// </summary>
        Activite RecupActivite(long id);

        Activite[] RecupActivites();

        Activite[] RecupActivitesParDsnId(long dsnId);

        /// <summary>
        /// Activite can be filtered by remuneration id as well as by DSN id, giving two filtered
        /// reads returning arrays.
        /// </summary>
        Activite[] RecupActivitesParRemunerationId(long remunerationId);

        /// <summary>
        /// copiePropSaisie is a bool passed to the implementation; it appears only on some Sauver
        /// methods (Activite, BaseAssujettie, Versement, the cotisation groups and a few others),
        /// so the other Sauver methods offer no such option.
        /// </summary>
        Activite SauverActivite(Activite activite, bool copiePropSaisie);

        /// <summary>
        /// The bool result is the only outcome the signature reports for a delete.
        /// </summary>
        bool SupprimerActivite(long id);
        #endregion

        #region AffiliationPrev _______________________________________________

        AffiliationPrev RecupAffiliationPrev(long id);

        AffiliationPrev[] RecupAffiliationPrevs();

        AffiliationPrev[] RecupAffiliationPrevsParDsnId(long dsnId);

        AffiliationPrev SauverAffiliationPrev(AffiliationPrev affiliationPrev);

        bool SupprimerAffiliationPrev(long id);
        #endregion

        #region Anciennete _______________________________________________

        /// <summary>
        /// Anciennete offers no read by id: only the full list and the DSN filter, plus save and
        /// delete.
        /// </summary>
        Anciennete SauverAnciennete(Anciennete entite);

        Anciennete[] RecupAnciennetes();

        Anciennete[] RecupAnciennetesParDsnId(long dsnId);

        bool SupprimerAnciennete(long id);
        #endregion

        #region ArretTravail _______________________________________________

        /// <summary>
        /// ArretTravail offers only the id read and the full list, with no DSN filter unlike most
        /// groups.
        /// </summary>
        ArretTravail RecupArretTravail(long id);

        ArretTravail[] RecupArretTravails();

        ArretTravail SauverArretTravail(ArretTravail arretTravail);

        bool SupprimerArretTravail(long id);
        #endregion

        #region AssujettissementFiscal _______________________________________________

        /// <summary>
        /// AssujettissementFiscal has no single read by id; callers work from the full list or the
        /// DSN filter.
        /// </summary>
        AssujettissementFiscal[] RecupAssujettissementFiscals();

        AssujettissementFiscal[] RecupAssujettissementFiscalsParDsnId(long dsnId);

        AssujettissementFiscal SauverAssujettissementFiscal(AssujettissementFiscal entite, bool copiePropSaisie);

        bool SupprimerAssujettissementFiscal(long id);
        #endregion

        #region AffectationFiscale _______________________________________________

        AffectationFiscale[] RecupAffectationFiscales();

        AffectationFiscale[] RecupAffectationFiscalesParDsnId(long dsnId);

        AffectationFiscale SauverAffectationFiscale(AffectationFiscale entite);

        bool SupprimerAffectationFiscale(long id);
        #endregion

        #region DeclarationArretTravail _______________________________________________

        DeclarationArretTravail[] RecupDeclarationArretTravails();

        DeclarationArretTravail[] RecupDeclarationArretTravailsParDsnId(long dsnId);

        DeclarationArretTravail SauverDeclarationArretTravail(DeclarationArretTravail dst);

        bool SupprimerDeclarationArretTravail(long id);
        #endregion

        #region Banque _______________________________________________

        Banque RecupBanque(long id);

        /// <summary>
        /// The natural key is IBAN then BIC, both strings; exchanging them compiles but looks up
        /// the wrong pair.
        /// </summary>
        Banque RecupBanqueParIndex(string iban, string bic);

        Banque[] RecupBanques();

        Banque SauverBanque(Banque banque);

        /// <summary>
        /// Takes no argument and returns nothing, so the caller learns neither which Banque rows
        /// were removed nor how many; what counts as unused is decided by the implementation.
        /// </summary>
        void SupprimerBanquesInutilisees();
        #endregion

        #region BaseAssujettie _______________________________________________

        BaseAssujettie RecupBaseAssujettie(long id);

        BaseAssujettie[] RecupBaseAssujetties();

        BaseAssujettie[] RecupBaseAssujettiesParDsnId(long dsnId);

        /// <summary>
        /// Besides the DSN filter, BaseAssujettie can be read by versement id.
        /// </summary>
        BaseAssujettie[] RecupBaseAssujettiesParVersementId(long versementId);

        BaseAssujettie SauverBaseAssujettie(BaseAssujettie baseAssujettie, bool copiePropSaisie);

        bool SupprimerBaseAssujettie(long id);
        #endregion

        #region BordereauCotisation _______________________________________________

        BordereauCotisation RecupBordereauCotisation(long id);

        /// <summary>
        /// Natural key of a long idDcc, two date strings and idCrmReg; the dates are strings, so
        /// their format is not checked by the compiler, and the three strings can be exchanged
        /// without an error.
        /// </summary>
        BordereauCotisation RecupBordereauCotisationParIndex(long idDcc, string dDateDebRatt, string dDateFinRatt, string idCrmReg);

        BordereauCotisation[] RecupBordereauCotisations();

        BordereauCotisation[] RecupBordereauCotisationsParDsnId(long dsnId);

        BordereauCotisation SauverBordereauCotisation(BordereauCotisation bordereau);

        bool SupprimerBordereauCotisation(long id);

        /// <summary>
        /// Deletes by two long keys, dsnId first and contratCaisseId second; both are long, so
        /// swapped arguments compile silently.
        /// </summary>
        bool SupprimerBordereauCotisationDsn(long dsnId, long contratCaisseId);

        #endregion

        #region Versement _______________________________________________

        Versement RecupVersement(long id);

        /// <summary>
        /// numero is an int, followed by contratId and dsnId as longs. Contract id comes before DSN
        /// id here, the reverse of SupprimerBordereauCotisationDsn, so argument order must be
        /// checked per method.
        /// </summary>
        Versement RecupVersementParIndex(int numero, long contratId, long dsnId);

        Versement[] RecupVersements();

        Versement[] RecupVersementsParDsnId(long dsnId);

        /// <summary>
        /// Same contratId-then-dsnId order as RecupVersementParIndex.
        /// </summary>
        Versement[] RecupVersementsParContratDsn(long contratId, long dsnId);

        Versement SauverVersement(Versement versement, bool copiePropSaisie);

        /// <summary>
        /// Void and keyed by contratId then dsnId like the reads above; the signature reports
        /// nothing back.
        /// </summary>
        void RazChampsCalculesVersement(long contratId, long dsnId);

        bool SupprimerVersement(long id);
        #endregion

        #region ChangementAdhesion _______________________________________________

        /// <summary>
        /// ChangementAdhesion offers neither an id read nor a DSN filter, only the full list.
        /// </summary>
        ChangementAdhesion[] RecupChangementAdhesions();

        ChangementAdhesion SauverChangementAdhesion(ChangementAdhesion c);

        bool SupprimerChangementAdhesion(long id);
        #endregion

        #region Contrat _______________________________________________

        /// <summary>
        /// Contrat offers only the id read and the full list, with no DSN filter.
        /// </summary>
        Contrat RecupContrat(long id);

        Contrat SauverContrat(Contrat contrat);

        bool SupprimerContrat(long id);

        Contrat[] RecupContrats();
        #endregion

        #region CotisationAgregee _______________________________________________

        CotisationAgregee RecupCotisationAgregee(long id);

        CotisationAgregee[] RecupCotisationAgregees();

        CotisationAgregee[] RecupCotisationAgregeesParDsnId(long dsnId);

        CotisationAgregee SauverCotisationAgregee(CotisationAgregee cotisation, bool copiePropSaisie);

        bool SupprimerCotisationAgregee(long id);
        #endregion

        #region CotisationEtablissement _______________________________________________

        CotisationEtablissement[] RecupCotisationEtablissements();

        CotisationEtablissement[] RecupCotisationEtablissementsParDsnId(long dsnId);

        CotisationEtablissement SauverCotisationEtablissement(CotisationEtablissement entite, bool copiePropSaisie);

        bool SupprimerCotisationEtablissement(long id);
        #endregion

        #region CotisationProportionnelle _______________________________________________

        CotisationProportionnelle RecupCotisationProportionnelle(long id);

        CotisationProportionnelle[] RecupCotisationProportionnelles();

        CotisationProportionnelle[] RecupCotisationProportionnellesParDsnId(long dsnId);

        /// <summary>
        /// Besides the DSN filter, CotisationProportionnelle can be read by base assujettie id.
        /// </summary>
        CotisationProportionnelle[] RecupCotisationProportionnellesParBaseAssujettieId(long baseAssujettieId);

        CotisationProportionnelle SauverCotisationProportionnelle(CotisationProportionnelle cotisation, bool copiePropSaisie);

        bool SupprimerCotisationProportionnelle(long id);
        #endregion

        #region CpltBaseAssujettie _______________________________________________

        CpltBaseAssujettie RecupCpltBaseAssujettie(long id);

        /// <summary>
        /// Key of typeCba, a long baseAssujettieId and idCrmReg; the two strings share a type, so
        /// exchanging them still compiles.
        /// </summary>
        CpltBaseAssujettie RecupCpltBaseAssujettieParIndex(string typeCba, long baseAssujettieId, string idCrmReg);

        CpltBaseAssujettie[] RecupCpltBaseAssujetties();

        CpltBaseAssujettie[] RecupCpltBaseAssujettiesParDsnId(long dsnId);

        CpltBaseAssujettie[] RecupCpltBaseAssujettiesParBaseAssujettieId(long baseAssujettieId);

        CpltBaseAssujettie SauverCpltBaseAssujettie(CpltBaseAssujettie cplt, bool copiePropSaisie);
        bool SupprimerCpltBaseAssujettie(long id);
        #endregion

        #region ComposantVersement _______________________________________________

        ComposantVersement[] RecupComposantVersements();

        ComposantVersement[] RecupComposantVersementsParDsnId(long dsnId);

        ComposantVersement SauverComposantVersement(ComposantVersement entite, bool copiePropSaisie);

        bool SupprimerComposantVersement(long id);
        #endregion

        #region ContactDsn _______________________________________________

        ContactDsn RecupContactDsn(long id);

        /// <summary>
        /// A search-list read next to the full list; both return ContactDsn arrays, and the
        /// signature does not say how the two sets differ.
        /// </summary>
        ContactDsn[] RecupListeRechercheContactDsn();

        ContactDsn[] RecupContactDsns();

        ContactDsn[] RecupContactDsnsParDsnId(long dsnId);

        ContactDsn SauverContactDsn(ContactDsn contact);

        bool SupprimerContactDsn(long id);
        #endregion

        #region Dsn _______________________________________________

        Dsn RecupDsn(long id);

        Dsn SauverDsn(Dsn dsn);

        Dsn[] RecupDsns();

        /// <summary>
        /// The year is an int here, while the monthly read below takes the month as the string
        /// dateMois; each must be supplied in its own form.
        /// </summary>
        Dsn[] RecupDsnsAnnee(int annee);

        /// <summary>
        /// Filters by establishment id and a month string whose format the signature does not fix.
        /// </summary>
        Dsn[] RecupDsnsMensuellesEtablissementMois(long etablissementId, string dateMois);

        Dsn[] RecupDsnAGenerer();

        Dsn[] RecupDsnFinContrat(long contratId);

        /// <summary>
        /// Returns a single Dsn with no argument.
        /// </summary>
        Dsn PremiereDsnAcceptee();

        bool SupprimerDsn(long id);

        /// <summary>
        /// Takes a whole Dsn rather than an id and returns another Dsn, so the implementation may
        /// read any field of the argument to choose the result.
        /// </summary>
        Dsn RecupDsnMoisPcd(Dsn dsn);

        /// <summary>
        /// The order number comes back as a string, so comparing two of them directly uses string
        /// ordering, not numeric.
        /// </summary>
        string CreerNumeroOrdreDsn();

        /// <summary>
        /// Two bool checks that take the same contract id; how they differ is defined by the
        /// implementation.
        /// </summary>
        bool PresenceDsnFinContrat(long contratId);
        bool PresenceDsnFinContratGeneree(long contratId);

        /// <summary>
        /// Year and month are separate ints, year first.
        /// </summary>
        bool PresenceDsnArretTravail(long contratId, int annee, int mois);

        /// <summary>
        /// Returns a long array rather than a bool; evtDeclencheur is a string, followed by year
        /// and month as ints.
        /// </summary>
        long[] PresenceDsnAmorcage(long contratId, string evtDeclencheur, int annee, int mois);
        #endregion

        #region Entreprise _______________________________________________

        /// <summary>
        /// Takes no key, so the signature cannot choose among several Entreprise rows.
        /// </summary>
        Entreprise RecupEntreprise();

        Entreprise SauverEntreprise(Entreprise entreprise);
        #endregion

        #region EntrepriseMillesime _______________________________________________

        EntrepriseMillesime[] RecupEntrepriseMillesimes();

        EntrepriseMillesime RecupEntrepriseMillesime(long id);

        /// <summary>
        /// millesime is an int and comes before the long entreprise id.
        /// </summary>
        EntrepriseMillesime RecupEntrepriseMillesimeParIndex(int millesime, long entrepriseId);

        EntrepriseMillesime SauverEntrepriseMillesime(EntrepriseMillesime entMill);

        bool SupprimerEntrepriseMillesime(long id);
        #endregion

        #region Etablissement _______________________________________________

        Etablissement[] RecupEtablissements();

        Etablissement RecupEtablissement(long id);

        /// <summary>
        /// Index lookup by a string code.
        /// </summary>
        Etablissement RecupEtablissementParIndex(string code);

        Etablissement SauverEtablissement(Etablissement etablissement);

        bool SupprimerEtablissement(long id);
        #endregion

        #region EtablissementAdresse _______________________________________________

        EtablissementAdresse RecupEtablissementAdresse(long id);

        /// <summary>
        /// Key of a dateDeb string followed by etablissementId.
        /// </summary>
        EtablissementAdresse RecupEtablissementAdresseParIndex(string dateDeb, long etablissementId);

        EtablissementAdresse[] RecupEtablissementAdresses();

        EtablissementAdresse SauverEtablissementAdresse(EtablissementAdresse etabAdresse);

        bool SupprimerEtablissementAdresse(long id);
        #endregion

        #region EtablissementMillesime _______________________________________________

        EtablissementMillesime[] RecupEtablissementMillesimes();

        /// <summary>
        /// This group offers no Supprimer; rows can be read and saved only.
        /// </summary>
        EtablissementMillesime[] RecupEtablissementMillesimesParEtablissementId(long etablissementId);

        EtablissementMillesime SauverEtablissementMillesime(EtablissementMillesime etablissementMillesime);
        #endregion

        #region EtablissementPeriode _______________________________________________

        EtablissementPeriode[] RecupEtablissementPeriodes();

        EtablissementPeriode RecupEtablissementPeriode(long id);

        /// <summary>
        /// Key of a dateMois string followed by etablissementId, the same order as the address
        /// lookup.
        /// </summary>
        EtablissementPeriode RecupEtablissementPeriodeParIndex(string dateMois, long etablissementId);

        EtablissementPeriode SauverEtablissementPeriode(EtablissementPeriode etabPeriode);

        bool SupprimerEtablissementPeriode(long id);
        #endregion

        #region LieuTravail _______________________________________________

        LieuTravail RecupLieuTravail(long id);

        /// <summary>
        /// Index lookup by a string code, as for Etablissement.
        /// </summary>
        LieuTravail RecupLieuTravailParIndex(string code);

        LieuTravail[] RecupLieuTravails();

        LieuTravail SauverLieuTravail(LieuTravail lieuTravail);

        bool SupprimerLieuTravail(long id);
        #endregion

        #region LigneService _______________________________________________

        LigneService SauverLigneService(LigneService entite);

        bool SupprimerLigneService(long id);

        LigneService[] RecupLigneServiceParDsnId(long dsnId);

        LigneService RecupLigneService(long id);

        /// <summary>
        /// Two longs, contratId then dsnId, returning bool like the id-based delete.
        /// </summary>
        bool SupprimerLignesServiceDuContrat(long contratId, long dsnId);
        #endregion

        #region Preavis _______________________________________________

        Preavis RecupPreavis(long id);

        /// <summary>
        /// Key of dateD, then contratId, then dsnId.
        /// </summary>
        Preavis RecupPreavisParIndex(string dateD, long contratId, long dsnId);

        Preavis[] RecupPreavisParDsnId(long dsnId);

        Preavis[] RecupPreaviss();

        Preavis SauverPreavis(Preavis preavis);

        bool SupprimerPreavis(long id);
        #endregion

        #region ParametrageOps _______________________________________________

        /// <summary>
        /// ParametrageOps offers neither an id read nor a DSN filter.
        /// </summary>
        ParametrageOps[] RecupParametrageOpss();

        ParametrageOps SauverParametrageOps(ParametrageOps pOps);

        bool SupprimerParametrageOps(long id);
        #endregion

        #region Penibilite _______________________________________________

        Penibilite[] RecupPenibilites();

        Penibilite[] RecupPenibilitesParDsnId(long dsnId);

        Penibilite SauverPenibilite(Penibilite entite);

        bool SupprimerPenibilite(long id);
        #endregion

        #region Prime _______________________________________________

        Prime RecupPrime(long id);

        /// <summary>
        /// Five-part key: typePrime, then dateDeb, dateFin and dateVersOrigine, then versementId;
        /// the four strings share a type, so any exchange among them compiles.
        /// </summary>
        Prime RecupPrimeParIndex(string typePrime, string dateDeb, string dateFin, string dateVersOrigine, long versementId);

        Prime[] RecupPrimes();

        Prime[] RecupPrimesParDsnId(long dsnId);

        Prime[] RecupPrimesParVersementId(long versementId);

        Prime SauverPrime(Prime prime, bool copiePropSaisie);

        bool SupprimerPrime(long id);
        #endregion

        #region Remuneration _______________________________________________

        Remuneration RecupRemuneration(long id);

        /// <summary>
        /// Same shape as the Prime key but with two dates, then versementId and ligneServiceId as
        /// two longs that can be swapped silently.
        /// </summary>
        Remuneration RecupRemunerationParIndex(string typeRem, string dateDeb, string dateFin, long versementId, long ligneServiceId);

        Remuneration[] RecupRemunerations();

        Remuneration[] RecupRemunerationsParDsnId(long dsnId);

        Remuneration[] RecupRemunerationsParVersementId(long versementId);

        Remuneration SauverRemuneration(Remuneration rem, bool copiePropSaisie);

        bool SupprimerRemuneration(long id);
        #endregion

        #region RevenuBrut _______________________________________________

        RevenuBrut RecupRevenuBrut(long id);

        /// <summary>
        /// Like the Remuneration key without ligneServiceId: typeRev, dateDeb, dateFin,
        /// versementId.
        /// </summary>
        RevenuBrut RecupRevenuBrutParIndex(string typeRev, string dateDeb, string dateFin, long versementId);

        RevenuBrut[] RecupRevenuBruts();

        RevenuBrut[] RecupRevenuBrutsParDsnId(long dsnId);

        RevenuBrut[] RecupRevenuBrutsParVersementId(long versementId);

        RevenuBrut SauverRevenuBrut(RevenuBrut revenu, bool copiePropSaisie);

        bool SupprimerRevenuBrut(long id);
        #endregion

        #region Salarie _______________________________________________

        Salarie RecupSalarie(long id);

        /// <summary>
        /// Index lookup by a string code.
        /// </summary>
        Salarie RecupSalarieParIndex(string code);

        Salarie[] RecupSalaries();

        Salarie SauverSalarie(Salarie sal);

        bool SupprimerSalarie(long id);
        #endregion

        #region SuspensionTravail _______________________________________________

        SuspensionTravail RecupSuspensionTravail(long id);

        /// <summary>
        /// Key of dateDeb, dateFin, then the contract id, here named idContrat rather than
        /// contratId.
        /// </summary>
        SuspensionTravail RecupSuspensionTravailParIndex(string dateDeb, string dateFin, long idContrat);

        SuspensionTravail[] RecupSuspensionTravails();

        SuspensionTravail SauverSuspensionTravail(SuspensionTravail suspension);

        bool SupprimerSuspensionTravail(long id);
        #endregion

        #region TempsPartielThera _______________________________________________

        TempsPartielThera[] RecupTempsPartielTheras();

        TempsPartielThera[] RecupTempsPartielTherasParDsnId(long dsnId);

        TempsPartielThera SauverTempsPartielThera(TempsPartielThera entite, bool copiePropSaisie);

        bool SupprimerTempsPartielThera(long id);
        #endregion

        #region DeclarationSuspensionTravail _______________________________________________

        DeclarationSuspensionTravail[] RecupDeclarationSuspensionTravails();

        DeclarationSuspensionTravail[] RecupDeclarationSuspensionTravailsParDsnId(long dsnId);

        DeclarationSuspensionTravail SauverDeclarationSuspensionTravail(DeclarationSuspensionTravail dst);

        bool SupprimerDeclarationSuspensionTravail(long id);
        #endregion

        #region VersementOps _______________________________________________

        VersementOps RecupVersementOps(long id);

        VersementOps[] RecupVersementOpss();

        VersementOps[] RecupVersementOpssParDsnId(long dsnId);

        VersementOps SauverVersementOps(VersementOps versement, bool copiePropSaisie);

        bool SupprimerVersementOps(long id);
        #endregion

        #region ResultatCtrl _______________________________________________

        ResultatCtrl RecupResultatCtrl(long id);

        ResultatCtrl[] RecupResultatCtrls();

        ResultatCtrl[] RecupResultatCtrlsParDsnId(long dsnId);

        ResultatCtrl SauverResultatCtrl(ResultatCtrl resultat);

        bool SupprimerResultatCtrl(long id);
        #endregion

        #region DeclarationContrat _______________________________________________

        /// <summary>
        /// DeclarationContrat offers no Supprimer.
        /// </summary>
        DeclarationContrat[] RecupDeclarationContrats();

        DeclarationContrat[] RecupDeclarationContratsParDsnId(long dsnId);

        DeclarationContrat SauverDeclarationContrat(DeclarationContrat d);

        #endregion

        #region DeclarationSalarie _______________________________________________

        DeclarationSalarie[] RecupDeclarationSalaries();

        DeclarationSalarie[] RecupDeclarationSalariesParDsnId(long dsnId);

        /// <summary>
        /// Returns DeclarationContrat, keyed by contratId then dsnId, both long.
        /// </summary>
        DeclarationContrat RecupDeclarationContratParIndex(long contratId, long dsnId);

        DeclarationSalarie SauverDeclarationSalarie(DeclarationSalarie d);
        #endregion

        #region ListeDeclarationModifContrat _______________________________________________

        ListeDeclarationModifContrat[] RecupListeDeclarationModifContratsParDsnId(long dsnId);

        /// <summary>
        /// Read by declarationContratId as well as by DSN id.
        /// </summary>
        ListeDeclarationModifContrat[] RecupListeDeclarationModifContrats(long declarationContratId);

        /// <summary>
        /// Both save overloads, array and single, return void unlike most Sauver methods, so
        /// callers get nothing back.
        /// </summary>
        void SauverListeDeclarationModifContrats(ListeDeclarationModifContrat[] d);

        void SauverListeDeclarationModifContrats(ListeDeclarationModifContrat d);

        /// <summary>
        /// Keyed by declarationContratId, not by an id of the entry itself; the bool is the only
        /// outcome reported.
        /// </summary>
        bool SupprimerListeDeclarationModifContrat(long declarationContratId);
        #endregion

        #region DeclarationModifSalarie _______________________________________________

        DeclarationModifSalarie[] RecupDeclarationModifSalaries();

        DeclarationModifSalarie[] RecupDeclarationModifSalariesParDsnId(long dsnId);

        DeclarationModifSalarie SauverDeclarationModifSalarie(DeclarationModifSalarie entite);

        bool SupprimerDeclarationModifSalarie(long id);
        #endregion

        #region DeclarationDestinataire _______________________________________________

        DeclarationDestinataire[] RecupDeclarationDestinataires();

        DeclarationDestinataire[] RecupDeclarationDestinatairesParDsnId(long dsnId);

        DeclarationDestinataire SauverDeclarationDestinataire(DeclarationDestinataire entite);

        bool SupprimerDeclarationDestinataire(long id);
        #endregion

        #region Caisse _______________________________________________

        Caisse[] RecupCaisses();

        Caisse SauverCaisse(Caisse c);

        bool SupprimerCaisse(long id);

        Caisse RecupCaisse(long id);
        #endregion

        #region ContratCaisse _______________________________________________

        /// <summary>
        /// ContratCaisse offers only the full list, save and delete, with no single read.
        /// </summary>
        ContratCaisse[] RecupContratCaisses();

        ContratCaisse SauverContratCaisse(ContratCaisse cc);

        bool SupprimerContratCaisse(long id);
        #endregion

        #region DeclarationContratCaisse _______________________________________________

        DeclarationContratCaisse[] RecupDeclarationContratCaisses();

        DeclarationContratCaisse[] RecupDeclarationContratCaissesParDsnId(long dsnId);

        DeclarationContratCaisse SauverDeclarationContratCaisse(DeclarationContratCaisse d);

        bool SupprimerDeclarationContratCaisse(long id);
        #endregion

        #region DeclarationCaisse _______________________________________________

        DeclarationCaisse[] RecupDeclarationCaisses();

        DeclarationCaisse[] RecupDeclarationCaissesParDsnId(long DsnId);

        DeclarationCaisse SauverDeclarationCaisse(DeclarationCaisse d);

        bool SupprimerDeclarationCaisse(long id);

        #endregion

        #region Titre _______________________________________________

        Titre[] RecupTitres();

        Titre SauverTitre(Titre t);

        bool SupprimerTitre(long id);

        Titre[] RecupTitresParDsnId(long dsnId);

        #endregion

        #region RegularisationPas _______________________________________________

        RegularisationPas[] RecupRegularisationPass();

        RegularisationPas SauverRegularisationPas(RegularisationPas entite);

        bool SupprimerRegularisationPas(long id);

        RegularisationPas[] RecupRegularisationPassParDsnId(long dsnId);

        #endregion

        #region BeneficiaireHonoraire _______________________________________________

        BeneficiaireHonoraire[] RecupBeneficiaireHonorairesParDsnId(long lieId);

        BeneficiaireHonoraire SauverBeneficiaireHonoraire(BeneficiaireHonoraire entite);

        bool SupprimerBeneficiaireHonoraire(long id);

        /// <summary>
        /// A search-list read separate from the DSN-filtered read above.
        /// </summary>
        BeneficiaireHonoraire[] RecupListeRechercheBeneficiaireHonoraire();

        #endregion

        #region Honoraire _______________________________________________

        Honoraire[] RecupHonorairesParDsnId(long lieId);

        Honoraire SauverHonoraire(Honoraire entite);

        bool SupprimerHonoraire(long id);
        #endregion

        #region ValidationVersementOps _______________________________________________
        /// <summary>
        /// Save overloads for one entity or an array; this group offers no read or delete.
        /// </summary>
        ValidationVersementOps SauverValidationVersementOps(ValidationVersementOps entite);

        ValidationVersementOps[] SauverValidationVersementOps(ValidationVersementOps[] entite);
        #endregion

        #region AffilRetraiteATort _______________________________________________

        /// <summary>
        /// Each of the four ATort groups has the same shape: full list, DSN filter returning an
        /// array, save, and delete by id.
        /// </summary>
        AffilRetraiteATort[] RecupAffilRetraiteATorts();

        AffilRetraiteATort[] RecupAffilRetraiteATortParDsnId(long dsnId);

        AffilRetraiteATort SauverAffilRetraiteATort(AffilRetraiteATort d);

        bool SupprimerAffilRetraiteATort(long id);

        #endregion

        #region PerAffilRetraiteATort _______________________________________________

        PerAffilRetraiteATort[] RecupPerAffilRetraiteATorts();

        PerAffilRetraiteATort[] RecupPerAffilRetraiteATortParDsnId(long dsnId);

        PerAffilRetraiteATort SauverPerAffilRetraiteATort(PerAffilRetraiteATort d);

        bool SupprimerPerAffilRetraiteATort(long id);

        #endregion

        #region BaseAssujRetraiteATort _______________________________________________

        BaseAssujRetraiteATort[] RecupBaseAssujRetraiteATorts();

        BaseAssujRetraiteATort[] RecupBaseAssujRetraiteATortParDsnId(long dsnId);

        BaseAssujRetraiteATort SauverBaseAssujRetraiteATort(BaseAssujRetraiteATort d);

        bool SupprimerBaseAssujRetraiteATort(long id);

        #endregion

        #region BaseAssujRegVieillATort _______________________________________________

        BaseAssujRegVieillATort[] RecupBaseAssujRegVieillATorts();

        BaseAssujRegVieillATort[] RecupBaseAssujRegVieillATortParDsnId(long dsnId);

        BaseAssujRegVieillATort SauverBaseAssujRegVieillATort(BaseAssujRegVieillATort d);

        bool SupprimerBaseAssujRegVieillATort(long id);
        #endregion

        #region CoordsBancairesSpec _______________________________________________

        CoordsBancairesSpec[] RecupCoordsBancairesSpecs();

        CoordsBancairesSpec[] RecupCoordsBancairesSpecsParDsnId(long dsnId);

        CoordsBancairesSpec SauverCoordsBancairesSpec(CoordsBancairesSpec coordsBancairesSpec);

        bool SupprimerCoordsBancairesSpec(long id);

        #endregion

        #region CpltOeth _______________________________________________

        CpltOeth[] RecupCpltOeths();

        CpltOeth[] RecupCpltOethsParDsnId(long dsnId);

        CpltOeth SauverCpltOeth(CpltOeth cpltOeth);

        bool SupprimerCpltOeth(long id);
        #endregion

        #region EltRevenuNet _______________________________________________

        EltRevenuNet RecupEltRevenuNet(long id);

        EltRevenuNet[] RecupEltRevenuNets();

        /// <summary>
        /// EltRevenuNet can be filtered by versement id as well as by DSN id.
        /// </summary>
        EltRevenuNet[] RecupEltRevenuNetsParVersementId(long versementId);

        EltRevenuNet[] RecupEltRevenuNetsParDsnId(long dsnId);

        EltRevenuNet SauverEltRevenuNet(EltRevenuNet entite, bool copiePropSaisie);

        bool SupprimerEltRevenuNet(long id);

        #endregion

        #region DonneesPreceDecl _______________________________________________

        DonneesPreceDecl[] RecupDonneesPreceDecls();

        DonneesPreceDecl[] RecupDonneesPreceDeclParDsnId(long dsnId);

        /// <summary>
        /// Besides the DSN filter, DonneesPreceDecl can be read by declaration contract id.
        /// </summary>
        DonneesPreceDecl[] RecupDonneesPreceDeclsParDeclarationContratId(long declarationContratId);

        DonneesPreceDecl SauverDonneesPreceDecl(DonneesPreceDecl entite);

        /// <summary>
        /// Delete by the entry's own long id, returning bool like most groups.
        /// </summary>
        bool SupprimerDonneesPreceDecl(long id);

        #endregion
    }
    #endregion
}
