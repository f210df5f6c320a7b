/*
 * Wraps a production-tracking business object built on the connection opened by ProxyBase.Connect;
 * if that connection fails the object stays null and each public method returns null or false
 * instead. The retrieval methods send the business result through nettoieTableaudeZero, which
 * turns empty arrays in the dossier → nic → code → journal hierarchy into null and builds an index
 * of the distinct codes grouped by family. The one-dossier variants wrap the single id in an
 * array, reuse the multi-dossier calls, and show any exception in a message box. Saving only
 * reports whether the business call returned a non-null value.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProxyWdl
{

    /// <summary>
    /// Classe gerant l'avc
    /// </summary>
    public class ProxyAVC : ProxyBase
    {
        /// <summary>
        /// Set only when Connect succeeds, so every public method checks it for null first.
        /// </summary>
        BRIDATOMetierAvcproduction metierAvc;


        public ProxyAVC(string psUser, string psPass, string psServeur, string psBase)
        {

            // Connect creates cnx and returns false on failure, storing the exception message in
            // errDernierMessageErreur when one was thrown.
            if (Connect(psUser, psPass, psServeur, psBase))
            {
                metierAvc = new BRIDATOMetierAvcproduction(cnx);
            }
        }


        /// <summary>
        /// Permet de recupérer les données entre deux périodes comptable
        /// </summary>
        /// <param name="debut"></param>
        /// <param name="fin"></param>
        /// <param name="tabadrid"></param>
        /// <returns></returns>
        public AvcRetour recupValeursPeriodeCompta(string debut, string fin, long[] tabadrid)
        {
            // With no business object, the result is null rather than an exception.
            if (metierAvc == null)
                return null;

            // Exceptions from the business call are not caught here and reach the caller, unlike
            // the one-dossier variants.
            return nettoieTableaudeZero(metierAvc.recupValeursPeriodeCompta(debut, fin, tabadrid));
        }
        /// <summary>
        /// Same flow as recupValeursPeriodeCompta, but the selection comes from a filter object.
        /// </summary>
        public AvcRetour recupValeursPeriode(BRIDATOAvcFiltre filtre)
        {
            if (metierAvc == null)
                return null;

            return nettoieTableaudeZero(metierAvc.recupValeursPeriode(filtre));
        }

        /// <summary>
        /// Payroll-period counterpart of recupValeursPeriodeCompta; exceptions also reach the
        /// caller.
        /// </summary>
        public AvcRetour recupValeursPeriodePaie(string debut, string fin, long[] tabadrid)
        {
            if (metierAvc == null)
                return null;

            return nettoieTableaudeZero(metierAvc.recupValeursPeriodePaie(debut, fin, tabadrid));
        }



        /// <summary>
        /// Permet de recupérer les données entre deux périodes paie sur 1 dossier
        /// </summary>
        /// <param name="debut"></param>
        /// <param name="fin"></param>
        /// <param name="adrid"></param>
        /// <returns></returns>
        public AvcRetour recupValeursPeriodePaie1Dossier(string debut, string fin,long adrid)
        {
            if (metierAvc == null)
                return null;

            // A one-element array lets the multi-dossier business call serve a single dossier.
            long[] tabadrid = new long[1];
            tabadrid[0] = adrid;

            try
            {

                return nettoieTableaudeZero(metierAvc.recupValeursPeriodePaie(debut, fin, tabadrid));
            }

            catch(Exception ex)
            {
                // The failure is shown to the user in a Windows Forms dialog and becomes null, so
                // the caller gets the same result as with no connection.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return null;

            }
        }


        /// <summary>
        /// Permet de recupérer les données entre deux périodes compta sur 1 dossier
        /// </summary>
        /// <param name="debut"></param>
        /// <param name="fin"></param>
        /// <param name="adrid"></param>
        /// <returns></returns>
        public AvcRetour recupValeursPeriodeCompta1Dossier(string debut, string fin, long adrid)
        {
            if (metierAvc == null)
                return null;

            long[] tabadrid = new long[1];
            tabadrid[0] = adrid;

            try
            {

                // Same single-dossier pattern as recupValeursPeriodePaie1Dossier, using the
                // accounting-period call.
                return nettoieTableaudeZero(metierAvc.recupValeursPeriodeCompta(debut, fin, tabadrid));
            }

            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return null;

            }
        }



        /// <summary>
        /// Retire les lignes à zéro
        /// </summary>
        /// <param name="tabdossier"></param>
        /// <returns></returns>
        private AvcRetour nettoieTableaudeZero(BRIDATOMetierAvcproduction.RegroupDossier[] tabdossier)
        {
            // Regroupement points to the array that the loop below changes in place, so the caller
            // receives the cleaned hierarchy with null in place of empty arrays.
            AvcRetour aretour = new AvcRetour();
            aretour.Regroupement = tabdossier;

            List<BRIDATOEnrAvcproduction> lstcodes = new List<BRIDATOEnrAvcproduction>();

            // enleve les zeros
            foreach (BRIDATOMetierAvcproduction.RegroupDossier dos in tabdossier)
            {
                // At each level, an empty array is replaced by null and a null one is left as is.
                if (dos.totaux != null)
                {
                    if (dos.totaux.Length == 0)
                    {
                        dos.totaux = null;
                    }
                }

                if (dos.tabnic != null)
                {
                    if (dos.tabnic.Length == 0)
                    {
                        dos.tabnic = null;
                        // The continue is needed: falling through would enumerate the tabnic that
                        // was just set to null.
                        continue;
                    }

                    foreach (BRIDATOMetierAvcproduction.RegroupNic nic in dos.tabnic)
                    {
                        if (nic.tabcode != null)
                        {
                            if (nic.tabcode.Length == 0)
                            {
                                nic.tabcode = null;
                            }
                            else
                            {
                                foreach (BRIDATOMetierAvcproduction.RegroupCode code in nic.tabcode)
                                {
                                    // Every code is collected, including repeats and codes with no
                                    // journals; the grouping below keeps one per sCode.
                                    lstcodes.Add(code.Code);

                                    if (code.tabjournal != null)
                                    {
                                        if (code.tabjournal.Length == 0)
                                        {
                                            code.tabjournal = null;
                                        }
                                        else
                                        {
                                            foreach (BRIDATOMetierAvcproduction.RegroupJournal journ in code.tabjournal)
                                            {
                                                if (journ.tabvaleur != null)
                                                {
                                                    if (journ.tabvaleur.Length == 0)
                                                    {
                                                        journ.tabvaleur = null;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // regroupe les codes par famille
            Dictionary<string, Avcfamille> dicfa = new Dictionary<string, Avcfamille>();
            // Families are keyed by their sCode, and the first code met for a family creates its
            // Avcfamille entry.
            Avcfamille afam;
            foreach (BRIDATOEnrAvcproduction famille in lstcodes)
            {
                if (!dicfa.ContainsKey(famille.oAvcproductionfamille.sCode))
                {
                    afam = new Avcfamille();
                    afam.famille = famille.oAvcproductionfamille;
                    dicfa.Add(famille.oAvcproductionfamille.sCode, afam);
                }
                else
                {
                    afam = dicfa[famille.oAvcproductionfamille.sCode];
                }

                Dictionary<string, BRIDATOEnrAvcproduction> dic = new Dictionary<string, BRIDATOEnrAvcproduction>();

                if (afam.codes == null)
                {
                    afam.codes = new BRIDATOEnrAvcproduction[0];
                }
                // The dictionary is rebuilt from the family's current array on every pass. The
                // array only ever comes from such a dictionary, so its keys stay unique and
                // ToDictionary does not meet duplicates.
                dic = afam.codes.ToDictionary(T => T.sCode);

                // Example: codes A1, A1, B2 of one family give A1 on the first pass, no change on
                // the second, then A1 and B2 on the third.
                if (!dic.ContainsKey(famille.sCode))
                {
                    dic.Add(famille.sCode, famille);
                }

                // Re-sorting after each insert keeps each family's codes ordered by sCode.
                afam.codes = dic.Values.OrderBy(T => T.sCode).ToArray();
            }

            // Families are ordered by family code, and an empty result becomes null, following the
            // same empty-to-null rule as the hierarchy.
            aretour.tabfamilles = dicfa.Values.OrderBy(T => T.famille.sCode).ToArray();
            if (aretour.tabfamilles.Length == 0)
            {
                aretour.tabfamilles = null;
            }

            return aretour;
        }


        /// <summary>
        /// recupere les codes de production
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrAvcproduction[] recupCodesComplet()
        {
            if (metierAvc == null)
            {
                return null;
            }
            
            // Returns the full list of production codes without the zero cleaning.
            return metierAvc.recupCodesProd();
        }


        /// <summary>
        /// Permet de sauvegarder les enregistrements dans la base HABILIS
        /// </summary>
        /// <param name="tabvaleurs"></param>
        /// <returns></returns>
        public bool SauvegardeEnregistrements(BRIDATOEnrAvcproductionadr[] tabvaleurs)
        {
            if (metierAvc == null)
                return false;

            // Success means only that sauvegardeValeurs returned something other than null; its
            // content is not inspected.
            return metierAvc.sauvegardeValeurs(tabvaleurs) != null;

        }

        /// <summary>
        /// Same body as ProxyBase.Quit: it closes the shared cnx if one was created.
        /// </summary>
        public void Quit()
        {
            if (cnx != null)
                cnx.Deconnect();
        }

        /// <summary>
        /// Result of a retrieval: the cleaned dossier hierarchy plus the family index, which is
        /// null when no codes were found.
        /// </summary>
        public class AvcRetour
        {
            public BRIDATOMetierAvcproduction.RegroupDossier[] Regroupement;
            public Avcfamille[] tabfamilles;
        }

        /// <summary>
        /// One family record with its distinct codes, sorted by sCode.
        /// </summary>
        public class Avcfamille
        {
            public BRIDATOEnrAvcproductionfamille famille;
            public BRIDATOEnrAvcproduction[] codes;
        }
    }
}
