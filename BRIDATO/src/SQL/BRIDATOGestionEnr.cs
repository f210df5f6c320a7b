/*
 * Keeps the persistence state of one record: whether it came from the database, a deletion flag,
 * the column and foreign-key attributes recorded as changed, and accumulated error messages.
 * bSQLInsert, bSQLUpdate and bSQLDelete derive the needed SQL statement from those flags and
 * lists. Each add copies the current array into an ArrayList and stores a new array, so an array
 * read earlier does not see later additions. The constructor clears everything, razModifications
 * and razErreurs reset the lists, and delencheBRIDATOException turns the collected messages into
 * one thrown exception.
 */
using System;
using System.Linq;
using BRIDATO.SQL;
using System.Collections;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    class BRIDATOGestionEnr
    {
        public bool bFromBDD;
        /// <summary>
        /// True as soon as any column or foreign key has been recorded, until razModifications
        /// empties both arrays.
        /// </summary>
        public bool bModifie { get { return tabRubriquesModifies.Count() > 0 || tabClesExternesModifies.Count()>0; } }
        public bool bSupprime;
        public bool bAnalyseSynchroBddEffectue;
        protected string[] private_tabErreurs;
        public bool bErreur { get { return tabErreurs.Count() > 0; } }

        protected BRIDATOAttributRubriqueBdd[] private_tabRubriquesModifies;
        protected BRIDATOAttributCleExterneBdd[] private_tabClesExternesModifies;

        /// <summary>
        /// Depends only on bFromBDD, so a record that was never loaded reports an insert even when
        /// bSupprime is set or nothing was changed.
        /// </summary>
        public bool bSQLInsert
        {
            get
            {
                if (bFromBDD)
                    return false;
                return true;
            }
        }
        public bool bSQLUpdate
        {
            get
            {
                // Both an update and a delete can report true for a loaded record that was changed
                // and then marked deleted.
                if (bFromBDD && this.bModifie)
                    return true;
                return false;
            }
        }
        public bool bSQLDelete
        {
            get
            {
                if (bFromBDD && bSupprime)
                    return true;
                return false;
            }
        }
        public string[] tabErreurs
        {
            get { return private_tabErreurs; }
        }
        public BRIDATOAttributRubriqueBdd[] tabRubriquesModifies
        {
            get { return private_tabRubriquesModifies; }
        }
        public BRIDATOAttributCleExterneBdd[] tabClesExternesModifies
        {
            get { return private_tabClesExternesModifies; }
        }

        public BRIDATOGestionEnr(bool pbFromBDD)
        {
            bFromBDD = pbFromBDD;
            // Starting with empty arrays rather than null lets Count() and foreach work before
            // anything is added.
            private_tabErreurs = new string[0];
            this.bAnalyseSynchroBddEffectue = false;
            razModifications();
        }
        /// <summary>
        /// Returns the new count, so with two messages already stored the call returns 3.
        /// </summary>
        public int ajouteMsgErreur(string sMsgErreur)
        {
            ArrayList myarrayErreurs = new ArrayList(this.private_tabErreurs);
            myarrayErreurs.Add(sMsgErreur);
            private_tabErreurs = (string[])myarrayErreurs.ToArray(typeof(String));
            return myarrayErreurs.Count;
        }
        /// <summary>
        /// Duplicates are not checked, so recording the same column twice counts it twice.
        /// </summary>
        public int ajouteRubriqueModifie(BRIDATOAttributRubriqueBdd maRub)
        {
            ArrayList myarrayErreurs = new ArrayList(this.private_tabRubriquesModifies);
            myarrayErreurs.Add(maRub);
            private_tabRubriquesModifies = (BRIDATOAttributRubriqueBdd[])myarrayErreurs.ToArray(typeof(BRIDATOAttributRubriqueBdd));
            return myarrayErreurs.Count;
        }
        public int ajouteCleExterneModifie(BRIDATOAttributCleExterneBdd maCleExt)
        {
            ArrayList myarrayErreurs = new ArrayList(this.private_tabClesExternesModifies);
            myarrayErreurs.Add(maCleExt);
            private_tabClesExternesModifies = (BRIDATOAttributCleExterneBdd[])myarrayErreurs.ToArray(typeof(BRIDATOAttributCleExterneBdd));
            return myarrayErreurs.Count;
        }
        public bool isRubriqueModifiee(string snomrubBDD)
        {
            foreach (BRIDATOAttributRubriqueBdd maRub in tabRubriquesModifies)
            {
                // The comparison ignores case through ToLower, so "Nom" matches a column stored as
                // "NOM".
                if (maRub.sNomRubrique.ToLower() == snomrubBDD.ToLower())
                    return true;
            }
            return false;
        }
        public void razModifications()
        {
            private_tabRubriquesModifies = new BRIDATOAttributRubriqueBdd[0];
            private_tabClesExternesModifies = new BRIDATOAttributCleExterneBdd[0];
        }
        public void razErreurs()
        {
            private_tabErreurs = new string[0];
        }
        /// <summary>
        /// Throws in every case, even when the list is empty; the message then holds only the
        /// header line.
        /// </summary>
        public void delencheBRIDATOException()
        {
            string strErreurs = "Enregistrement invalide pour les raisons suivantes :" + "\n";
            foreach (string sMsg in this.private_tabErreurs)
                strErreurs += sMsg + "\n";
            throw new BRIDATOException(strErreurs);
        }
    }
}
