using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Ce que la licence du cabinet ouvre aux dossiers. La licence est dans les paramètres (section
    /// LICENCE : NOM et VILLE du cabinet, CLE), ceux de la société du dossier d'abord, sinon ceux de
    /// la base ; l'analyse de licence (BRIDATOLicence) la vérifie à chaque lecture.
    /// </summary>
    public class BRIDATOLicenceDia
    {
        private readonly BRIDATOParametres parametres;

        public BRIDATOLicenceDia(BRIDATOBddCnx cnx)
        {
            parametres = new BRIDATOParametres(cnx);
        }

        /// <summary>
        /// Les options web (tuiles du portail) du dossier, numérotées de 1 au nombre d'options de la
        /// licence. Une licence absente, fausse ou expirée lève l'erreur de l'analyse.
        /// </summary>
        public List<int> recupOptionWebDossier(BRIDATOEnrAdresse adresse)
        {
            string societe = adresse.oSociete != null ? adresse.oSociete.sCode : "";
            BRIDATOLicence licence = new BRIDATOLicence();
            // Licence d'application (pas web) : l'analyse d'une licence web met ses options à zéro.
            licence.analyseLicence(parametres.getParamSociete("LICENCE", "NOM", societe), parametres.getParamSociete("LICENCE", "VILLE", societe),
                parametres.getParamSociete("LICENCE", "CLE", societe), false);
            return Enumerable.Range(1, licence.getidOption()).ToList();
        }
    }
}
