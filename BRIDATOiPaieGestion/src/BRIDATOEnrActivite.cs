using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe pour représenter un enregistrement de la table ACTIVITE
    /// </summary>
    [BRIDATOAttributTableBdd("ACTIVITE")]
    public class BRIDATOEnrActivite : BRIDATOEnr
    {
        /// <summary>
        /// Identifiant enregistrement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_ID", true, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        long private_idId;

        /// <summary>
        /// Employé
        /// </summary>
        [BRIDATOAttributCleExterneBdd("employes", "ACTIVITE.EMP_ID", "EMPLOYE.EMP_ID", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrEmploye private_oEmploye;

        /// <summary>
        /// ACT_ID_PAIE
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_ID_PAIE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique17)]
        int private_iIdPaie;

        /// <summary>
        /// Nature de l'emploi
        /// </summary>
        [BRIDATOAttributCleExterneBdd("nature_emplois", "ACTIVITE.NATUREEMPLOI_CODE", "NATURE_EMPLOI.NATUREEMPLOI_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrNature_emploi private_oNature_emploi;

        /// <summary>
        /// Activité validée au niveau de la ligne de bulletin
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_LIGNEBULL_VALIDE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        bool private_bLignebullValide;

        /// <summary>
        /// Activité validée au niveau du planning
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_PLANNING_VALIDE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        bool private_bPlanningValide;

        /// <summary>
        /// Activité validée au niveau des heures effectuées
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_HEURE_EFF_VALIDE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        bool private_bHeureEffValide;

        /// <summary>
        /// Echelon
        /// </summary>
        [BRIDATOAttributCleExterneBdd("echelons", "ACTIVITE.ECHE_CODE", "ECHELON.ECHE_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrEchelon private_oEchelon;

        /// <summary>
        /// Cédé à Conventionnel / Coefficient historique
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_R_COEF", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_sRCoef = "";

        /// <summary>
        /// Cédé à Positionnement / Niveau historique
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_INDICE1", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_sIndice1 = "";

        /// <summary>
        /// Cédé à Positionnement / Coeff or Classe historique
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_INDICE2", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_sIndice2 = "";

        /// <summary>
        /// IND 3 CCN1921
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_INDICE3", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_sIndice3 = "";

        /// <summary>
        /// Date début période TEPA
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_DATE_DEB_TEPA", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_dDateDebTepa = "";

        /// <summary>
        /// Date fin période TEPA
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_DATE_FIN_TEPA", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_dDateFinTepa = "";

        /// <summary>
        /// Date entree
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_DATE_ENTREE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_dDateEntree = "";

        /// <summary>
        /// Date sortie
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_DATE_SORTIE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_dDateSortie = "";

        /// <summary>
        /// Motif Entree
        /// </summary>
        [BRIDATOAttributCleExterneBdd("motif_esENTREE", "ACTIVITE.MOTIFES_CODE_ENTREE", "MOTIF_ES.MOTIFES_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrMotif_es private_oMotif_esENTREE;

        /// <summary>
        /// Motif sortie
        /// </summary>
        [BRIDATOAttributCleExterneBdd("motif_esSORTIE", "ACTIVITE.MOTIFES_CODE_SORTIE", "MOTIF_ES.MOTIFES_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrMotif_es private_oMotif_esSORTIE;

        /// <summary>
        /// Etablissement
        /// </summary>
        [BRIDATOAttributCleExterneBdd("etablissements", "ACTIVITE.ETAB_CODE", "ETABLISSEMENT.ETAB_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrEtablissement private_oEtablissement;

        /// <summary>
        /// Contrat
        /// </summary>
        [BRIDATOAttributCleExterneBdd("contrats", "ACTIVITE.CONTRAT_CODE", "CONTRAT.CONTRAT_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrContrat private_oContrat;

        /// <summary>
        /// Condition de l'emploi
        /// </summary>
        [BRIDATOAttributCleExterneBdd("condition_emplois", "ACTIVITE.CONDIEMP_CODE", "CONDITION_EMPLOI.CONDIEMP_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrCondition_emploi private_oCondition_emploi;

        /// <summary>
        /// Categorie d'emploi
        /// </summary>
        [BRIDATOAttributCleExterneBdd("categ_emplois", "ACTIVITE.CATEG_CODE", "CATEG_EMPLOI.CATEG_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrCateg_emploi private_oCateg_emploi;

        /// <summary>
        /// Type de contrat
        /// </summary>
        [BRIDATOAttributCleExterneBdd("type_contrats", "ACTIVITE.TYPECONTRAT_CODE", "TYPE_CONTRAT.TYPECONTRAT_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrType_contrat private_oType_contrat;

        /// <summary>
        /// Bloqué (pas de mouvement)
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_BLOQUE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        bool private_bBloque;

        /// <summary>
        /// Service
        /// </summary>
        [BRIDATOAttributCleExterneBdd("services", "ACTIVITE.SERVICE_CODE", "SERVICE.SERVICE_CODE", false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        BRIDATOEnrService private_oService;

        /// <summary>
        /// Etat de l'activité
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_I_ETAT", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        int private_iEtat;

        /// <summary>
        /// Traité par fichier manager
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_TRAITE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        bool private_bTraite;

        /// <summary>
        /// Validé au niveau de la sortie
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_SORTIE_VALIDE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        bool private_bSortieValide;

        /// <summary>
        /// Validé au niveau de l'entrée
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_ENTREE_VALIDE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        bool private_bEntreeValide;

        /// <summary>
        /// Heure d'entrée de l’employé dans l’entreprise
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_HEURE_ENTREE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        string private_hHeureEntree = "";

        /// <summary>
        /// Durée de la période d'essai en jours
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_I_ESSAI", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique13)]
        int private_iEssai;

        /// <summary>
        /// Date de fin d'essai
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_DATE_FIN_ESSAI", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique16)]
        string private_dDateFinEssai = "";

        /// <summary>
        /// Intitulé caisse de retraite
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_CAISSE", false, true, false, EACDTypeRubriqueTableau.bridatoTypeNumerique16)]
        string private_sCaisse = "";

        /// <summary>
        /// flag pour setter pour tepa_sidex sans passer dans le trigger historique activité
        /// </summary>
        internal bool _bActiviteAValider = false;

        /// <summary>
        /// Constructeur pour classe BRIDATOEnrActivite
        /// </summary>
        public BRIDATOEnrActivite()
            : base()
        {

        }

        /// <summary>
        ///  retourne Type de la BRIDATOTable correspondant
        /// </summary>
        /// <returns>type de la BRIDATOTable correspondant</returns>
        public override Type getTypeBRIDATOTable()
        {
            // The table class named here is the one that loads and saves ACTIVITE records, so it
            // must stay in step with the table attribute on this class.
            return typeof(BRIDATOTableActivite);
        }

        /// <summary>
        /// Retourne l'identifiant de l'enregistrement
        /// </summary>
        /// <returns>l'identifiant de l'enregistrement</returns>
        public override string ToString()
        {
            // The record is shown by its numeric ACT_ID only; two unsaved records that both still
            // hold 0 print the same text.
            return idId.ToString();
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACT_ID:Identifiant enregistrement
        /// </summary>
        public long idId
        {
            get { return private_idId; }
            set
            {
                // A change is recorded only when the value really differs, so assigning the same
                // identifier again leaves the history untouched.
                if (value != private_idId)
                {
                    private_idId = value;
                    // The history entry names the private field, not the property, so renaming the
                    // field means changing this string too.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Employé ACTIVITE.EMP_ID
        /// </summary>
        public BRIDATOEnrEmploye oEmploye
        {
            get { return private_oEmploye; }
            set
            {
                // Linked records are compared by reference, so a different instance standing for
                // the same employee still counts as a change and is recorded.
                if (value != private_oEmploye)
                {
                    private_oEmploye = value;
                    // The string must match the field name exactly, since the history refers to
                    // the field by name.
                    AjouteHistoriqueModification("private_oEmploye");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACT_ID_PAIE:ACT_ID_PAIE
        /// </summary>
        public int iIdPaie
        {
            get { return private_iIdPaie; }
            set
            {
                // Assigning the value already held records nothing.
                if (value != private_iIdPaie)
                {
                    private_iIdPaie = value;
                    AjouteHistoriqueModification("private_iIdPaie");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Nature de l'emploi ACTIVITE.NATUREEMPLOI_CODE
        /// </summary>
        public BRIDATOEnrNature_emploi oNature_emploi
        {
            get { return private_oNature_emploi; }
            set
            {
                // Assigning null clears the link and is recorded like any other change when a
                // record was set before.
                if (value != private_oNature_emploi)
                {
                    private_oNature_emploi = value;
                    AjouteHistoriqueModification("private_oNature_emploi");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACT_B_LIGNEBULL_VALIDE:Activité validée au niveau de la ligne de bulletin
        /// </summary>
        public bool bLignebullValide
        {
            get { return private_bLignebullValide; }
            set
            {
                // The flag is recorded only when it flips, so setting it to its current value
                // leaves the history unchanged.
                if (value != private_bLignebullValide)
                {
                    private_bLignebullValide = value;
                    AjouteHistoriqueModification("private_bLignebullValide");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACT_B_PLANNING_VALIDE:Activité validée au niveau du planning
        /// </summary>
        public bool bPlanningValide
        {
            get { return private_bPlanningValide; }
            set
            {
                if (value != private_bPlanningValide)
                {
                    private_bPlanningValide = value;
                    AjouteHistoriqueModification("private_bPlanningValide");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique ACT_B_HEURE_EFF_VALIDE:Activité validée au niveau des heures effectuées
        /// </summary>
        public bool bHeureEffValide
        {
            get { return private_bHeureEffValide; }
            set
            {
                if (value != private_bHeureEffValide)
                {
                    private_bHeureEffValide = value;
                    AjouteHistoriqueModification("private_bHeureEffValide");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Echelon ACTIVITE.ECHE_CODE
        /// </summary>
        public BRIDATOEnrEchelon oEchelon
        {
            get { return private_oEchelon; }
            set
            {
                // Reference comparison: only a different instance, or null after a set value,
                // counts as a change.
                if (value != private_oEchelon)
                {
                    private_oEchelon = value;
                    AjouteHistoriqueModification("private_oEchelon");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Cédé à Conventionnel / Coefficient historique:ACT_R_COEF
        /// </summary>
        public string sRCoef
        {
            get { return private_sRCoef; }
            set
            {
                // Null and empty are both stored as "", so the field is never null and clearing an
                // already empty value records nothing.
                if (string.IsNullOrEmpty(value))
                    value = "";
                // The comparison is made before truncation, so a value over 100 characters whose
                // first 100 match the stored text is still recorded as a change.
                if (value != private_sRCoef)
                {
                    // Text longer than the 100 character limit is cut to its first 100 characters
                    // rather than rejected; for example 120 characters keep characters 0 to 99.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 100)
                        value = value.Substring(0, 100);
                    private_sRCoef = value;
                    AjouteHistoriqueModification("private_sRCoef");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Cédé à Positionnement / Niveau historique:ACT_INDICE1
        /// </summary>
        public string sIndice1
        {
            get { return private_sIndice1; }
            set
            {
                // Null becomes "", so clearing the index stores an empty string and never null.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sIndice1)
                {
                    // Indexes are limited to 20 characters; a 25 character value keeps its first
                    // 20.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 20)
                        value = value.Substring(0, 20);
                    private_sIndice1 = value;
                    AjouteHistoriqueModification("private_sIndice1");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Cédé à Positionnement / Coeff or Classe historique:ACT_INDICE2
        /// </summary>
        public string sIndice2
        {
            get { return private_sIndice2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sIndice2)
                {
                    // Same 20 character limit as the other indexes; the excess is dropped
                    // silently.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 20)
                        value = value.Substring(0, 20);
                    private_sIndice2 = value;
                    AjouteHistoriqueModification("private_sIndice2");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique IND 3 CCN1921:ACT_INDICE3
        /// </summary>
        public string sIndice3
        {
            get { return private_sIndice3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sIndice3)
                {
                    // The extra characters are dropped without any error, the same as for the
                    // other indexes.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 20)
                        value = value.Substring(0, 20);
                    private_sIndice3 = value;
                    AjouteHistoriqueModification("private_sIndice3");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Date début période TEPA:ACT_DATE_DEB_TEPA
        /// </summary>
        public string dDateDebTepa
        {
            get { return private_dDateDebTepa; }
            set
            {
                // An empty date is allowed and means no date; only non-empty text is checked
                // against the AAAAMMJJ format.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateDebTepa)
                {
                    // The date is checked before it is stored, so when the exception is thrown
                    // neither the field nor the history changes.
                    if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date début période TEPA) ");
                    private_dDateDebTepa = value;
                    AjouteHistoriqueModification("private_dDateDebTepa");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Date fin période TEPA:ACT_DATE_FIN_TEPA
        /// </summary>
        public string dDateFinTepa
        {
            get { return private_dDateFinTepa; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateFinTepa)
                {
                    // A date that does not parse as AAAAMMJJ throws, and the previous value is
                    // kept.
                    if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date fin période TEPA) ");
                    private_dDateFinTepa = value;
                    AjouteHistoriqueModification("private_dDateFinTepa");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Date entree:ACT_DATE_ENTREE
        /// </summary>
        public string dDateEntree
        {
            get { return private_dDateEntree; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateEntree)
                {
                    // Only the format is checked here; the setter does not compare the entry date
                    // with the exit date.
                    if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date entree) ");
                    private_dDateEntree = value;
                    AjouteHistoriqueModification("private_dDateEntree");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Date sortie:ACT_DATE_SORTIE
        /// </summary>
        public string dDateSortie
        {
            get { return private_dDateSortie; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateSortie)
                {
                    // An empty exit date is accepted, and an invalid one throws before anything is
                    // stored.
                    if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date sortie) ");
                    private_dDateSortie = value;
                    AjouteHistoriqueModification("private_dDateSortie");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Motif Entree ACTIVITE.MOTIFES_CODE_ENTREE
        /// </summary>
        public BRIDATOEnrMotif_es oMotif_esENTREE
        {
            get { return private_oMotif_esENTREE; }
            set
            {
                // Entry and exit reasons point to the same MOTIF_ES table through two different
                // columns, each with its own history field name.
                if (value != private_oMotif_esENTREE)
                {
                    private_oMotif_esENTREE = value;
                    AjouteHistoriqueModification("private_oMotif_esENTREE");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Motif sortie ACTIVITE.MOTIFES_CODE_SORTIE
        /// </summary>
        public BRIDATOEnrMotif_es oMotif_esSORTIE
        {
            get { return private_oMotif_esSORTIE; }
            set
            {
                if (value != private_oMotif_esSORTIE)
                {
                    private_oMotif_esSORTIE = value;
                    AjouteHistoriqueModification("private_oMotif_esSORTIE");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Etablissement ACTIVITE.ETAB_CODE
        /// </summary>
        public BRIDATOEnrEtablissement oEtablissement
        {
            get { return private_oEtablissement; }
            set
            {
                if (value != private_oEtablissement)
                {
                    private_oEtablissement = value;
                    AjouteHistoriqueModification("private_oEtablissement");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Contrat ACTIVITE.CONTRAT_CODE
        /// </summary>
        public BRIDATOEnrContrat oContrat
        {
            get { return private_oContrat; }
            set
            {
                // Changing the contract records the change only; no other field is updated here.
                if (value != private_oContrat)
                {
                    private_oContrat = value;
                    AjouteHistoriqueModification("private_oContrat");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Condition de l'emploi ACTIVITE.CONDIEMP_CODE
        /// </summary>
        public BRIDATOEnrCondition_emploi oCondition_emploi
        {
            get { return private_oCondition_emploi; }
            set
            {
                if (value != private_oCondition_emploi)
                {
                    private_oCondition_emploi = value;
                    AjouteHistoriqueModification("private_oCondition_emploi");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Categorie d'emploi ACTIVITE.CATEG_CODE
        /// </summary>
        public BRIDATOEnrCateg_emploi oCateg_emploi
        {
            get { return private_oCateg_emploi; }
            set
            {
                if (value != private_oCateg_emploi)
                {
                    private_oCateg_emploi = value;
                    AjouteHistoriqueModification("private_oCateg_emploi");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Type de contrat ACTIVITE.TYPECONTRAT_CODE
        /// </summary>
        public BRIDATOEnrType_contrat oType_contrat
        {
            get { return private_oType_contrat; }
            set
            {
                if (value != private_oType_contrat)
                {
                    private_oType_contrat = value;
                    AjouteHistoriqueModification("private_oType_contrat");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Bloqué (pas de mouvement):ACT_B_BLOQUE
        /// </summary>
        public bool bBloque
        {
            get { return private_bBloque; }
            set
            {
                // The blocked flag is stored and recorded like the other flags, with no other
                // check in this setter.
                if (value != private_bBloque)
                {
                    private_bBloque = value;
                    AjouteHistoriqueModification("private_bBloque");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Service ACTIVITE.SERVICE_CODE
        /// </summary>
        public BRIDATOEnrService oService
        {
            get { return private_oService; }
            set
            {
                if (value != private_oService)
                {
                    private_oService = value;
                    AjouteHistoriqueModification("private_oService");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Etat de l'activité:ACT_I_ETAT
        /// </summary>
        public int iEtat
        {
            get { return private_iEtat; }
            set
            {
                // Any integer is accepted as the state; no range is checked here.
                if (value != private_iEtat)
                {
                    private_iEtat = value;
                    AjouteHistoriqueModification("private_iEtat");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Traité par fichier manager:ACT_B_TRAITE
        /// </summary>
        public bool bTraite
        {
            get { return private_bTraite; }
            set
            {
                if (value != private_bTraite)
                {
                    private_bTraite = value;
                    AjouteHistoriqueModification("private_bTraite");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Validé au niveau de la sortie:ACT_B_SORTIE_VALIDE
        /// </summary>
        public bool bSortieValide
        {
            get { return private_bSortieValide; }
            set
            {
                if (value != private_bSortieValide)
                {
                    private_bSortieValide = value;
                    AjouteHistoriqueModification("private_bSortieValide");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Validé au niveau de l'entrée:ACT_B_ENTREE_VALIDE
        /// </summary>
        public bool bEntreeValide
        {
            get { return private_bEntreeValide; }
            set
            {
                if (value != private_bEntreeValide)
                {
                    private_bEntreeValide = value;
                    AjouteHistoriqueModification("private_bEntreeValide");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Heure d'entrée de l’employé dans l’entreprise:ACT_HEURE_ENTREE
        /// </summary>
        public string hHeureEntree
        {
            get { return private_hHeureEntree; }
            set
            {
                // Empty means no time; a non-empty value has to pass the HHMMSS check.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_hHeureEntree)
                {
                    // An invalid time throws before it is stored, so the previous time and the
                    // history both stay as they were.
                    if ((!string.IsNullOrEmpty(value)) && (!BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMMSS)))
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure début embauche) ");
                    private_hHeureEntree = value;
                    AjouteHistoriqueModification("private_hHeureEntree");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Durée de la période d&#39;essai en jours:ACT_I_ESSAI
        /// </summary>
        public int iEssai
        {
            get { return private_iEssai; }
            set
            {
                // The trial length in days is not checked for range, so zero or a negative value
                // is accepted as given.
                if (value != private_iEssai)
                {
                    private_iEssai = value;
                    AjouteHistoriqueModification("private_iEssai");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Date de fin d&#39;essai:ACT_DATE_FIN_ESSAI
        /// </summary>
        public string dDateFinEssai
        {
            get { return private_dDateFinEssai; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateFinEssai)
                {
                    // The trial end date is checked for format only; it is not worked out from
                    // iEssai or the entry date here.
                    if ((!string.IsNullOrEmpty(value)) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date fin période essai) ");
                    private_dDateFinEssai = value;
                    AjouteHistoriqueModification("private_dDateFinEssai");
                }
            }
        }

        /// <summary>
        /// Récupérer ou Affecter la rubrique Intitulé caisse de retraite:ACT_CAISSE
        /// </summary>
        public string sCaisse
        {
            get { return private_sCaisse; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCaisse)
                {
                    // The fund label is limited to 30 characters; a 40 character label keeps its
                    // first 30.
                    if ((!string.IsNullOrEmpty(value)) && value.Length > 30)
                        value = value.Substring(0, 30);
                    private_sCaisse = value;
                    AjouteHistoriqueModification("private_sCaisse");
                }
            }
        }

        /// <summary>
        /// This is a read-only view of the internal flag, so outside code can see it but only code
        /// in the same assembly can set it.
        /// </summary>
        public bool bActiviteAValider => _bActiviteAValider;
    }

}
