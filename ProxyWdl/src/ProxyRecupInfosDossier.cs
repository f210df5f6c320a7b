using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProxyWdl
{
    public class ProxyRecupInfosDossier
    {
        /// <summary>
        /// 
        /// ATTENTION 
        /// 
        /// </summary>
        ///  <remarks>
        /// 	Cette classe est un projet WD.
        /// </remarks>
        public class InfoDossier
        {
            #region Constructeur
            /// <summary>
            /// Built on first use by TrouveLibLongTypeVoie and shared by all instances. It has no
            /// lock, so two threads filling it at once can make Add throw on a duplicate key.
            /// </summary>
            internal static Dictionary<string, string> DicoTypeVoie;

            /// <summary>
            /// Copies the lookup result and turns every null field into "", so callers never need
            /// null checks. The full-length way type is placed inside Adr_1.
            /// </summary>
            public InfoDossier(BRIDATORecupInfoDossier.InfoDossier oSource)
            {
                string tmp;
                // A null type becomes "", so the lookup below never gets a null key; an unknown
                // code is copied into the address unchanged.
                tmp = oSource.Adr_Type ?? "";
                string strAdr_1 = oSource.Adr_Numero ?? "";
                // Number, repetition and type are joined with a space between the repetition and
                // the type when a repetition is present. With number "12", repetition null and type
                // "BD" this gives "12 BOULEVARD "; with repetition "B" it gives "12 B BOULEVARD ".
                strAdr_1 = strAdr_1 + " " + oSource.Adr_Repetition;
                strAdr_1 = strAdr_1 + (string.IsNullOrEmpty(oSource.Adr_Repetition) ? "" : " ") + TrouveLibLongTypeVoie(tmp) + " ";
                // A null street name is concatenated as empty, so Adr_1 is never null; the null
                // check on the next assignment never changes it.
                strAdr_1 = strAdr_1 + oSource.Adr_Libelle;

                SIREN = oSource.SIREN ?? "";
                NIC = oSource.NIC ?? "";
                Adr_1 = strAdr_1 ?? "";
                Adr_2 = oSource.Adr_Complement ?? "";
                Adr_3 = oSource.Adr_Hameau ?? "";
                CodePostal = oSource.CodePostal ?? "";
                Ville = oSource.Ville ?? "";
                APE = oSource.APE ?? "";
                Departement = oSource.Departement ?? "";
                Num_IntraCom = oSource.Num_IntraCom ?? "";
                RaisonSociale = oSource.RaisonSociale ?? "";
                Region_Code = oSource.Region_Code ?? "";
                Nom = oSource.Nom ?? "";
                Prenom = oSource.Prenom ?? "";
                Sexe = oSource.Sexe ?? "";
            }

            #endregion

            #region Propriétés
            /// <summary>
            /// Raison sociale.
            /// </summary>
            public string RaisonSociale { get; private set; }

            /// <summary>
            /// Numéro identification de l’établissement (NIC).
            /// </summary>
            public string NIC { get; private set; }
            /// <summary>
            /// Identificant de l'entreprise (SIREN)
            /// </summary>
            public string SIREN { get; private set; }
            /// <summary>
            /// Numéro de la voie (bis,ter),répetition * type * libelle
            /// </summary>
            public string Adr_1 { get; private set; }

            /// <summary>
            /// Complément d'adresse
            /// </summary>
            public string Adr_2 { get; private set; }
            /// <summary>
            /// Complément d'adresse (hameau)
            /// </summary>
            public string Adr_3 { get; private set; }
            /// <summary>
            /// Ville de la societé
            /// </summary>
            public string Ville { get; private set; }
            /// <summary>
            /// Code postal de la société
            /// </summary>
            public string CodePostal { get; private set; }
            /// <summary>
            /// Code APE
            /// </summary>
            public string APE { get; private set; }
            /// <summary>
            /// Code région de l'entreprise
            /// </summary>
            public string Region_Code { get; private set; }
            /// <summary>
            /// Département de l'entreprise
            /// </summary>
            public string Departement { get; private set; }
            /// <summary>
            /// Numéro de la TVA intra communautaire
            /// </summary>
            public string Num_IntraCom { get; private set; }
            /// <summary>
            /// Nom de la personne ou du responsable de la société (physique)
            /// </summary>
            public string Nom { get; private set; }
            /// <summary>
            /// Prénom de la personne ou du responsable de la société (physique)
            /// </summary>
            public string Prenom { get; private set; }
            /// <summary>
            /// Sexe de la personne ou du responsable de la société (physique)
            /// </summary>
            public string Sexe { get; private set; }
            #endregion

            #region Méthodes internes
            /// <summary>
            /// Turns an abbreviated way type into its full label, such as "AV" into "AVENUE". The
            /// lookup is case-sensitive, so "av" is returned unchanged. A null argument makes
            /// ContainsKey throw; the constructor passes "" instead.
            /// </summary>
            internal static String TrouveLibLongTypeVoie(string TypeCourt)
            {
                if (DicoTypeVoie == null)
                {
                    DicoTypeVoie = new Dictionary<string, string>();

                    DicoTypeVoie.Add("ALL", "ALLÉE");
                    DicoTypeVoie.Add("AV", "AVENUE");
                    DicoTypeVoie.Add("BD", "BOULEVARD");
                    DicoTypeVoie.Add("CAR", "CARREFOUR");
                    DicoTypeVoie.Add("CHE", "CHEMIN");
                    DicoTypeVoie.Add("CHS", "CHAUSSÉE");
                    DicoTypeVoie.Add("CITE", "CITÉ");
                    DicoTypeVoie.Add("COR", "CORNICHE");
                    DicoTypeVoie.Add("CRS", "COURS");
                    DicoTypeVoie.Add("DOM", "DOMAINE");
                    DicoTypeVoie.Add("DSC", "DESCENTE");
                    DicoTypeVoie.Add("ECA", "ECART");
                    DicoTypeVoie.Add("ESP", "ESPLANADE");
                    DicoTypeVoie.Add("FG", "FAUBOURG");
                    DicoTypeVoie.Add("GR", "GRANDE RUE");
                    DicoTypeVoie.Add("HAM", "HAMEAU");
                    DicoTypeVoie.Add("HLE", "HALLE");
                    DicoTypeVoie.Add("IMP", "IMPASSE");
                    DicoTypeVoie.Add("LD", "LIEU-DIT");
                    DicoTypeVoie.Add("LOT", "LOTISSEMENT");
                    DicoTypeVoie.Add("MAR", "MARCHÉ");
                    DicoTypeVoie.Add("MTE", "MONTÉE");
                    DicoTypeVoie.Add("PAS", "PASSAGE");
                    DicoTypeVoie.Add("PL", "PLACE");
                    DicoTypeVoie.Add("PLN", "PLAINE");
                    DicoTypeVoie.Add("PLT", "PLATEAU");
                    DicoTypeVoie.Add("PRO", "PROMENADE");
                    DicoTypeVoie.Add("PRV", "PARVIS");
                    DicoTypeVoie.Add("QUA", "QUARTIER");
                    DicoTypeVoie.Add("QUAI", "QUAI");
                    DicoTypeVoie.Add("RES", "RÉSIDENCE");
                    DicoTypeVoie.Add("RLE", "RUELLE");
                    DicoTypeVoie.Add("ROC", "ROCADE");
                    DicoTypeVoie.Add("RPT", "ROND-POINT");
                    DicoTypeVoie.Add("RTE", "ROUTE");
                    DicoTypeVoie.Add("RUE", "RUE");
                    DicoTypeVoie.Add("SEN", "SENTIER");
                    DicoTypeVoie.Add("SQ", "SQUARE");
                    DicoTypeVoie.Add("TPL", "TERRE-PLEIN");
                    DicoTypeVoie.Add("TRA", "TRAVERSE");
                    DicoTypeVoie.Add("VLA", "VILLA");
                    DicoTypeVoie.Add("VLGE", "VILLAGE");
                }
                // A code missing from the table is returned unchanged, and "" comes back as "".
                if (DicoTypeVoie.ContainsKey(TypeCourt) == false) return TypeCourt;
                return DicoTypeVoie[TypeCourt];
            }
            #endregion

        }

        #region Propriétés
        /// <summary>
        /// Holds the message of the last failed lookup, shared across all callers and threads. Only
        /// RecupFromTVA clears it at the start, so after a successful siret, siren or name search
        /// it may still show an older error.
        /// </summary>
        public static string errDernierMessageErreur { get; protected set; }
        #endregion

        #region API Web : Récup sur internet
        /// <summary>
        /// Récupère les données de la société depuis son siret
        /// </summary>
        /// <param name="siret">Siret</param>
        /// <returns></returns>
        public static InfoDossier[] RecupFromSiret(string siret)
        {
            InfoDossier[] tbTmp;
            try
            {
                BRIDATORecupInfoDossier.Filtre oFiltre = new BRIDATORecupInfoDossier.Filtre();
                oFiltre.Siret = siret;

                // One filter value set here is enough to query by siret; the other filter fields
                // stay at their defaults.
                BRIDATORecupInfoDossier.InfoDossier[] tbResultat = BRIDATORecupInfoDossier.RecupInfoFromFiltre(oFiltre);
                // Each remote record is copied into an InfoDossier, so callers get empty strings
                // instead of nulls. If the lookup returns null, Select throws and the catch below
                // returns null.
                tbTmp = tbResultat.Select<BRIDATORecupInfoDossier.InfoDossier, InfoDossier>(T => new InfoDossier(T)).ToArray();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // null means failure, and the reason is in errDernierMessageErreur. An empty array
                // means the search ran but found nothing.
                tbTmp = null;
            }
            return tbTmp;
        }
        /// <summary>
        /// Récupère les données de la société depuis son SIREN
        /// </summary>
        /// <param name="siren">SIREN</param>
        /// <param name="ville">Ville de l'entreprise</param>
        /// <param name="codePostal">Code postal de l'entreprise</param>
        /// <param name="Departement">Le département de l'entreprise</param>
        /// <returns></returns>
        public static InfoDossier[] RecupFromSiren(string siren, string ville, string codePostal, string Departement)
        {
            InfoDossier[] tbTmp;
            try
            {
                BRIDATORecupInfoDossier.Filtre oFiltre = new BRIDATORecupInfoDossier.Filtre();
                oFiltre.Siren = siren;
                oFiltre.CdPos = codePostal;
                oFiltre.Ville = ville;
                // Place fields narrow the SIREN search; which of them are used when null is
                // decided by RecupInfoFromFiltre.
                oFiltre.Departement = Departement;

                BRIDATORecupInfoDossier.InfoDossier[] tbResultat = BRIDATORecupInfoDossier.RecupInfoFromFiltre(oFiltre);
                tbTmp = tbResultat.Select<BRIDATORecupInfoDossier.InfoDossier, InfoDossier>(T => new InfoDossier(T)).ToArray();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                tbTmp = null;
            }
            return tbTmp;
        }
        /// <summary>
        /// Récupère les données de la société depuis son nom
        /// </summary>
        /// <param name="Nom">Nom de l'entreprise</param>
        /// <param name="ville">Ville de l'entreprise</param>
        /// <param name="codePostal">Code postal de l'entreprise</param>
        /// <param name="Departement">Le département de l'entreprise</param>
        /// <returns></returns>
        public static InfoDossier[] RecupFromNom(string Nom, string ville, string codePostal, string Departement)
        {
            InfoDossier[] tbTmp;
            try
            {
                BRIDATORecupInfoDossier.Filtre oFiltre = new BRIDATORecupInfoDossier.Filtre();
                // The company name goes into the RSO field of the filter.
                oFiltre.RSO = Nom;
                oFiltre.CdPos = codePostal;
                oFiltre.Ville = ville;
                oFiltre.Departement = Departement;

                BRIDATORecupInfoDossier.InfoDossier[] tbResultat = BRIDATORecupInfoDossier.RecupInfoFromFiltre(oFiltre);
                tbTmp = tbResultat.Select<BRIDATORecupInfoDossier.InfoDossier, InfoDossier>(T => new InfoDossier(T)).ToArray();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                tbTmp = null;
            }
            return tbTmp;
        }
        /// <summary>
        /// Récupère les données de la société depuis son numéro de TVA intracommunautaire
        /// </summary>
        /// <param name="Num_IntraComm">Numéro de TVA à contrôler</param>
        /// <returns></returns>
        public static InfoDossier[] RecupFromTVA(string Num_IntraComm)
        {
            InfoDossier[] tbTmp;
            try
            {
                // Clears the last error first, so an empty message after this call means this call
                // succeeded.
                errDernierMessageErreur = "";
                BRIDATORecupInfoDossier.InfoDossier[] tbResultat = BRIDATORecupInfoDossier.RecupInfoFromTVA(Num_IntraComm);
                tbTmp = tbResultat.Select<BRIDATORecupInfoDossier.InfoDossier, InfoDossier>(T => new InfoDossier(T)).ToArray();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                tbTmp = null;
            }
            return tbTmp;
        }
        #endregion
    }
}
