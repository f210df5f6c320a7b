/*
 * Reads and writes keyed parameters, each found by section and entry and optionally scoped to a
 * collaborator or a company. Reads run against an in-memory list of the custom rows, loaded on
 * first use. When no custom row matches, they use a default list, which is static and therefore
 * shared by every instance. If neither list holds the key, both lists are reloaded once and the
 * search is repeated. Writes go straight to the parameter table. Boolean reads turn the stored
 * text into true or false.
 */
using System;
using System.Collections.Generic;
using BRIDATO.SQL;
using BRIDATO.Util.Parametres;
using System.Linq;

namespace BRIDATO.iPaie.Gestion
{
    public class BRIDATOParametres
    {
        #region Attributs de classe

        internal IACDParametres tableParametre;
        internal IACDParametres tableParametreDefaut;
        /// <summary>
        /// Loaded lazily by getEntrees or chercheParametre and kept for the life of this instance.
        /// </summary>
        private IEnumerable<IACDEnrParametre> parametrePersonnalises;
        /// <summary>
        /// Static, so one load or reload serves all instances.
        /// </summary>
        private static IEnumerable<IACDEnrParametre> parametreDefaut;

        #endregion
        #region Constructeur
        public BRIDATOParametres(BRIDATOBddCnx cnx)
        {
            tableParametre = new BRIDATOTableParametre(cnx) ;
            tableParametreDefaut = new BRIDATOTableModele_param(cnx);
        }
        #endregion
        #region Methodes Publiques

        #region Lecture des paramètres

        public string getParam(string sSection, string sCle)
        {
            return chercheParametre(sSection, sCle);
        }
        public string getParamMemo(string sSection, string sCle)
        {
            // Reads the large-text value directly from the table, bypassing both caches and the
            // default fallback.
            return ((BRIDATOTableParametre)tableParametre).getParamBlob(sSection, sCle);
        }

        public string[] getEntrees(string sSection)
        {
            if (parametrePersonnalises == null)
                parametrePersonnalises = tableParametre.recupParametres();
            // Only unscoped entries are listed: rows with a company or collaborator code are left
            // out.
            return parametrePersonnalises
                .Where(T => T.sSection == sSection && string.IsNullOrEmpty(T.sSocCode) && string.IsNullOrEmpty(T.sColCode))
                .Select(T => T.sEntree).ToArray();
        }

        public string getParamCollab(string sSection, string sCle)
        {
            // An empty code is not null, so calculCondition selects rows with sColCode == ""; the
            // unscoped search remains the fallback.
            string sCodeCollab = "";
            return chercheParametre(sSection, sCle, sCodeCollab);
        }

        public string getParamSociete(string sSection, string sCle)
        {
            // Empty rather than null, so the company branch of calculCondition matches sSocCode ==
            // "".
            string sCodeSociete = "";
            return chercheParametre(sSection, sCle, null, sCodeSociete);
        }

        public bool getParamBool(string sSection, string sCle)
        {
            return traduitParam(chercheParametre(sSection, sCle));
        }
        public bool getParamCollabBool(string sSection, string sCle)
        {
            return traduitParam(getParamCollab(sSection, sCle));
        }

        public bool getParamSocieteBool(string sSection, string sCle)
        {
            return traduitParam(getParamSociete(sSection, sCle));
        }

        private bool traduitParam(string sParam)
        {
            bool bParam = false;
            // Normalisattion de la chaine
            sParam = sParam.ToLower().Trim();
            // Any text outside this list, including an empty string, reads as false.
            switch (sParam)
            {
                case "oui":
                case "o":
                case "vrai":
                case "true":
                case "1":
                    bParam = true;
                    break;
            }
            return bParam;
        }

        internal string getParamCollab(string sSection, string sCle, string sCodeCollab)
        {
            return chercheParametre(sSection, sCle, sCodeCollab);
        }

        internal string getParamSociete(string sSection, string sCle, string sCodeSociete)
        {
            return chercheParametre(sSection, sCle, null, sCodeSociete);
        }

        #endregion

        #region Modifier les paramètres

        public void setParam(string sSection, string sCle, string sValeur)
        {
            setParametre(sSection, sCle, null, null, sValeur);
        }

        public void setParamBool(string sSection, string sCle, bool bValeur)
        {
            // Stores "True" or "False", and traduitParam reads both back correctly.
            setParametre(sSection, sCle, null, null, bValeur.ToString());
        }

        public void setParamCollab(string sSection, string sCle, string sCodeCollab, string sValeur)
        {
            setParametre(sSection, sCle, sCodeCollab, null, sValeur);
        }

        public void setParamSociete(string sSection, string sCle, string sCodeSociete, string sValeur)
        {
            setParametre(sSection, sCle, null, sCodeSociete, sValeur);
        }

        internal void setParametre(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur)
        {
            tableParametre.setParam(sSection, sCle, sCodeCollab, sCodeSociete, sValeur);
        }
        #endregion

        #endregion

        #region Methodes Internes

        private string chercheParametre(string sSection, string sCle, string sCodeCollab = null, string sCodeCabinet = null, bool forcereload = false)
        {
            // The single | evaluates both operands; with forcereload the custom rows are re-read
            // even when already loaded.
            if (parametrePersonnalises == null | forcereload)
                parametrePersonnalises = tableParametre.recupParametres();
            if (parametreDefaut == null | forcereload)
                parametreDefaut = tableParametreDefaut.recupParametres();
            Func<IACDEnrParametre, bool> selection;
            string sValeur = "";

            // construction du select en fonction des critère de recherche
            selection = calculCondition(sSection, sCle, sCodeCollab, sCodeCabinet);

            // on cherche d'abord l'enrégistrement approprié
            var lignetrouvees = parametrePersonnalises.Where(selection);

            // The unscoped retry is made unless both codes are given; with no codes at all it
            // repeats the same search.
            if (lignetrouvees.Count() == 0 && (sCodeCollab == null || sCodeCabinet==null))
            {
                // ligne pas trouvée, on retente une recherche sans société ni collaborateur
                selection = calculCondition(sSection, sCle, null, null);
                lignetrouvees = parametrePersonnalises.Where(selection);
            }

            if (lignetrouvees.Count() == 0)
            {// aucune ligne trouvée, on va chercher la valeur par défaut 
                // Defaults are matched on section and entry only, ignoring any collaborator or
                // company scope.
                var result = parametreDefaut.Where(T => T.sSection == sSection && T.sEntree == sCle);
                if (result.Count() > 0)
                {
                    sValeur = result.ElementAt(0).sValeur;
                }
                else
                {// plus de valeur par défaut, on réessaye d'interroger la base de donnée, au cas ou les valeur par défaut ont pas enrégistré.
                    // Recursion is limited to one level: the reload call passes true, so it ends
                    // here and returns "" if the key is still missing.
                    if (!forcereload)
                    {
                        sValeur = chercheParametre(sSection, sCle, sCodeCollab, sCodeCabinet, true);
                    }
                }
            }
            else
            {
                // With several matching rows, the first one in list order wins.
                sValeur = lignetrouvees.ElementAt(0).sValeur;
            }

            return sValeur;
        }

        /// <summary>
        /// Builds the row filter: section and entry always, plus the collaborator code when one is
        /// given, or else the company code. A collaborator code takes precedence, so the company
        /// code is ignored when both are passed.
        /// </summary>
        private Func<IACDEnrParametre, bool> calculCondition(string sSection, string sCle, string sCodeCollab, string sCodeCabinet)
        {
            Func<IACDEnrParametre, bool> selection;
            if (sCodeCollab == null && sCodeCabinet == null)
            {
                selection = (T => T.sSection == sSection && T.sEntree == sCle);
            }
            else if( sCodeCollab == null)
            {
                selection = (T => T.sSection == sSection && T.sEntree == sCle && T.sSocCode == sCodeCabinet);
            }
            else
            {
                selection = (T => T.sSection == sSection && T.sEntree == sCle && T.sColCode == sCodeCollab);
            }
            return selection;
        }
        #endregion

        /// <summary>
        /// A simple holder for one parameter row, with no behaviour of its own.
        /// </summary>
        internal class BRIDATONewParam : IACDEnrParametre
        {
            public string sSection { get; set; }

            public string sEntree { get; set; }

            public string sValeur { get; set; }

            public string sSocCode { get; set; }

            public string sColCode { get; set; }
        }
    }
}
