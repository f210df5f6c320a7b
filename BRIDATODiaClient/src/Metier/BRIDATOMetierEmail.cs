using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Modèles d'email web (table MODELE_EMAIL) et envoi d'un modèle fusionné avec les données de
    /// son destinataire. L'envoi passe par le serveur SMTP des paramètres de la base (section SMTP :
    /// SERVEUR, PORT, EXPEDITEUR).
    /// </summary>
    public class BRIDATOMetierEmail
    {
        private readonly BRIDATOBddDiaClientCnx cnx;
        private readonly BRIDATOTableModele_email tableModele;

        /// <summary>Modèle lu par RecupererModeleEmail, que FusionnerEmail remplit.</summary>
        private BRIDATOModeleEmailModele modeleEnCours;
        private string sSujetFusionne;
        private string sCorpsFusionne;

        public BRIDATOMetierEmail(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            tableModele = new BRIDATOTableModele_email(cnx);
        }

        /// <summary>
        /// Le modèle de chaque type, par type : sa version modifiée s'il en a une, sinon celui par défaut.
        /// </summary>
        public List<BRIDATOModeleEmailModele> RecupererModelesEmailsWeb()
        {
            tableModele.recupAll();
            return tableModele.enregistrements.GroupBy(m => m.iType).OrderBy(g => g.Key)
                .Select(g => g.FirstOrDefault(m => !m.bDefaut) ?? g.First()).ToList();
        }

        /// <summary>
        /// Enregistre le sujet, le corps et le libellé du modèle comme version modifiée de son type
        /// (le modèle par défaut ne change pas). Null si le type n'a pas de modèle par défaut.
        /// </summary>
        public BRIDATOModeleEmailModele SauvegarderModeleEmail(BRIDATOModeleEmailModele modele)
        {
            BRIDATOModeleEmailModele[] modeles = modelesDuType((BRIDATOEnumModeleEmail)modele.iType);
            if (!modeles.Any(m => m.bDefaut)) return null;
            BRIDATOModeleEmailModele modifie = modeles.FirstOrDefault(m => !m.bDefaut) ?? new BRIDATOModeleEmailModele { iType = modele.iType };
            modifie.sLibelle = modele.sLibelle;
            modifie.sSujet = modele.sSujet;
            modifie.sCorps = modele.sCorps;
            return tableModele.SauvegardeEnregistrement(modifie);
        }

        /// <summary>
        /// Le modèle par défaut du type, ou null.
        /// </summary>
        public BRIDATOModeleEmailModele RecupererModeleEmailDefaut(BRIDATOEnumModeleEmail type)
        {
            return modelesDuType(type).FirstOrDefault(m => m.bDefaut);
        }

        /// <summary>
        /// Supprime la version modifiée du type et rend son modèle par défaut.
        /// </summary>
        public BRIDATOModeleEmailModele ReinitialiserModeleEmail(BRIDATOEnumModeleEmail type)
        {
            BRIDATOModeleEmailModele[] modeles = modelesDuType(type);
            foreach (BRIDATOModeleEmailModele modifie in modeles.Where(m => !m.bDefaut))
                tableModele.DeleteEnregistrement(modifie.idId);
            return modeles.FirstOrDefault(m => m.bDefaut);
        }

        /// <summary>
        /// Prend le modèle du type (sa version modifiée s'il en a une) pour la fusion et l'envoi.
        /// </summary>
        public void RecupererModeleEmail(BRIDATOEnumModeleEmail type)
        {
            BRIDATOModeleEmailModele[] modeles = modelesDuType(type);
            modeleEnCours = modeles.FirstOrDefault(m => !m.bDefaut) ?? modeles.FirstOrDefault()
                ?? throw new BRIDATOException("Aucun modèle d'email de type " + (int)type);
            sSujetFusionne = modeleEnCours.sSujet;
            sCorpsFusionne = modeleEnCours.sCorps;
        }

        /// <summary>
        /// Remplace dans le sujet et le corps du modèle en cours chaque [RUBRIQUE] par la valeur de
        /// cette rubrique de l'enregistrement (dossier, utilisateur web, collaborateur), encodée en
        /// HTML dans le corps.
        /// </summary>
        public void FusionnerEmail(BRIDATOEnr destinataire)
        {
            sSujetFusionne = modeleEnCours.sSujet;
            sCorpsFusionne = modeleEnCours.sCorps;
            foreach (KeyValuePair<string, object> rubrique in destinataire.getRubriquesValeurs())
            {
                string valeur = Convert.ToString(rubrique.Value) ?? "";
                sSujetFusionne = sSujetFusionne.Replace("[" + rubrique.Key + "]", valeur);
                sCorpsFusionne = sCorpsFusionne.Replace("[" + rubrique.Key + "]", WebUtility.HtmlEncode(valeur));
            }
        }

        /// <summary>
        /// Envoie le modèle fusionné, en HTML, aux destinataires, par le serveur SMTP paramétré.
        /// </summary>
        public void PreparerEtEnvoyerEmail(string[] destinataires)
        {
            string serveur = cnx.parametresWeb.getParam("SMTP", "SERVEUR");
            if (serveur == "") throw new BRIDATOException("Aucun serveur SMTP n'est paramétré (SMTP / SERVEUR).");
            int port;
            if (!int.TryParse(cnx.parametresWeb.getParam("SMTP", "PORT"), out port)) port = 25;
            new BRIDATOEnvoiEmail(serveur, port).SendEmailHTML(new BRIDATOEnvoiEmail.BRIDATOParamEmail
            {
                sujet = sSujetFusionne,
                bodyHTML = sCorpsFusionne,
                expediteur = cnx.parametresWeb.getParam("SMTP", "EXPEDITEUR"),
                destinataires = destinataires
            });
        }

        /// <summary>
        /// Les modèles du type (la table en tient deux par type au plus).
        /// </summary>
        private BRIDATOModeleEmailModele[] modelesDuType(BRIDATOEnumModeleEmail type)
        {
            tableModele.recupAll();
            return tableModele.enregistrements.Where(m => m.iType == (int)type).ToArray();
        }
    }
}
