/*
 * Wraps the BRIDATOMetierCompta accounting layer behind the connection held by ProxyBase and turns
 * its results into plain arrays of codes or flat account objects. Each public method clears both
 * error fields, checks the connection and then its string arguments in a fixed order, logs the
 * call, builds a fresh BRIDATOMetierCompta for the parsed environment id and projects its result.
 * When the constructor's Connect succeeds, ecritLog is registered on BRIDATOLog so that Compta
 * error log lines raised during a call are appended to errmsg.
 */
using System;
using System.Linq;

using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;

namespace ProxyWdl
{
    /// <summary>
    /// Facade over BRIDATOMetierCompta for a caller that only reads strings: every public method
    /// returns null on failure and leaves the reason in errmsg (short text) and errmsgComplet
    /// (detail or exception message).
    /// </summary>
    public class ProxyCompta : ProxyBase
    {
        /// <summary>
        /// Replaced in each public method once validation passes, so it only holds the business
        /// object for the last environment requested; no method reads it after its own call.
        /// </summary>
        BRIDATOMetierCompta metierCompta;
        /// <summary>
        /// Reset to empty at the start of each public method. Between that reset and the return it
        /// can grow with lines appended by ecritLog, while the validation and catch branches set it
        /// with a plain assignment.
        /// </summary>
        public string errmsg = "";
        public string errmsgComplet = "";

        public ProxyCompta(string psUser, string psPass, string psServeur, string psBase)
        {
            // Clears the base class's last-error field before connecting.
            errDernierMessageErreur = "";
            // The log handler is only attached when Connect reports success, so after a failed
            // connection no log error reaches errmsg; each constructed instance adds its own
            // handler to the static callbackLog.
            if (Connect(psUser, psPass, psServeur, psBase, false))
                BRIDATOLog.callbackLog += new BRIDATOLog.ecritLog(ecritLog);
        }

        //recuperation des securites
        public string[] getSecurite(string codeEnvironnement)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                // Checked before any argument, so a missing connection is reported even when the
                // arguments are also wrong.
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return null;
                }

                if (String.IsNullOrEmpty(codeEnvironnement))
                {
                    errmsg = "Un code d'environnement est obligatoire";
                    return null;
                }
                int polId;
                // The environment code must parse as an int, e.g. "12" gives polId 12 while "12a"
                // stops here; int.TryParse also accepts surrounding whitespace and a leading sign.
                if (!int.TryParse(codeEnvironnement, out polId))
                {
                    errmsg = "Un code environnement doit etre de type entier";
                    return null;
                }
                // Logged only after every check passes, so rejected calls leave no trace in the
                // log.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Compta, BRIDATOEnumLogClasse.info, "ProxyCompta > getSecurite(" + codeEnvironnement + ")");
                // A new business object is built per call from the parsed id and the shared
                // connection.
                metierCompta = new BRIDATOMetierCompta(polId, cnx);
                // Only the Code of each security is returned, in the order GetSecurites yields
                // them.
                return (from T in metierCompta.GetSecurites() select T.Code).ToArray();
            }
            catch (Exception ex)
            {
                // Any exception, including a missing file, lands here, so unlike the other methods
                // this one gives no dedicated configuration message.
                errmsg = "Erreur lors de la récuperation des securites.";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        //recuperation des comptes clients
        public BRIDATOCompteClient[] getCompteClients(string codeEnvironnement, string codeCabinetProduction , string codeDossierProduction)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return null;
                }

                if (String.IsNullOrEmpty(codeEnvironnement))
                {
                    errmsg = "Un code d'environnement est obligatoire";
                    return null;
                }
                int polId;
                if (!int.TryParse(codeEnvironnement, out polId))
                {
                    errmsg = "Un code environnement doit etre de type entier";
                    return null;
                }
                // Cabinet and dossier are only checked for being non-empty; their content goes
                // unchanged to the business layer.
                if (String.IsNullOrEmpty(codeCabinetProduction))
                {
                    errmsg = "Un code cabinet est obligatoire";
                    return null;
                }
                if (String.IsNullOrEmpty(codeDossierProduction))
                {
                    errmsg = "Un code dossier est obligatoire";
                    return null;
                }

                BRIDATOLog.Log(BRIDATOEnumLogMetier.Compta, BRIDATOEnumLogClasse.info, "ProxyCompta > getCompteClients(" + codeEnvironnement + "," + codeCabinetProduction + "," + codeDossierProduction + ")");
                metierCompta = new BRIDATOMetierCompta(polId, cnx);
                // Each business account is copied into the flat BRIDATOCompteClient so the caller only
                // sees code, label and collective code.
                return (from T in metierCompta.GetComptesClients(codeCabinetProduction , codeDossierProduction) select new BRIDATOCompteClient(T)).ToArray();
            }
            catch (System.IO.FileNotFoundException)
            {
                errmsg = "Erreur lors de la récuperation des comptes clients.";
                // A FileNotFoundException from the business layer is read as a non-conforming
                // production code, so the user gets a pointer to the Diaclient setting instead of
                // the raw exception text.
                errmsgComplet = "Votre code de production compta ne semble pas conforme. Veuilliez vous rendre dans le menu 'Production > Configuration liens SuiteExpert' de Diaclient.";
                return null;
            }
            catch (Exception ex) 
            {
                errmsg = "Erreur lors de la récuperation des comptes clients.";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        //recuperation des comptes clients Collectifs
        public BRIDATOCompteCollectif[] getComptesCollectif(string codeEnvironnement, string codeCabinetProduction, string codeDossierProduction)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return null;
                }

                if (String.IsNullOrEmpty(codeEnvironnement))
                {
                    errmsg = "Un code d'environnement est obligatoire";
                    return null;
                }
                int polId;
                if (!int.TryParse(codeEnvironnement, out polId))
                {
                    errmsg = "Un code environnement doit etre de type entier";
                    return null;
                }
                if (String.IsNullOrEmpty(codeCabinetProduction))
                {
                    errmsg = "Un code cabinet est obligatoire";
                    return null;
                }
                if (String.IsNullOrEmpty(codeDossierProduction))
                {
                    errmsg = "Un code dossier est obligatoire";
                    return null;
                }

                BRIDATOLog.Log(BRIDATOEnumLogMetier.Compta, BRIDATOEnumLogClasse.info, "ProxyCompta > getComptesCollectif(" + codeEnvironnement + "," + codeCabinetProduction + "," + codeDossierProduction + ")");
                metierCompta = new BRIDATOMetierCompta(polId, cnx);
                // Same projection as in getCompteClients, but each item keeps only code and label.
                return (from T in metierCompta.GetComptesClientsCollectifs(codeCabinetProduction, codeDossierProduction) select new BRIDATOCompteCollectif(T)).ToArray();
            }
            catch (System.IO.FileNotFoundException)
            {
                errmsg = "Erreur lors de la récuperation des comptes clients collectifs.";
                errmsgComplet = " Votre code de production compta ne semble pas conforme. Veuilliez vous rendre dans le menu 'Production > Configuration liens SuiteExpert' de Diaclient.";
                return null;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récuperation des comptes clients collectifs.";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        //recuperation des dossiers pour un env donné
        public string[] getDossier(string codeEnvironnement)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return null;
                }

                if (String.IsNullOrEmpty(codeEnvironnement))
                {
                    errmsg = "Un code d'environnement est obligatoire";
                    return null;
                }
                int polId;
                if (!int.TryParse(codeEnvironnement, out polId))
                {
                    errmsg = "Un code environnement doit etre de type entier";
                    return null;
                }

                BRIDATOLog.Log(BRIDATOEnumLogMetier.Compta, BRIDATOEnumLogClasse.info, "ProxyCompta > getDossier(" + codeEnvironnement + ")");
                metierCompta = new BRIDATOMetierCompta(polId, cnx);
                // Returns only the dossier codes; this call needs the environment alone, not a
                // cabinet or dossier.
                return (from T in metierCompta.GetDossiersCompta() select T.Code ).ToArray();
            }
            catch (System.IO.FileNotFoundException)
            {
                errmsg = "Erreur lors de la récuperation des dossiers.";
                errmsgComplet = " Votre code de production compta ne semble pas conforme. Veuilliez vous rendre dans le menu 'Production > Configuration liens SuiteExpert' de Diaclient.";
                return null;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récuperation des dossiers.";
                errmsgComplet = ex.Message;
                return null;
            }
        }



        //tools

        void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            // Filters the global log stream: only non-empty Compta messages of the erreur class
            // are kept, so info lines such as the ones each public method writes are ignored.
            if (metier == BRIDATOEnumLogMetier.Compta && !String.IsNullOrEmpty(message))
                switch (classe)
                {
                    case BRIDATOEnumLogClasse.erreur:
                        // Each error becomes its own CRLF-terminated line, e.g. errors "A" then
                        // "B" after a reset give "A\r\nB\r\n".
                        errmsg += message + "\r\n";
                        break;
                }
        }

        /// <summary>
        /// Flat copy of a CompteClient holding just its code, label and attached collective code;
        /// the parameterless constructor builds an empty instance.
        /// </summary>
        public class BRIDATOCompteClient
        {
            public string code { get; set; }
            public string libelle { get; set; }
            public string codeCollectif { get; set; }

            public BRIDATOCompteClient() { }

            /// <summary>
            /// Values are copied once at construction; later changes to the source account are not
            /// reflected here.
            /// </summary>
            public BRIDATOCompteClient(CompteClient compte)
            {
                this.code = compte.Code;
                this.libelle = compte.Libelle;
                this.codeCollectif = compte.CodeCollectifRattache;
            }
        }

        /// <summary>
        /// Flat copy of a CompteClientCollectif limited to code and label.
        /// </summary>
        public class BRIDATOCompteCollectif
        {
            public string code { get; set; }
            public string libelle { get; set; }

            public BRIDATOCompteCollectif() { }

            public BRIDATOCompteCollectif(CompteClientCollectif compte)
            {
                this.code = compte.Code;
                this.libelle = compte.Libelle;
            }
        }
    }
}
