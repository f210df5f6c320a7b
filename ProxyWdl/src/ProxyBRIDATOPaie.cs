/*
 * Manages, for the dossier selected on the connection (cnx.adresseEnCours), a payroll database
 * named "paie_" plus the dossier code, together with that dossier's pp_tbord entry of origin 3.
 * The constructor connects through ProxyBase, then builds the MySQL maintenance tool and the
 * pp_tbord business object, and registers ecritLog so that payroll log messages are gathered in
 * errmsg. Public methods do not let exceptions escape. They return false and fill errmsg (user
 * message) and errDernierMessageErreur (technical detail). Validation requires both the database
 * and the pp_tbord entry to exist, and deletion removes both.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.PaieExpert.Metier;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace ProxyWdl
{
    public class ProxyBRIDATOPaie : ProxyBase
    {
        /// <summary>
        /// Assigned only by creeMajDossierBRIDATOPaie.
        /// </summary>
        private BRIDATOMetierPaieExpert metierpaie;
        BRIDATOOutilsMySql outilMysql;
        BRIDATOMetierPptBord metierPptBord;
        /// <summary>
        /// Failing methods overwrite it and ecritLog appends to it, but no method here clears it on
        /// success, so read it right after a failing call.
        /// </summary>
        public string errmsg = "";

        /// <summary>
        /// A failed Connect only sets errmsg. Construction still goes on and builds the tool
        /// objects.
        /// </summary>
        public ProxyBRIDATOPaie(string psUser, string psPass, string psServeur, string psBase) : base()
        {
            errDernierMessageErreur = "";

            if (!(Connect(psUser, psPass, psServeur, psBase)))
            {
                errmsg = "Connexion impossible ";
            }

            outilMysql = new BRIDATOOutilsMySql(psUser, psPass, psServeur);
            metierPptBord = new BRIDATOMetierPptBord(cnx);
            // From here on, paieExpert "chat" log messages, such as those raised while the payroll
            // database is being built, end up in errmsg.
            BRIDATOLog.callbackLog += ecritLog;

        }

        public bool creeMajDossierBRIDATOPaie()
        {
            try
            {
                // Building the paie business object on the connection is what creates or updates
                // the paie_ database. A C# constructor never yields null, so the method returns
                // true exactly when this did not throw.
                metierpaie = new BRIDATOMetierPaieExpert(cnx);
                return metierpaie != null;
                
            }
            catch (Exception ex)
            {

                errDernierMessageErreur = ex.ToString();
                // The ?. lets the message be built even when no dossier is selected.
                errmsg = "Erreur lors de la création ou de la mise à jour de la base paie_" + cnx.adresseEnCours?.sCode;
                return false;
            }
        }
        /// <summary>
        /// Checks for a connection and a selected dossier, drops the paie_&lt;code&gt; database,
        /// then deletes the dossier's pp_tbord entry of origin 3. The database is dropped first, so
        /// an exception in the pp_tbord step returns false after the database is already gone.
        /// </summary>
        public bool supprimeDossierBRIDATOPaie()
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = ("Une connexion est necessaire pour effectuer cette action.");
                    // Copies the connection's own last error as the technical detail.
                    errDernierMessageErreur = cnx.err_DernierMsgErreur;
                    return false;
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "Un dossier est obligatoire";
                    return false;
                }
                if (outilMysql == null)
                {
                    errmsg = ("une connexion maintenance est necessaire pour cette action");
                }

                outilMysql.SuppressionBase("paie_" + cnx.adresseEnCours.sCode);
                
                // Only the first matching entry is deleted. When there is none, the method still
                // returns true.
                BRIDATOEnrPp_tbord[] ppTabord = recuperePP_Tbord(3);
                if(ppTabord.Count() > 0)
                    metierPptBord.SupprimePp_tbord(ppTabord[0].idId);
                return true;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur=ex.ToString();
                errmsg = "Erreur lors de la suppresion de la base paie_dossier";
                return false;
            }
        }

        /// <summary>
        /// Valid only when the connection is up, a dossier is selected, the paie_&lt;code&gt;
        /// database exists and at least one pp_tbord entry of origin 3 exists for it. The first
        /// check that fails sets errmsg and returns false.
        /// </summary>
        public bool isDossierBRIDATOPaieValide()
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = ("Une connexion est necessaire pour effectuer cette action.");
                    errDernierMessageErreur = cnx.err_DernierMsgErreur;
                    return false;
                }
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "Un dossier est obligatoire";
                    return false;
                }
                if (outilMysql == null)
                {
                    errmsg = ("une connexion maintenance est necessaire pour cette action");
                }
                if(!outilMysql.IsBaseExiste("paie_" + cnx.adresseEnCours.sCode))
                {
                    errmsg = "Le dossier paie "+cnx.adresseEnCours.sCode+" n'existe pas";
                    return false;
                }
                if(recuperePP_Tbord(3).Count() ==0)
                {
                    errmsg = "Le dossier acdpaie " + cnx.adresseEnCours.sCode + " n'a pas d'entrée dans pp_tbord.";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.ToString();
                errmsg = "Le dossier "+cnx.adresseEnCours.sCode+" n'est pas valide.";
                return false;
            }
        }

        /// <summary>
        /// Filters pp_tbord on the current dossier id and the given origin, using a one-element
        /// filter array. It needs cnx.adresseEnCours to be non-null, which both callers check
        /// first.
        /// </summary>
        private BRIDATOEnrPp_tbord[] recuperePP_Tbord(int origine)
        {
            BRIDATOEnrPp_tbord[] rfiltre = new BRIDATOEnrPp_tbord[1];
            rfiltre[0] = new BRIDATOEnrPp_tbord();
            rfiltre[0].idAdr = cnx.adresseEnCours.idId;
            rfiltre[0].iOrigine = origine;
            return metierPptBord.recupPp_tbord(rfiltre);
        }
        /// <summary>
        /// Appends non-empty paieExpert messages of class chat to errmsg, each followed by CRLF. It
        /// ignores every other job and class.
        /// </summary>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.paieExpert && (!string.IsNullOrEmpty(message)))
                switch (classe)
                {
                    case BRIDATOEnumLogClasse.chat:
                        errmsg += message + "\r\n";
                        break;
                }
        }
    }
}
