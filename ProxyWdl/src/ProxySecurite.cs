using System;
using BRIDATO.Log;
using BRIDATO.SQL;

namespace ProxyWdl
{
    /// <summary>
    /// Proxy pour l'application securité
    /// </summary>
    public class ProxySecurite : ProxyBase
    {
        #region ------------------------------------- Propriétés-------------------------------
        /// <summary>
        /// Built up from the log callback through ecritLog and reset at the start of each
        /// operation.
        /// </summary>
        public string errmsg = "";                   // message "utilisateur"
        public string errmsgComplet = "";            // msg systeme 
        #endregion

        #region ----------------------------------- Constructeur ---------------------------------------------------
        public ProxySecurite(string psUser, string psPass, string psServeur, string psBase)
        {
            // The last argument to Connect is true. Any exception from Connect reaches the caller
            // of the constructor.
            Connect(psUser, psPass, psServeur, psBase, true); // se connecter à la base de données
            // attaché le callback au gestion de la sécurité
            BRIDATOLog.callbackLog += ecritLog;
        }
        /// <summary>
        /// Met à jour le message d'erreur
        /// </summary>
        /// <param name="metier"></param>
        /// <param name="classe"></param>
        /// <param name="message"></param>
        private void ecritLog(BRIDATOEnumLogMetier metier,BRIDATOEnumLogClasse classe,string message)
        {
            // Only error-level messages for the management area are collected. Other areas and
            // classes are ignored.
            if (metier == BRIDATOEnumLogMetier.BRIDATO_EL_GESTION && !string.IsNullOrEmpty(message))
            {
                switch (classe)
                {
                    case BRIDATOEnumLogClasse.BRIDATO_EL_Error:
                        // Appends rather than replaces, so several errors logged during one
                        // operation are kept line by line.
                        errmsg += message + "\r\n";
                        break;
                }
            }
        }

        #endregion
        #region --------------------------------------- Méthodes---------------------------------------------------
        /// <summary>
        /// Récupère les règles de sécurité isuite directement depuis la base de données.
        /// Renvoi null en cas d'erreur.
        /// </summary>
        public BRIDATOReglesSecurite RecupereReglesSecuIsuite()
        {
            // Cleared at each call so that only errors from this call are reported.
            errmsg = "";
            try
            {
                // vérifie qu'une connexion existe bien
                if (cnx.isConnecte()==false)
                {
                    // With no connection this sets the message and returns null.
                    errmsg = "aucune connexion";
                    return null;
                }
                return new BRIDATOReglesSecurite();
            }
            catch (Exception ex) { errmsg = ex.Message + errmsg; return null; }
        }
        /// <summary>
        /// Sauvegarde les règles de sécurité Isuite dans la base. Renvoi "true" si la sauvegarde se passe sans problème.
        /// Renvoi "false" en cas d'erreur
        /// </summary>
        public Boolean SauvegardeReglesSecuIsuite(BRIDATOReglesSecurite regles)
        {
            errmsg = "";
            try
            {
                // vérifie qu'une connexion existe bien
                if (cnx.isConnecte() == false)
                {
                    errmsg = "aucune connexion";
                    return false;
                }
                // vérification que la regle existe
                if(regles == null)
                {
                    errmsg = "Aucune regles de securité a enregistrer";
                    return false;
                }
                return true;
            }
            catch (Exception ex) { errmsg = ex.Message + errmsg; return false; }
        }
        #endregion
    }
}
