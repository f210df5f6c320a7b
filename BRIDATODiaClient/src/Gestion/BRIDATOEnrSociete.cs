/*
 * Maps a SOCIETE row keyed by its code string, plus an integer column and the account and
 * encrypted password for the Cecurity archiving service. ToString returns the code. Each setter
 * adds a history entry under the private field's name only when the value changes.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement de la table SOCIETE, lu avec le dossier qui la référence.
    /// </summary>
    [BRIDATOAttributTableBdd("SOCIETE")]
    public class BRIDATOEnrSociete : BRIDATOEnr
    {
        /// <summary>
        /// The key here is a string, not a long. It starts empty and ToString returns it, so an
        /// unloaded record prints as an empty string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SOC_CODE", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 18)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("SOC_I_AVAC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 0)]
        private int private_iAvac;

        /// <summary>Compte du cabinet sur le service d'archivage Cecurity (vide : aucun).</summary>
        [BRIDATOAttributRubriqueBdd("SOC_CECURITY_COMPTE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 100)]
        private string private_sCompteCecurity = "";

        /// <summary>Mot de passe de ce compte, crypté (BRIDATOCrypte).</summary>
        [BRIDATOAttributRubriqueBdd("SOC_CECURITY_MDP", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Aucune, true, false, 1, 255)]
        private string private_sMotPasseCecurityCrypte = "";

        public BRIDATOEnrSociete() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableSociete); }

        public override string ToString() { return private_sCode; }

        public string sCode
        {
            get { return private_sCode; }
            // A null code becomes an empty string, so ToString does not return null after this
            // setter runs.
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }

        public int iAvac
        {
            get { return private_iAvac; }
            set { if (value != private_iAvac) { private_iAvac = value; AjouteHistoriqueModification("private_iAvac"); } }
        }

        public string sCompteCecurity
        {
            get { return private_sCompteCecurity; }
            set { if (value != private_sCompteCecurity) { private_sCompteCecurity = value ?? ""; AjouteHistoriqueModification("private_sCompteCecurity"); } }
        }

        /// <summary>
        /// Holds the stored, already encrypted text. The setter copies it as given and does no
        /// encryption or decryption itself.
        /// </summary>
        public string sMotPasseCecurityCrypte
        {
            get { return private_sMotPasseCecurityCrypte; }
            set { if (value != private_sMotPasseCecurityCrypte) { private_sMotPasseCecurityCrypte = value ?? ""; AjouteHistoriqueModification("private_sMotPasseCecurityCrypte"); } }
        }
    }
}
