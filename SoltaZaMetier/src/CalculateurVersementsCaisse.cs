using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Autres;
using SoltaZa.Entites.Autres.Dsn;
using Bridato.UtilsDivers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Metier
{
    /// <summary>
    /// Contient le calcul des versements OPS.
    /// </summary>
    internal class CalculateurVersementsCaisse
    {
        /// <summary>
        /// Date à envoyer à la DGFIP pour échapper le versement.
        /// </summary>
        private const string DateEchappementVersement = "20000101";

        /// <summary>
        /// Entité DGFIP Pas.
        /// </summary>
        private const string EntiteDgfip = "DGFIP_PAS";

        /// <summary>
        /// liste des caisses autorisées au calcul.
        /// </summary>
        public static readonly IEnumerable<TypeCaisse> TypesCaissesAutorisesCalcul = new HashSet<TypeCaisse>()
        {
            TypeCaisse.DsnMut,
            TypeCaisse.DsnHuissiers,
            TypeCaisse.DsnArrco,
            TypeCaisse.DsnIrcantec,
            TypeCaisse.DsnIrcem,
            TypeCaisse.DsnIrrco,
            TypeCaisse.DsnOtherIncentiveBonusParticipation,
            TypeCaisse.DsnAlicNetSocial,
            TypeCaisse.DsnIpgEntrepriseNationale,
            TypeCaisse.DsnGfForceVente
        };

        /// <summary>
        /// Liste des caisses autorisées à avoir un SIRET payeur renseigné.
        /// </summary>
        private static readonly IEnumerable<TypeCaisse> typesCaissesAutorisesSiretPayeur = TypesCaissesAutorisesCalcul.Except(new HashSet<TypeCaisse>() { TypeCaisse.DsnMut, TypeCaisse.DsnIrcantec, TypeCaisse.DsnAlicNetSocial }).ToList();

        /// <summary>
        /// Liste des caisses autorisés à avoir une date de paiement.
        /// </summary>
        private static readonly IEnumerable<TypeCaisse> typesCaissesAutoriseDatePaiement = TypesCaissesAutorisesCalcul.Intersect(new HashSet<TypeCaisse>() { TypeCaisse.DsnArrco, TypeCaisse.DsnIrcem, TypeCaisse.DsnIrrco, TypeCaisse.DsnAlicNetSocial }).ToList();

        /// <summary>
        /// Liste des codes de cotisation exclus pour la contribution sur les établissements.
        /// </summary>
        private static readonly IEnumerable<string> cotisationsEtablissementExclues = new HashSet<string>()
        {
            "023",
            "024",
            "065",
            "066",
            "067"
        };

        /// <summary>
        /// Liste des codes de cotisation exclus pour la contribution sur les individus.
        /// </summary>
        private static readonly IEnumerable<string> cotisationsIndividuelleExclues = new HashSet<string>()
        {
            "142",
            "146"
        };

        #region Attribut

        /// <summary>
        /// Le métier accès aux données permettant de récupérer les instances de context.
        /// </summary>
        private readonly IMetierPaieAccesDonnees metierAccesDonnees;

        /// <summary>
        /// Liste des DSn en cache.
        /// </summary>
        private IEnumerable<BRIDATOEnrDsn> pDsns;

        /// <summary>
        /// Liste des paramétrages de versements OPS en cache.
        /// </summary>
        private IEnumerable<BRIDATOEnrParametrage_ops> pParametragesOps;

        /// <summary>
        /// Liste des établissements en cache sur la déclaration en cours.
        /// </summary>
        private IEnumerable<BRIDATOEnrEtablissement> pEtablissements;

        /// <summary>
        /// Enregistrement de l'entreprise.
        /// </summary>
        private BRIDATOEnrEntreprise pEntreprise;

        /// <summary>
        /// Liste des versements en cache.
        /// </summary>
        private List<BRIDATOEnrVersement_ops> pVersementsOps;

        /// <summary>
        /// Liste des déclarations de contrat des caisses en cache.
        /// </summary>
        private IEnumerable<BRIDATOEnrDeclaration_contrat_caisse> pDeclarationsContratCaisses;

        /// <summary>
        /// Liste des cotisations individuel en cache.
        /// </summary>
        private IEnumerable<BRIDATOEnrCotisation_proportionnelle> pCotisationIndividuelles;

        /// <summary>
        /// Liste des bases assujetties.
        /// </summary>
        private IEnumerable<BRIDATOEnrBase_assujettie> pBasesAssujetties;

        /// <summary>
        /// Liste des affiliations de prevoyance.
        /// </summary>
        private IEnumerable<BRIDATOEnrAffiliation_prev> pAffiliationsPrevs;

        /// <summary>
        /// Liste des bordereaux de cotisations.
        /// </summary>
        private IEnumerable<BRIDATOEnrBordereau_cotisation> pBordereauxCotisations;

        /// <summary>
        /// Liste des cotisations agregées.
        /// </summary>
        private IEnumerable<BRIDATOEnrCotisation_agregee> pCotisationsAgregees;

        /// <summary>
        /// Liste des déclarations de contrat.
        /// </summary>
        private IEnumerable<BRIDATOEnrDeclaration_contrat> pDeclarationContrats;

        /// <summary>
        /// Liste des déclarations de caisses en cache.
        /// </summary>
        private IEnumerable<BRIDATOEnrDeclaration_caisse> pDeclarationsCaisses;

        /// <summary>
        /// Liste des versements PAS en cache.
        /// </summary>
        private IEnumerable<BRIDATOEnrVersement> pVersements;

        /// <summary>
        /// Liste des composants de versements PAS.
        /// </summary>
        private List<BRIDATOEnrComposant_versement> pComposantsVersements;

        /// <summary>
        /// Liste des cotisations établissement.
        /// </summary>
        private IEnumerable<BRIDATOEnrCotisation_etablissement> pCotisationsEtablissements;   

        /// <summary>
        /// Liste des régularisations PAS.
        /// </summary>
        private IEnumerable<BRIDATOEnrRegularisation_pas> pRegularisationsPas;

        #endregion

        /// <summary>
        /// Constructeur du calculateur.
        /// </summary>
        /// <param name="accesDonnees">Le métier accès aux données permettant de récupérer les instances de context.</param>
        public CalculateurVersementsCaisse(IMetierPaieAccesDonnees accesDonnees)
        {
            this.metierAccesDonnees = accesDonnees;
        }

        /// <summary>
        /// Recherche la dernière déclaration liée à la déclaration en paramètre.
        /// </summary>
        /// <param name="dsn">La déclaration de départ.</param>
        /// <param name="listeDsn">La liste des déclarations.</param>
        /// <returns>La dernière déclaration liée.</returns>
        private BRIDATOEnrDsn TrouverDerniereDeclarationLiee(BRIDATOEnrDsn dsn, IEnumerable<BRIDATOEnrDsn> listeDsn)
        {
            if (dsn == null)
            {
                return null;
            }

            // Follows the chain through idLiee: the declaration whose idLiee equals this id is the
            // next link. The first match is taken at each step. A declaration with no successor
            // ends the recursion and is returned.
            BRIDATOEnrDsn dsnLiee = listeDsn.FirstOrDefault(d => d.idLiee == dsn.idId);

            if (dsnLiee != null)
            {
                return this.TrouverDerniereDeclarationLiee(dsnLiee, listeDsn);
            }

            return dsn;
        }

        /// <summary>
        /// Charge en cache les enregistrements nécessaires au calcul.
        /// </summary>
        private void ChargerCache()
        {
            // Every table is reloaded in full before each run. The later calculations rely only on
            // these cached copies and on the deletions made during the run.
            this.metierAccesDonnees.ContexteDossier.TableDsn.recupAll();
            this.pDsns = this.metierAccesDonnees.ContexteDossier.TableDsn.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableParametrageOps.recupAll();
            this.pParametragesOps = this.metierAccesDonnees.ContexteDossier.TableParametrageOps.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableEtablissement.recupAll();
            this.pEtablissements = this.metierAccesDonnees.ContexteDossier.TableEtablissement.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableEntreprise.recupAll();
            // First throws if the file has no company record.
            this.pEntreprise = this.metierAccesDonnees.ContexteDossier.TableEntreprise.enregistrements.First();

            this.metierAccesDonnees.ContexteDossier.TableVersementOps.recupAll();
            this.pVersementsOps = this.metierAccesDonnees.ContexteDossier.TableVersementOps.enregistrements.ToList();

            this.metierAccesDonnees.ContexteDossier.TableDeclarationContratCaisse.recupAll();
            this.pDeclarationsContratCaisses = this.metierAccesDonnees.ContexteDossier.TableDeclarationContratCaisse.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableCotisationProportionnelle.recupAll();
            this.pCotisationIndividuelles = this.metierAccesDonnees.ContexteDossier.TableCotisationProportionnelle.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableBaseAssujettie.recupAll();
            this.pBasesAssujetties = this.metierAccesDonnees.ContexteDossier.TableBaseAssujettie.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableAffiliationPrev.recupAll();
            this.pAffiliationsPrevs = this.metierAccesDonnees.ContexteDossier.TableAffiliationPrev.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableBordereauCotisation.recupAll();
            this.pBordereauxCotisations = this.metierAccesDonnees.ContexteDossier.TableBordereauCotisation.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableCotisationAgregee.recupAll();
            this.pCotisationsAgregees = this.metierAccesDonnees.ContexteDossier.TableCotisationAgregee.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableDeclarationContrat.recupAll();
            this.pDeclarationContrats = this.metierAccesDonnees.ContexteDossier.TableDeclarationContrat.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableDeclarationCaisse.recupAll();
            this.pDeclarationsCaisses = this.metierAccesDonnees.ContexteDossier.TableDeclarationCaisse.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableVersement.recupAll();
            this.pVersements = this.metierAccesDonnees.ContexteDossier.TableVersement.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableComposantVersement.recupAll();
            this.pComposantsVersements = this.metierAccesDonnees.ContexteDossier.TableComposantVersement.enregistrements.ToList();

            this.metierAccesDonnees.ContexteDossier.TableCotisationEtablissement.recupAll();
            this.pCotisationsEtablissements = this.metierAccesDonnees.ContexteDossier.TableCotisationEtablissement.enregistrements;

            this.metierAccesDonnees.ContexteDossier.TableRegularisationPas.recupAll();
            this.pRegularisationsPas = this.metierAccesDonnees.ContexteDossier.TableRegularisationPas.enregistrements;
        }

        /// <summary>
        /// Lance le calcul pour la liste des entreprise en paramètre.
        /// </summary>
        /// <param name="declCaisse">La déclaration de caisse.</param>
        public void Calculer(BRIDATOEnrDeclaration_caisse declCaisse)
        {
            this.ChargerCache();

            // 0 means no consolidated establishment, so the declaration's own establishment is
            // used.
            this.InternalCalculer(declCaisse, 0);
        }

        /// <summary>
        /// Lance le calcul pour la liste des entreprise en paramètre.
        /// </summary>
        /// <param name="listeDeclCaisse">La liste des caisses à calculer.</param>
        /// <param name="etabIdVLU">Id établissement si vue consolidée sélectionné.</param>
        public void Calculer(IEnumerable<BRIDATOEnrDeclaration_caisse> listeDeclCaisse, int etabIdVLU)
        {
            this.ChargerCache();

            foreach (var d in listeDeclCaisse)
            {
                this.InternalCalculer(d, etabIdVLU);
            }
        }

        /// <summary>
        /// Calcul la déclaration de caisse en paramètre.
        /// </summary>
        /// <param name="declCaisse">La déclaration de cessai.</param>
        /// <param name="etabIdVLU">Id établissement si vue consolidée sélectionné.</param>
        private void InternalCalculer(BRIDATOEnrDeclaration_caisse declCaisse, int etabIdVLU)
        {
            // Si la déclaration ne fait pas parti des caisses autorisées pour le calcul.
            if (!TypesCaissesAutorisesCalcul.Contains(declCaisse.sType.ToTypeCaisse()))
            {
                return;
            }

            // Each fund declaration must refer to a cached declaration, otherwise First throws.
            BRIDATOEnrDsn dsnEnCours = pDsns.First(d => d.idId == declCaisse.idDsn);

            // Si la dsn n'est pas une principale ou une rectificative, on sort.
            if (dsnEnCours.sNature.ToNatureDsn() != NatureDsn.Principale && dsnEnCours.sNature.ToNatureDsn() != NatureDsn.Rectificative || dsnEnCours.bAnticipee)
            {
                return;
            }

            // Date du mois en cours
            string anneeMoisEnCours = dsnEnCours.dDateMois.Substring(0, 6);

            string dateMoisSuivantEnCours = DateTimeExtension.Parse(dsnEnCours.dDateMois, "yyyyMMdd").Value.AddMonths(1).ToString("yyyyMM");

            // Si la dsn en cours n'est pas à la bonne phase, on sort.
            if (dsnEnCours.iPhase < 3 && declCaisse.sType.ToTypeCaisse() != TypeCaisse.DsnMut)
            {
                return;
            }

            // On contrôle si la dsn est une dsn corrective.
            if (dsnEnCours.iPhase < 3)
            {
                // Si le type de dsn est une annule ou une remplace, on sort.
                if (dsnEnCours.sType.ToTypeDsn() == TypeDsn.Annule || dsnEnCours.sType.ToTypeDsn() == TypeDsn.Remplace)
                {
                    return;
                }
            }

            // on réccupère le paramétrage
            BRIDATOEnrParametrage_ops parametrage = pParametragesOps.FirstOrDefault(p => p.idCai == declCaisse.idCai && p.idEta == (etabIdVLU != 0 ? etabIdVLU : dsnEnCours.idEta));

            // Si le paramétrage n'existe pas sur le périmètre on sort.
            if (parametrage == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(parametrage.sModePaiment))
            {
                return;
            }

            // Mode "05" needs a bank and mode "06" needs a paying establishment. Without them,
            // nothing is computed and the existing payments are kept.
            if (parametrage.sModePaiment == "05" && parametrage.idBqe == 0)
            {
                return;
            }

            if (parametrage.sModePaiment == "06" && parametrage.idEtaPayeur == 0)
            {
                return;
            }

           
            string siretPayeur = string.Empty;
            
            // Si le type de caisse est autorisé au siret payeur et que l'établissement payeur est rensegné.
            if (typesCaissesAutorisesSiretPayeur.Contains(declCaisse.sType.ToTypeCaisse()) && parametrage.idEtaPayeur != 0)
            {
                // on cherche l'établissement payeur.
                BRIDATOEnrEtablissement etaPayeur = pEtablissements.FirstOrDefault(e => e.idId == parametrage.idEtaPayeur);

                if (etaPayeur != null)
                {
                    // The SIRET is built as the company SIREN followed by the establishment NIC.
                    siretPayeur = pEntreprise.sSiren + etaPayeur.sNic;
                }
            }

            // on cherche l'établissement en cours.
            var etabEnCours = pEtablissements.First(e => e.idId == dsnEnCours.idEta);

            // on reccupère le siret de l'établissement en cours.
            string siretEtabEnCours = pEntreprise.sSiren + etabEnCours.sNic;

            // Date de paiment pour les versements concernés.
            string datePaiement = string.Empty;

            // Si le type de caisse est autoisé à la date de paiement et que le paramétrage est correctement rensegné.
            if (typesCaissesAutoriseDatePaiement.Contains(declCaisse.sType.ToTypeCaisse()) && parametrage.iJourPaiement >= 0 && parametrage.iJourPaiement <= 31)
            {
                DateTime dDateMois = DateTimeExtension.Parse(dsnEnCours.dDateMois, "yyyyMMdd").Value;

                DateTime resDateMoisPlus1 = dDateMois.AddMonths(1);

                if (parametrage.iJourPaiement == 0)
                {
                    // On calcule la date de paiement pour le jour 0
                    resDateMoisPlus1 = resDateMoisPlus1.AddDays(DateTime.DaysInMonth(resDateMoisPlus1.Year, resDateMoisPlus1.Month) - 1);

                    datePaiement = resDateMoisPlus1.ToString("yyyyMMdd");
                }
                else
                {
                    // On calcule la date de paiement avec le jour du mois paramétré.
                    resDateMoisPlus1 = resDateMoisPlus1.AddDays(Math.Min(DateTime.DaysInMonth(resDateMoisPlus1.Year, resDateMoisPlus1.Month), parametrage.iJourPaiement) - 1);

                    datePaiement = resDateMoisPlus1.ToString("yyyyMMdd");
                }
            }

            // Les versements existantes de la déclaration.
            BRIDATOEnrVersement_ops[] versementASupprimer = this.pVersementsOps.Where(v => v.idDc == declCaisse.idId).ToArray();

            this.metierAccesDonnees.ContexteDossier.TableVersementOps.DeleteEnregistrements(versementASupprimer);

            // Components are pruned by the ids of the deleted payments. This must run before the
            // payments are removed from pVersementsOps, while versementASupprimer still holds
            // their ids.
            this.pComposantsVersements.RemoveAll(c => versementASupprimer.Any(v => v.idId == c.idVo));

            this.pVersementsOps.RemoveAll(v => versementASupprimer.Any(vs => v == vs));

            // La liste des code contrat des caisses déclarées.
            var listeDeclarationContratCaisses = new HashSet<BRIDATOEnrDeclaration_contrat_caisse>();

            // La liste des versements déjà déclarés sur les DSN de la période.
            var listeVersementsDejaDeclares = new HashSet<BRIDATOEnrVersement_ops>();

            // Included employee contracts from the final declarations of each processed month. The
            // same contract may be added more than once if chains overlap.
            var listeContratSalaries = new List<BRIDATOEnrDeclaration_contrat>();

            // On récupère la liste des paramétrages des payeurs.
            var listeParametragePayeur = this.pParametragesOps.Where(p => p.idCai == declCaisse.idCai && p.idEta != dsnEnCours.idEta && p.idEtaPayeur == dsnEnCours.idEta).ToList();

            // S'il existe des paramétrages avec cet établissement payeur
            if (listeParametragePayeur.Count() > 0)
            {
                var etabPayeurEnCours = pEtablissements.FirstOrDefault(e => e.idId == dsnEnCours.idEta);

                if (etabPayeurEnCours != null)
                {
                    siretPayeur = pEntreprise.sSiren + etabPayeurEnCours.sNic;
                }
            }

            DateTime dateMoisEnCours = DateTimeExtension.Parse(dsnEnCours.dDateMois, "yyyyMMdd").Value;
            DateTime dateMoisMoins12 = dateMoisEnCours.AddMonths(-12);
            DateTime dateMoisMoins6 = dateMoisEnCours.AddMonths(-6);
            DateTime dateMoisMoins3 = dateMoisEnCours.AddMonths(-3);

            // on reccupère les déclarations à traiter.
            var listeDsnAGererParMoist = this.pDsns.Where(d => d.idLiee == 0 && d.sNature == dsnEnCours.sNature && d.iFraction == dsnEnCours.iFraction && d.sChamp == dsnEnCours.sChamp && (d.idEta == dsnEnCours.idEta || listeParametragePayeur.Any(p => p.idEta == d.idEta)) && DateTimeExtension.Parse(d.dDateMois, "yyyyMMdd").Value <= dateMoisEnCours && DateTimeExtension.Parse(d.dDateMois, "yyyyMMdd").Value > dateMoisMoins12).ToList();
            // The six-month and three-month windows are subsets of the twelve-month list. They
            // feed the half-yearly and quarterly blocks. For 20240601, the three-month window
            // keeps 20240401 through 20240601.
            var listeDsnAGererParMois6 = listeDsnAGererParMoist.Where(d => DateTimeExtension.Parse(d.dDateMois, "yyyyMMdd").Value > dateMoisMoins6).ToList();
            var listeDsnAGererParMois3 = listeDsnAGererParMoist.Where(d => DateTimeExtension.Parse(d.dDateMois, "yyyyMMdd").Value > dateMoisMoins3).ToList();

            var listeDeclCaisseAGerer = this.pDeclarationsCaisses.Where(d => d.idCai == declCaisse.idCai).ToList();

            bool isVersementBaseDeclaration = true;
            
            // isVersementBaseDeclaration is always true here, so each period block only picks
            // contract declarations of its own periodicity, and the goto chain runs on: December
            // covers annual, half-yearly, quarterly and monthly contracts; June covers
            // half-yearly, quarterly and monthly; March and September cover quarterly and monthly;
            // other months cover monthly only. With this value, listeVersementsDejaDeclares stays
            // empty, because every block that fills it is skipped.
            switch (int.Parse(anneeMoisEnCours.Substring(4, 2)))
            {
                // Mois A
                case 12:
                    var listeDeclarationContratCaissesA = isVersementBaseDeclaration ? this.pDeclarationsContratCaisses.Where(p => p.sPeriodicitePaiement.ToPeriodicite().Est(Periodicite.Annuel)).ToList() : this.pDeclarationsContratCaisses.Where(p => p.sPeriodicitePaiement.ToPeriodicite().Est(Periodicite.Mensuel | Periodicite.Trimestriel | Periodicite.Semestriel | Periodicite.Annuel)).ToList();

                    foreach (var d in listeDsnAGererParMoist)
                    {
                        // Each root declaration is replaced by the last declaration in its chain,
                        // so the amounts come from the most recent correction of that month.
                        var dsnFinale = this.TrouverDerniereDeclarationLiee(d, this.pDsns);

                        // On reccupère les détails de caisse.
                        var declCaisses = listeDeclCaisseAGerer.Where(dc => dc.idDsn == dsnFinale.idId);

                        // On reccupère les contrats de caisse.
                        var listeDccDsnFinale = listeDeclarationContratCaissesA.Where(dcc => declCaisses.Any(dc => dc.idId == dcc.idDc)).ToList();
                        listeDccDsnFinale.ForEach(c => listeDeclarationContratCaisses.Add(c));

                        if (!isVersementBaseDeclaration)
                        {
                            // On reccupère les versements.
                            // Les versements dont il faut contrôler le siret payeur.
                            var listeVersementsFinaleAControlerSiret = this.pVersementsOps.Where(v => (v.sModePaiment != "06" || v.sSiretPayeur != siretEtabEnCours) && declCaisses.Any(dc => dc.idId == v.idDc)).ToList();
                            listeVersementsFinaleAControlerSiret.ForEach(v => listeVersementsDejaDeclares.Add(v));
                        }

                        // On reccupère les déclarations de contrat.
                        listeContratSalaries.AddRange(this.pDeclarationContrats.Where(c => c.idDsn == dsnFinale.idId && c.bInclure));
                    }

                    if (!isVersementBaseDeclaration)
                    {
                        break;
                    }

                    goto case 6;
               
                // Mois S
                case 6:
                    var listeDeclarationContratCaissesS = isVersementBaseDeclaration ? this.pDeclarationsContratCaisses.Where(p => p.sPeriodicitePaiement.ToPeriodicite().Est(Periodicite.Semestriel)).ToList() : this.pDeclarationsContratCaisses.Where(p => p.sPeriodicitePaiement.ToPeriodicite().Est(Periodicite.Mensuel | Periodicite.Trimestriel | Periodicite.Semestriel)).ToList();

                    foreach (var d in listeDsnAGererParMois6)
                    {
                        var dsnFinale = this.TrouverDerniereDeclarationLiee(d, this.pDsns);

                        // On reccupère les détails de caisse.
                        var declCaisses = listeDeclCaisseAGerer.Where(dc => dc.idDsn == dsnFinale.idId);

                        // On reccupère les contrats de caisse.
                        var listeDccDsnFinale = listeDeclarationContratCaissesS.Where(dcc => declCaisses.Any(dc => dc.idId == dcc.idDc)).ToList();
                        listeDccDsnFinale.ForEach(c => listeDeclarationContratCaisses.Add(c));

                        if (!isVersementBaseDeclaration)
                        {

                            // On reccupère les versements.
                            // Les versements dont il faut contrôler le siret payeur.
                            var listeVersementsFinaleAControlerSiret = this.pVersementsOps.Where(v => (v.sModePaiment != "06" || v.sSiretPayeur != siretEtabEnCours) && declCaisses.Any(dc => dc.idId == v.idDc)).ToList();
                            listeVersementsFinaleAControlerSiret.ForEach(v => listeVersementsDejaDeclares.Add(v));
                        }
                        
                        // On reccupère les déclarations de contrat.
                        listeContratSalaries.AddRange(this.pDeclarationContrats.Where(c => c.idDsn == dsnFinale.idId && c.bInclure));
                    }

                    if (!isVersementBaseDeclaration)
                    {
                        break;
                    }

                    goto case 3;

                // Mois T
                case 3:
                case 9:
                    var listeDeclarationContratCaissesT = isVersementBaseDeclaration ? this.pDeclarationsContratCaisses.Where(p => p.sPeriodicitePaiement.ToPeriodicite().Est(Periodicite.Trimestriel)).ToList() : this.pDeclarationsContratCaisses.Where(p => p.sPeriodicitePaiement.ToPeriodicite().Est(Periodicite.Mensuel | Periodicite.Trimestriel)).ToList();

                    foreach (var d in listeDsnAGererParMois3)
                    {
                        var dsnFinale = this.TrouverDerniereDeclarationLiee(d, this.pDsns);

                        // On reccupère les détails de caisse.
                        var declCaisses = listeDeclCaisseAGerer.Where(dc => dc.idDsn == dsnFinale.idId);

                        // On reccupère les contrats de caisse.
                        var listeDccDsnFinale = listeDeclarationContratCaissesT.Where(dcc => declCaisses.Any(dc => dc.idId == dcc.idDc)).ToList();
                        listeDccDsnFinale.ForEach(c => listeDeclarationContratCaisses.Add(c));

                        if (!isVersementBaseDeclaration)
                        {

                            // On reccupère les versements.
                            // Les versements dont il faut contrôler le siret payeur.
                            var listeVersementsFinaleAControlerSiret = this.pVersementsOps.Where(v => (v.sModePaiment != "06" || v.sSiretPayeur != siretEtabEnCours) && declCaisses.Any(dc => dc.idId == v.idDc)).ToList();
                            listeVersementsFinaleAControlerSiret.ForEach(v => listeVersementsDejaDeclares.Add(v));
                        }
                        // On reccupère les déclarations de contrat.
                        listeContratSalaries.AddRange(this.pDeclarationContrats.Where(c => c.idDsn == dsnFinale.idId && c.bInclure));
                    }

                    if (!isVersementBaseDeclaration)
                    {
                        break;
                    }

                    goto default;

                // Mois M
                default:
                    foreach (var d in listeDsnAGererParMoist.Where(d => d.dDateMois == dsnEnCours.dDateMois))
                    {
                        var dsnFinale = this.TrouverDerniereDeclarationLiee(d, this.pDsns);

                        // On reccupère les détails de caisse.
                        var declCaisses = listeDeclCaisseAGerer.Where(dc => dc.idDsn == dsnFinale.idId);

                        // On reccupère les contrats de caisse mensuels.
                        var listeDccDsnFinale = this.pDeclarationsContratCaisses.Where(dcc => dcc.sPeriodicitePaiement.ToPeriodicite().Est(Periodicite.Mensuel) && declCaisses.Any(dc => dc.idId == dcc.idDc)).ToList();
                        listeDccDsnFinale.ForEach(c => listeDeclarationContratCaisses.Add(c));

                        if (!isVersementBaseDeclaration)
                        {
                            // On reccupère les versements.
                            // Les versements dont il faut contrôler le siret payeur.
                            var listeVersementsFinaleAControlerSiret = this.pVersementsOps.Where(v => (v.sModePaiment != "06" || v.sSiretPayeur != siretEtabEnCours) && declCaisses.Any(dc => dc.idId == v.idDc)).ToList();
                            listeVersementsFinaleAControlerSiret.ForEach(v => listeVersementsDejaDeclares.Add(v));
                        }

                        // On reccupère les déclarations de contrat.
                        listeContratSalaries.AddRange(this.pDeclarationContrats.Where(c => c.idDsn == dsnFinale.idId && c.bInclure));
                    }

                    break;
            }

            #region Calcul des versements

            switch (declCaisse.sType.ToTypeCaisse())
            {
                case TypeCaisse.DsnHuissiers:
                case TypeCaisse.DsnIrrco:
                case TypeCaisse.DsnIrcantec:
                case TypeCaisse.DsnIrcem:
                case TypeCaisse.DsnIpgEntrepriseNationale:
                case TypeCaisse.DsnAlicNetSocial:
                case TypeCaisse.DsnGfForceVente:

                    // On reccupère les versements déclarés concernés.
                    var versements = this.pVersements.Where(v => listeContratSalaries.Any(cs => cs.idCt == v.idCt && cs.idDsn == v.idDsn)).ToList();

                    // On recupère les base d'assiette valide.
                    var listeBaseAssValide = pBasesAssujetties.Where(ba => !ba.bExclure && versements.Any(v => v.idId == ba.idVer)).ToList();

                    var listeParEntite = listeDeclarationContratCaisses.GroupBy(dcc => dcc.sEntite);

                    // On parcourt chaque entité de versement pour une caisse donnée.
                    foreach (var declCtCaisses in listeParEntite)
                    {
                        string entiteVersement = declCtCaisses.Key;

                        var listeCoti = pCotisationIndividuelles.Where(cot => !cot.bExclure && !cotisationsIndividuelleExclues.Contains(cot.sCode) && declCtCaisses.Any(dcc => dcc.idId == cot.idDcc) && listeBaseAssValide.Any(ba => ba.idId == cot.idBa));

                        var listeCotisationParMoisCalendrier = new Dictionary<string, double>();

                        // On parcourt la liste des cotisations que l'on aggrège par mois calendrier.
                        foreach (var item in listeCoti.Where(cot => listeBaseAssValide.Any(ba => ba.idId == cot.idBa)).GroupBy(cot => listeBaseAssValide.First(ba => ba.idId == cot.idBa).dDateDebRatt.Substring(0, 6) + ";" + listeBaseAssValide.First(ba => ba.idId == cot.idBa).dDateFinRatt.Substring(0, 6)).OrderBy(o => o.Key))
                        {
                            string[] d = item.Key.Split(';');

                            // The key becomes a full date range, from the first day of the start
                            // month to the last day of the end month. For example, "202401;202403"
                            // gives 20240101;20240331.
                            string dateD = d[1] + "01";
                            string dateF = DateTimeExtension.Parse(dateD, "yyyyMMdd").Value.AddMonths(1).AddDays(-1).ToString("yyyyMMdd");

                            dateD = d[0] + "01";

                            if (listeCotisationParMoisCalendrier.ContainsKey(dateD + ";" + dateF))
                            {
                                listeCotisationParMoisCalendrier[dateD + ";" + dateF] += item.Sum(c => c.rCotMontantSaisi.HasValue ? c.rCotMontantSaisi.Value : c.rCotMontantCalc);
                            }
                            else
                            {
                                listeCotisationParMoisCalendrier[dateD + ";" + dateF] = item.Sum(c => c.rCotMontantSaisi.HasValue ? c.rCotMontantSaisi.Value : c.rCotMontantCalc);
                            }
                        }

                        // On reccupère les cotisations établissement.
                        var listeCaca = pCotisationsEtablissements.Where(cot => !cot.bExclure && !cotisationsEtablissementExclues.Contains(cot.sCode) && declCtCaisses.Any(dcc => dcc.idId == cot.idDcc));

                        // Establishment contributions are merged into the same date-range keys as
                        // the individual ones, so both add up to one amount per range. Their
                        // attachment dates must hold at least six characters, or Substring throws.
                        foreach (var item in listeCaca.GroupBy(cot => cot.dDateDebRatt.Substring(0, 6) + ";" + cot.dDateFinRatt.Substring(0, 6)).OrderBy(o => o.Key))
                        {
                            string[] d = item.Key.Split(';');

                            string dateD = d[1] + "01";
                            string dateF = DateTimeExtension.Parse(dateD, "yyyyMMdd").Value.AddMonths(1).AddDays(-1).ToString("yyyyMMdd");

                            dateD = d[0] + "01";

                            if (listeCotisationParMoisCalendrier.ContainsKey(dateD + ";" + dateF))
                            {
                                listeCotisationParMoisCalendrier[dateD + ";" + dateF] += item.Sum(c => c.rMontantSaisi.HasValue ? c.rMontantSaisi.Value : c.rMontantCalc);
                            }
                            else
                            {
                                listeCotisationParMoisCalendrier[dateD + ";" + dateF] = item.Sum(c => c.rMontantSaisi.HasValue ? c.rMontantSaisi.Value : c.rMontantCalc);
                            }
                        }

                        double reliquat = 0d;

                        // On parcourt chaque entré dans la liste des cotisation pour détailler les versements.
                        foreach (var item in listeCotisationParMoisCalendrier.OrderBy(i => i.Key))
                        {
                            string[] listBdx = item.Key.Split(';');

                            string dateD = listBdx[0];
                            string dateF =listBdx[1];
                       
                            // Payments already declared count only when the range, the entity and
                            // the fund declaration all match. A manually entered amount takes
                            // precedence over the calculated one.
                            double versementDejaRealise = listeVersementsDejaDeclares.Sum(v => v.dDateDeb == dateD && v.dDateFin == dateF && v.sEntite == entiteVersement && declCtCaisses.Any(dcc => dcc.idDc == v.idDc) ? (v.rMontantSaisi.HasValue ? v.rMontantSaisi.Value : v.rMontantCalc) : 0);

                            // Amounts due for a calendar range, minus what is already declared,
                            // plus any negative remainder carried from the previous range in key
                            // order. For example, 100 due, 30 declared and a carried -20 give a
                            // new payment of 50. If the result is -20, no payment is saved and -20
                            // is carried to the next range.
                            double nouveauVersement = (item.Value - versementDejaRealise + reliquat).ArrondiMonnetaire();

                            // Only a negative result is carried forward. A positive result is paid
                            // in full, so nothing is left over.
                            reliquat = nouveauVersement < 0 ? nouveauVersement : 0;

                            // On crée le versement que si la caisse n'est pas à 0
                            if (nouveauVersement > 0)
                            {
                                // On crée un versement...
                                this.metierAccesDonnees.ContexteDossier.TableVersementOps.SauvegardeEnregistrement(new BRIDATOEnrVersement_ops()
                                {
                                    bExclure = false,
                                    dDateDeb = dateD,
                                    dDateFin = dateF,
                                    dDatePaiment = datePaiement,
                                    idBqe = parametrage.idEtaPayeur == 0 ? parametrage.idBqe : 0,
                                    idDc = declCaisse.idId,
                                    idId = 0,
                                    rMontantCalc = nouveauVersement,
                                    rMontantSaisi = null,
                                    sEntite = entiteVersement,
                                    sModePaiment = parametrage.idEtaPayeur == 0 ? parametrage.sModePaiment : "06",
                                    sSiretPayeur = siretPayeur
                                });

                            }
                        }
                    }

                    break;
                case TypeCaisse.DsnArrco:

                    // Les composants de versements déjà déclarés.
                    var composantsDejaDeclares = this.pComposantsVersements.Where(cv => listeVersementsDejaDeclares.Any(v => v.idId == cv.idVo)).ToList();

                    // On parcourt chaque entité de versement pour une caisse donnée.
                    foreach (var declCtCaisseParEntite in listeDeclarationContratCaisses.GroupBy(dcc => dcc.sEntite))
                    {
                        string entiteVersement = declCtCaisseParEntite.Key;

                        // Les versements déjà déclarés pour l'entité.
                        var listeVersementsDejaDeclaresParEntite = listeVersementsDejaDeclares.Where(v => v.sEntite == declCtCaisseParEntite.Key && declCtCaisseParEntite.Any(dc => dc.idDc == v.idDc)).ToList();

                        var composantsEntite = composantsDejaDeclares.Where(cv => listeVersementsDejaDeclaresParEntite.Any(v => v.idId == cv.idVo)).ToList();

                        var nouveauxComposants = new List<BRIDATOEnrComposant_versement>();

                        // On parcourt les contrats de caisse par référence, périodicité et population.
                        foreach (var declCtCaisse in declCtCaisseParEntite.GroupBy(dcc => dcc.sReference + ";" + dcc.sPeriodicitePaiement + ";" + dcc.sTypePop))
                        {
                            string[] cle = declCtCaisse.Key.Split(';');
                            string codeAffCt = cle[0];
                            string periodicite = cle[1];
                            string typePopCt = cle[2];

                            // Only provident affiliations that belong to these contract
                            // declarations and to an included employee contract are kept.
                            var affPrev = this.pAffiliationsPrevs.Where(ap => declCtCaisse.Any(dcc => dcc.idId == ap.idDcc) && listeContratSalaries.Any(ct => ct.idId == ap.idDc)).ToList();

                            var montantsParPeriode = new Dictionary<string, double>();

                            // On cumule les cotisations individuelles par période d'affectation.
                            foreach (var baseAss in pBasesAssujetties.Where(b => !b.bExclure && b.idAp != 0 && affPrev.Any(ap => ap.idId == b.idAp)))
                            {
                                double montant = pCotisationIndividuelles.Where(cot => !cot.bExclure && !cotisationsIndividuelleExclues.Contains(cot.sCode) && baseAss.idId == cot.idBa).Sum(cot => cot.rCotMontantSaisi.HasValue ? cot.rCotMontantSaisi.Value : cot.rCotMontantCalc);

                                string periode;

                                switch (periodicite.ToPeriodicite())
                                {
                                    case Periodicite.Trimestriel:
                                        // The period is derived from the attachment end month.
                                        // Quarterly: month 05 gives (5+2)/3 = 2, so "2024T02".
                                        // Half-yearly: month 07 gives (7+5)/6 = 2, so "2024S02".
                                        // Annual is "2024A00". Any other periodicity gives a
                                        // monthly key such as "2024M05".
                                        periode = baseAss.dDateFinRatt.Substring(0, 4) + "T" + string.Format("{0:00}", (int.Parse(baseAss.dDateFinRatt.Substring(4, 2)) + 2) / 3);
                                        break;
                                    case Periodicite.Semestriel:
                                        periode = baseAss.dDateFinRatt.Substring(0, 4) + "S" + string.Format("{0:00}", (int.Parse(baseAss.dDateFinRatt.Substring(4, 2)) + 5) / 6);
                                        break;
                                    case Periodicite.Annuel:
                                        periode = baseAss.dDateFinRatt.Substring(0, 4) + "A00";
                                        break;
                                    default:
                                        periode = baseAss.dDateFinRatt.Substring(0, 4) + "M" + baseAss.dDateFinRatt.Substring(4, 2);
                                        break;
                                }

                                if (montantsParPeriode.ContainsKey(periode))
                                {
                                    montantsParPeriode[periode] += montant;
                                }
                                else
                                {
                                    montantsParPeriode[periode] = montant;
                                }
                            }

                            // On cumule les cotisations établissement par période d'affectation.
                            foreach (var cotEta in pCotisationsEtablissements.Where(cot => !cot.bExclure && !cotisationsEtablissementExclues.Contains(cot.sCode) && declCtCaisse.Any(dcc => dcc.idId == cot.idDcc)))
                            {
                                // An establishment contribution without attachment dates cannot be
                                // assigned to a period, so the whole calculation stops with an
                                // exception.
                                if (string.IsNullOrEmpty(cotEta.dDateDebRatt) || string.IsNullOrEmpty(cotEta.dDateFinRatt))
                                {
                                    throw new Exception("Les dates de rattachement de certaines cotisations établissement ne sont pas correctement renseignées.");
                                }

                                string periode;

                                switch (periodicite.ToPeriodicite())
                                {
                                    case Periodicite.Trimestriel:
                                        periode = cotEta.dDateFinRatt.Substring(0, 4) + "T" + string.Format("{0:00}", (int.Parse(cotEta.dDateFinRatt.Substring(4, 2)) + 2) / 3);
                                        break;
                                    case Periodicite.Semestriel:
                                        periode = cotEta.dDateFinRatt.Substring(0, 4) + "S" + string.Format("{0:00}", (int.Parse(cotEta.dDateFinRatt.Substring(4, 2)) + 5) / 6);
                                        break;
                                    case Periodicite.Annuel:
                                        periode = cotEta.dDateFinRatt.Substring(0, 4) + "A00";
                                        break;
                                    default:
                                        periode = cotEta.dDateFinRatt.Substring(0, 4) + "M" + cotEta.dDateFinRatt.Substring(4, 2);
                                        break;
                                }

                                double montant = cotEta.rMontantSaisi.HasValue ? cotEta.rMontantSaisi.Value : cotEta.rMontantCalc;

                                if (montantsParPeriode.ContainsKey(periode))
                                {
                                    montantsParPeriode[periode] += montant;
                                }
                                else
                                {
                                    montantsParPeriode[periode] = montant;
                                }
                            }

                            // On crée les composants pour les écarts avec ce qui a déjà été déclaré.
                            foreach (var item in montantsParPeriode.OrderBy(o => o.Key))
                            {
                                // A component holds only the difference from the components
                                // already declared for the same code, period and population. A
                                // difference of zero after rounding creates nothing, and a
                                // negative difference is kept as a component.
                                double ecart = (item.Value - composantsEntite.Sum(v => v.sCodeAff == codeAffCt && v.sPerAffectation == item.Key && v.sTypePop == typePopCt ? (v.rMontantSaisi.HasValue ? v.rMontantSaisi.Value : v.rMontantCalc) : 0)).ArrondiMonnetaire();

                                if (ecart != 0d)
                                {
                                    nouveauxComposants.Add(new BRIDATOEnrComposant_versement()
                                    {
                                        idId = 0,
                                        idVo = 0,
                                        rMontantCalc = parametrage.idEtaPayeur == 0 ? ecart : 0,
                                        rMontantSaisi = null,
                                        sCodeAff = codeAffCt,
                                        sPerAffectation = item.Key,
                                        sTypePop = typePopCt
                                    });
                                }
                            }
                        }

                        // One carrier payment per entity, dated with the escape date and with a
                        // zero amount. The amounts sit in its components, which are saved only
                        // after the payment has its generated id.
                        if (nouveauxComposants.Count() > 0)
                        {
                            var versementASauver = this.metierAccesDonnees.ContexteDossier.TableVersementOps.SauvegardeEnregistrement(new BRIDATOEnrVersement_ops()
                            {
                                bExclure = false,
                                dDateDeb = DateEchappementVersement,// On echappe le versement à DEB
                                dDateFin = DateEchappementVersement, // On echappe le versement à DEB
                                dDatePaiment = datePaiement,
                                idBqe = parametrage.idEtaPayeur == 0 ? parametrage.idBqe : 0,
                                idDc = declCaisse.idId,
                                idId = 0,
                                rMontantCalc = 0,
                                rMontantSaisi = null,
                                sEntite = entiteVersement,
                                sModePaiment = parametrage.idEtaPayeur == 0 ? parametrage.sModePaiment : "06",
                                sSiretPayeur = siretPayeur
                            });

                            // On sauvegarde les composants de versements...
                            nouveauxComposants.ForEach(cv => cv.idVo = versementASauver.idId);
                            this.metierAccesDonnees.ContexteDossier.TableComposantVersement.SauvegardeEnregistrements(nouveauxComposants.ToArray());
                        }
                    }

                    break;
                case TypeCaisse.DsnMut:

                    // La synthèse des montants de cotisation groupés par entité.
                    var listeParEntiteMut = listeDeclarationContratCaisses.GroupBy(dcc => dcc.sEntite);

                    // On parcourt chaque entité de versement pour une caisse donnée.
                    foreach (var item in listeParEntiteMut)
                    {
                        string entiteVersement = item.Key;

                        // On filtre les bordereaux selon les déclaration de contrat de caisse.
                        var listeBordereauAgreged = pBordereauxCotisations.Where(b => item.Any(dcc => dcc.idId == b.idDcc)).GroupBy(b => b.dDateDebRatt.Substring(0, 6) + ";" + b.dDateFinRatt.Substring(0, 6)).OrderBy(o => o.Key);

                        double reliquatMut = 0d;

                        // On parcourt les bordereaux agrégées.
                        foreach (var listBdx in listeBordereauAgreged)
                        {
                            string[] d = listBdx.Key.Split(';');

                            string dateD = d[1] + "01";
                            string dateF = DateTimeExtension.Parse(dateD, "yyyyMMdd").Value.AddMonths(1).AddDays(-1).ToString("yyyyMMdd");

                            dateD = d[0] + "01";

                            // On calcul les versements déjà réalisés pour la période si jamais il y en a.
                            var versementDejaRealise = listeVersementsDejaDeclares.Sum(v => v.dDateDeb == dateD && v.dDateFin == dateF && v.sEntite == entiteVersement && item.Any(dcc => dcc.idDc == v.idDc) ? (v.rMontantSaisi.HasValue ? v.rMontantSaisi.Value : v.rMontantCalc) : 0);

                            double nouveauVersement = (pCotisationsAgregees.Where(c => listBdx.Any(b => c.idBc == b.idId)).Sum(c => c.rCotMontantSaisi.HasValue ? c.rCotMontantSaisi.Value : c.rCotMontantCalc) - versementDejaRealise + reliquatMut).ArrondiMonnetaire();

                            reliquatMut = nouveauVersement < 0 ? nouveauVersement : 0;

                            // Si le nouveau versement est supérieur à 0.
                            if (nouveauVersement > 0)
                            {
                                // On crée un versement...
                                this.metierAccesDonnees.ContexteDossier.TableVersementOps.SauvegardeEnregistrement(new BRIDATOEnrVersement_ops()
                                {
                                    bExclure = false,
                                    dDateDeb = dateD,
                                    dDateFin = dateF,
                                    dDatePaiment = datePaiement,
                                    idBqe = parametrage.idBqe,
                                    idDc = declCaisse.idId,
                                    idId = 0,
                                    rMontantCalc = Math.Round(nouveauVersement),
                                    rMontantSaisi = null,
                                    sEntite = entiteVersement,
                                    sModePaiment = parametrage.sModePaiment,
                                    sSiretPayeur = siretPayeur
                                });
                            }
                        }
                    }

                    break;
                case TypeCaisse.DsnOtherIncentiveBonusParticipation:

                    // Liste des caisses dgfip à gérer.
                    var listeCaisseAGerer = this.pDeclarationsCaisses.Where(dc => listeDeclarationContratCaisses.Any(dcc => dcc.idDc == dc.idId)).ToList();
                    
                    // Liste des Dsn à gérer
                    var listeDsnAGerer = this.pDsns.Where(d => listeCaisseAGerer.Any(dc => dc.idDsn == d.idId)).ToList();
                    
                    // On filtre la liste des versements selon les dsn à traiter pour la caisse en cours, groupés par mois de déclaration.
                    var versementEtabPar = this.pVersements.Where(v => listeDsnAGerer.Any(d => d.idId == v.idDsn) && listeContratSalaries.Any(cs => cs.idCt == v.idCt && cs.idDsn == v.idDsn)).GroupBy(v => this.pDsns.First(d => d.idId == v.idDsn).dDateMois);

                    double montantDeclareEtablissement = 0;
                    string entiteDgfipE = EntiteDgfip;
                    
                    // On parcourt chacun des versements par mois de déclaration.
                    foreach (var v in versementEtabPar)
                    {
                        double montantDgfip = 0d;

                        // On cumule le montant arrondi par dsn, régularisations comprises.
                        foreach (var listeVersParDsn in v.GroupBy(vd => vd.idDsn))
                        {
                            var versementDetailMontant = this.pRegularisationsPas.Where(rp => listeVersParDsn.Any(vd => vd.idId == rp.idVer)).ToList();

                            // Each declaration's withholding plus its regularisations is rounded
                            // on its own before summing, so the monthly total is a sum of whole
                            // units.
                            montantDgfip += Math.Round(listeVersParDsn.Sum(vd => vd.rMttPas) + versementDetailMontant.Sum(r => r.rMtt));
                        }

                        var dCaisse = new { dateDebut = v.Key, dateFin = DateTimeExtension.Parse(v.Key, "yyyyMMdd").Value.AddMonths(1).AddDays(-1).ToString("yyyyMMdd") };

                        var versementEtabDejaRealise = listeVersementsDejaDeclares.Sum(vo => vo.dDateDeb == dCaisse.dateDebut && vo.dDateFin == dCaisse.dateFin ? (vo.rMontantSaisi.HasValue ? vo.rMontantSaisi.Value : vo.rMontantCalc) : 0);

                        // Same carry rule as for the other funds: a negative result is kept and
                        // added to the next month. Unlike the other funds, no monetary rounding is
                        // applied here.
                        double nouveauVersementEtab = montantDgfip - versementEtabDejaRealise + montantDeclareEtablissement;

                        // On definie le reliquat
                        montantDeclareEtablissement = nouveauVersementEtab < 0 ? nouveauVersementEtab : 0;

                        // On S'il y a un nouveau versement.
                        if (nouveauVersementEtab > 0)
                        {
                            // On crée un versement pour la DGFIP sur la déclaration établissement.
                            this.metierAccesDonnees.ContexteDossier.TableVersementOps.SauvegardeEnregistrement(new BRIDATOEnrVersement_ops()
                            {
                                bExclure = false,
                                dDateDeb = dCaisse.dateDebut,
                                dDateFin = dCaisse.dateFin,
                                dDatePaiment = datePaiement,
                                idBqe = parametrage.idEtaPayeur == 0 ? parametrage.idBqe : 0,
                                idDc = declCaisse.idId,
                                idId = 0,
                                rMontantCalc = parametrage.idEtaPayeur == 0 ? nouveauVersementEtab : 0,
                                rMontantSaisi = null,
                                sEntite = entiteDgfipE,
                                sModePaiment = parametrage.idEtaPayeur == 0 ? parametrage.sModePaiment : "06",
                                sSiretPayeur = parametrage.idEtaPayeur == 0 ? string.Empty : siretPayeur
                            });
                        }
                        else if (dsnEnCours.idLiee != 0)
                        {
                            // On reccupère les caisse dgfip de la dsn initiale.
                            var caisseDgfipInitiale = this.pDeclarationsCaisses.Where(dc => dc.idDsn == dsnEnCours.idLiee && SoltaZa.Entites.Autres.TypeCaisseExtension.ToTypeCaisse(dc.sType) == TypeCaisse.DsnOtherIncentiveBonusParticipation).ToList();

                            // S'il existe pour la période des versements pour la dsn initiale.
                            // On crée un versement par défaut de 0
                            if (pVersementsOps.Where(vo => !vo.bExclure && vo.dDateDeb == dCaisse.dateDebut && vo.dDateFin == dCaisse.dateFin && caisseDgfipInitiale.Any(dc => dc.idId == vo.idDc)).ToList().Any())
                            {
                                // On crée un versement pour la DGFIP sur la déclaration établissement.
                                this.metierAccesDonnees.ContexteDossier.TableVersementOps.SauvegardeEnregistrement(new BRIDATOEnrVersement_ops()
                                {
                                    bExclure = false,
                                    dDateDeb = dCaisse.dateDebut,
                                    dDateFin = dCaisse.dateFin,
                                    dDatePaiment = datePaiement,
                                    idBqe =  parametrage.idBqe,
                                    idDc = declCaisse.idId,
                                    idId = 0,
                                    rMontantCalc = 0,
                                    rMontantSaisi = null,
                                    sEntite = entiteDgfipE,
                                    sModePaiment = "05",
                                    sSiretPayeur = string.Empty
                                });
                                
                            }
                        }                        
                    }

                    break;
                default:
                    break;
            }

            #endregion Calcul des versements
        }
    }
}
