/*
 * Maps one PLANNING row to typed fields through the column attributes and links it to
 * BRIDATOTablePlanning through getTypeBRIDATOTable. Each setter writes its field only when the new
 * value differs. It then calls AjouteHistoriqueModification with the private field's name, so
 * assigning the current value leaves the modification history untouched.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table PLANNING : un rendez-vous ou une tâche planifiée d'un dossier (ADR_ID),
    /// du début à la fin, avec son objet, sa description et son lieu.
    /// </summary>
    [BRIDATOAttributTableBdd("PLANNING")]
    public class BRIDATOEnrPlanning : BRIDATOEnr
    {
        /// <summary>
        /// PLA_ID is the only column in this class whose second attribute argument is true.
        /// ToString prints this value, so a new record shows "0".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private long private_idId;

        /// <summary>
        /// Stays DateTime.MinValue until assigned. Nothing here compares dFin with dDebut, so
        /// either can be set first.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_DEBUT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private DateTime private_dDebut;

        [BRIDATOAttributRubriqueBdd("PLA_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private DateTime private_dFin;

        [BRIDATOAttributRubriqueBdd("PLA_OBJET", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sObjet = "";

        [BRIDATOAttributRubriqueBdd("PLA_DESCRIPTION", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private string private_sDescription = "";

        [BRIDATOAttributRubriqueBdd("PLA_LIEU", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sLieu = "";

        public BRIDATOEnrPlanning() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTablePlanning); }

        public override string ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        /// <summary>Début, en heure locale.</summary>
        public DateTime dDebut
        {
            get { return private_dDebut; }
            // DateTime equality compares ticks only. Assigning the same instant with another
            // DateTimeKind keeps the old value and its Kind, and adds no history entry.
            set { if (value != private_dDebut) { private_dDebut = value; AjouteHistoriqueModification("private_dDebut"); } }
        }

        /// <summary>Fin, en heure locale.</summary>
        public DateTime dFin
        {
            get { return private_dFin; }
            set { if (value != private_dFin) { private_dFin = value; AjouteHistoriqueModification("private_dFin"); } }
        }

        public string sObjet
        {
            get { return private_sObjet; }
            // A null value is stored as an empty string, so this setter never writes null into the
            // field. The history key must match the field name exactly, here private_sObjet.
            set { if (value != private_sObjet) { private_sObjet = value ?? ""; AjouteHistoriqueModification("private_sObjet"); } }
        }

        public string sDescription
        {
            get { return private_sDescription; }
            set { if (value != private_sDescription) { private_sDescription = value ?? ""; AjouteHistoriqueModification("private_sDescription"); } }
        }

        public string sLieu
        {
            get { return private_sLieu; }
            set { if (value != private_sLieu) { private_sLieu = value ?? ""; AjouteHistoriqueModification("private_sLieu"); } }
        }
    }
}
