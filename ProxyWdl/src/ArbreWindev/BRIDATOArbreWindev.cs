/*
 * Keeps a tree as a flat list of branches linked by parent id, and raises events so a display can
 * mirror each change. Each branch stores its full path: the labels from the root, joined by tab
 * characters. The events identify branches by that path, so relabelling or moving a branch
 * recomputes the stored paths of its whole subtree. Branches are found by id or by the reference
 * of their attached data object. Several branches may share one data object, and the internal
 * operations then act on all of them. Recursive helpers walk descendants, and ids come from two
 * counters that razArbre resets.
 */
namespace ProxyWdl.ArbreWindev
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class BRIDATOArbreWindev
    {
        public delegate void AfficheArbre();

        public delegate void ArbreAjouteBranche(BRIDATOBrancheArbre branche);

        public delegate void ArbreSupprimeBranche(string psChemin);

        public delegate void ArbreModifieBranche(string psChemin, string sNewLibelle);

        public delegate void ArbreSelectBranche(string psChemin);

        /// <summary>
        /// Leaf id counter. 0 means no leaf has been created yet; the first leaf lifts it to
        /// 1000000 and then increments it, so leaf ids start at "1000001".
        /// </summary>
        private int icptfeuille;
        /// <summary>
        /// Non-leaf id counter; the first non-leaf branch gets id "1".
        /// </summary>
        private int icptbranches;
        private List<BRIDATOBrancheArbre> _branches;

        /// <summary>
        /// ToArray builds a new array, so callers can't add or remove branches through it, though
        /// the branch objects themselves are shared.
        /// </summary>
        public BRIDATOBrancheArbre[] branches
        {
            get
            {
                return _branches.ToArray();
            }
        }

        public int iNbBranche
        {
            get
            {
                return _branches.Count();
            }
        }

        /// <summary>
        /// One node. idParent stays null for a root. sCheminBranche holds the tab-joined labels
        /// from root to node, e.g. "Clients\tDupont" for label "Dupont" under root "Clients".
        /// </summary>
        public class BRIDATOBrancheArbre
        {
            public string id;

            public string idParent;

            public string sLibelle;

            public string sCheminBranche;

            public int iType;

            public object data;
        }

        /// <summary>
        /// Takes a 1-based position in insertion order: getBranche(1) returns the first branch
        /// added, while 0 or a value above iNbBranche throws ArgumentOutOfRangeException.
        /// </summary>
        public BRIDATOBrancheArbre getBranche(int i)
        {
            return _branches[i - 1];
        }

        /// <summary>
        /// Raised only through DeclencheAfficheArbreTotal; no other method here triggers it.
        /// </summary>
        public event AfficheArbre afficheArbreTotal;

        public event ArbreAjouteBranche eveArbreAjouteBranche;

        public event ArbreModifieBranche eveArbreModifieBranche;

        public event ArbreSupprimeBranche eveArbreSupprimeBranche;

        public event ArbreSelectBranche eveArbreSelectBranche;

        public BRIDATOArbreWindev()
        {
            _branches = new List<BRIDATOBrancheArbre>();
        }

        /// <summary>
        /// Creates a branch, appends it, raises eveArbreAjouteBranche and returns the new id. A
        /// null or empty idParent makes a root whose path is the label alone. A non-empty idParent
        /// must match an existing branch; otherwise First throws InvalidOperationException after
        /// the id counter has already advanced.
        /// </summary>
        internal string ajouteBranche(string idParent, string sLibelleBranche, object pData, int iType, bool bFeuille = false)
        {
            BRIDATOBrancheArbre branche = new BRIDATOBrancheArbre();
            if (bFeuille)
            {
                if (icptfeuille == 0)
                {
                    icptfeuille = 1000000;
                }
                icptfeuille++;
                branche.id = icptfeuille.ToString();
            }
            else
            {
                icptbranches++;
                branche.id = icptbranches.ToString();
            }
            BRIDATOBrancheArbre parent = null;
            if (!string.IsNullOrEmpty(idParent))
            {
                parent = _branches.Where((BRIDATOBrancheArbre T) => T.id == idParent).First();
                branche.idParent = parent.id;
                // Example: parent path "A\tB" and label "C" give "A\tB\tC".
                branche.sCheminBranche = parent.sCheminBranche + "\t" + sLibelleBranche;
            }
            else
            {
                branche.sCheminBranche = sLibelleBranche;
            }
            branche.data = pData;
            branche.iType = iType;
            branche.sLibelle = sLibelleBranche;
            _branches.Add(branche);
            // Raised after the branch is in the list, so handlers can already look it up.
            this.eveArbreAjouteBranche?.Invoke(branche);
            return branche.id;
        }

        public void DeclencheAfficheArbreTotal()
        {
            if (this.afficheArbreTotal != null)
            {
                this.afficheArbreTotal();
            }
        }

        /// <summary>
        /// Relabels every branch holding pData, matched by reference. The event carries the path
        /// from before the change, because the display still knows the branch by that path. Only
        /// afterwards is the stored path rebuilt and pushed down to all descendants, which raise no
        /// events of their own.
        /// </summary>
        internal void ModifieLibelleBranche(object pData, string sNewLibelleBranche)
        {
            BRIDATOBrancheArbre[] brancheTrouvees = trouveBranches(pData);
            foreach (BRIDATOBrancheArbre branche in brancheTrouvees)
            {
                BRIDATOBrancheArbre parent = trouveBranche(branche.idParent);
                branche.sLibelle = sNewLibelleBranche;
                this.eveArbreModifieBranche?.Invoke(branche.sCheminBranche, sNewLibelleBranche);
                if (parent != null)
                {
                    branche.sCheminBranche = parent.sCheminBranche + "\t" + sNewLibelleBranche;
                }
                else
                {
                    branche.sCheminBranche = sNewLibelleBranche;
                }
                modifieCheminParentFils(branche.id, branche.sCheminBranche);
            }
        }

        /// <summary>
        /// Re-parents every branch holding pData under the branch holding pDataParent. The display
        /// is first told to drop the old path, then to add the branch at its new path;
        /// ajouteFilsAffichage then re-adds the descendants, whose paths changed too. With several
        /// parent matches the steps repeat and the branch ends under the last one; with none,
        /// nothing changes.
        /// </summary>
        internal void ModifieParentBranche(object pData, object pDataParent)
        {
            BRIDATOBrancheArbre[] brancheTrouvees = trouveBranches(pData);
            BRIDATOBrancheArbre[] parentsTrouves = trouveBranches(pDataParent);
            foreach (BRIDATOBrancheArbre branche in brancheTrouvees)
            {
                foreach (BRIDATOBrancheArbre parent in parentsTrouves)
                {
                    this.eveArbreSupprimeBranche?.Invoke(branche.sCheminBranche);
                    branche.idParent = parent.id;
                    if (parent != null)
                    {
                        branche.sCheminBranche = parent.sCheminBranche + "\t" + branche.sLibelle;
                    }
                    else
                    {
                        branche.sCheminBranche = branche.sLibelle;
                    }
                    this.eveArbreAjouteBranche?.Invoke(branche);
                    modifieCheminParentFils(branche.id, branche.sCheminBranche);
                    ajouteFilsAffichage(branche.id);
                }
            }
        }

        internal void Selectbranche(BRIDATOBrancheArbre branche)
        {
            if (branche != null)
            {
                this.eveArbreSelectBranche?.Invoke(branche.sCheminBranche);
            }
        }

        /// <summary>
        /// The data is swapped first because ModifieLibelleBranche finds branches by pDataafter;
        /// any branch that already held pDataafter is relabelled as well.
        /// </summary>
        internal void ChangeobjetBranche(object pDatabefore, object pDataafter, string snewlibelle)
        {
            BRIDATOBrancheArbre[] brancheTrouvees = trouveBranches(pDatabefore);
            foreach (BRIDATOBrancheArbre branche in brancheTrouvees)
            {
                branche.data = pDataafter;
            }
            ModifieLibelleBranche(pDataafter, snewlibelle);
        }

        /// <summary>
        /// Removes each branch holding pData. Only the branch itself raises
        /// eveArbreSupprimeBranche; supprimeFils drops its descendants from the list without
        /// events.
        /// </summary>
        internal void SupprimeBranche(object pData)
        {
            BRIDATOBrancheArbre[] brancheTrouvees = trouveBranches(pData);
            foreach (BRIDATOBrancheArbre branche in brancheTrouvees)
            {
                _branches.Remove(branche);
                this.eveArbreSupprimeBranche?.Invoke(branche.sCheminBranche);
                supprimeFils(branche.id);
            }
        }

        internal void SupprimeBranche(BRIDATOBrancheArbre branche)
        {
            _branches.Remove(branche);
            this.eveArbreSupprimeBranche?.Invoke(branche.sCheminBranche);
            supprimeFils(branche.id);
        }

        /// <summary>
        /// Returns the data of the parent of branch id, or null when that branch is a root.
        /// </summary>
        internal object GetObjetParent(string id)
        {
            BRIDATOBrancheArbre branche = trouveBranche(id);
            if (string.IsNullOrEmpty(branche.idParent))
            {
                return null;
            }
            BRIDATOBrancheArbre parent = trouveBranche(branche.idParent);
            return parent.data;
        }

        /// <summary>
        /// Re-orders how branches of type iType are shown within each parent group, leaving the
        /// internal list untouched. Roots of that type form one group, since their idParent is
        /// null. Example: labels c, a, b under one parent, with a key returning sLibelle, give
        /// delete events for c, a, b, then add events for a with its subtree, then b, then c.
        /// </summary>
        internal void triBrancheDeType(int iType, Func<BRIDATOBrancheArbre, string> maFonctionDeTri)
        {
            string[] idsParents = (from T in _branches
                                   where T.iType == iType
                                   select T.idParent).Cast<string>().Distinct().ToArray();
            foreach (string idBrancheParent in idsParents)
            {
                BRIDATOBrancheArbre[] branchesDuParent = (from T in _branches
                                                      where T.iType == iType && T.idParent == idBrancheParent
                                                      select T).ToArray();
                foreach (BRIDATOBrancheArbre branche in branchesDuParent)
                {
                    this.eveArbreSupprimeBranche?.Invoke(branche.sCheminBranche);
                }
                // OrderBy is stable, so branches with equal keys keep their list order.
                BRIDATOBrancheArbre[] branchesTriees = branchesDuParent.OrderBy(maFonctionDeTri).ToArray();
                foreach (BRIDATOBrancheArbre branche in branchesTriees)
                {
                    this.eveArbreAjouteBranche?.Invoke(branche);
                    ajouteFilsAffichage(branche.id);
                }
            }
        }

        internal bool possedeFils(BRIDATOBrancheArbre Parent)
        {
            BRIDATOBrancheArbre[] fils = (from T in _branches
                                      where T.idParent == Parent.id
                                      select T).ToArray();
            return fils.Count() > 0;
        }

        /// <summary>
        /// Removes all descendants depth-first without raising events; ToArray takes a snapshot, so
        /// the list can change inside the loop.
        /// </summary>
        private void supprimeFils(string idParent)
        {
            BRIDATOBrancheArbre[] fils = (from T in _branches
                                      where T.idParent == idParent
                                      select T).ToArray();
            foreach (BRIDATOBrancheArbre branche in fils)
            {
                _branches.Remove(branche);
                supprimeFils(branche.id);
            }
        }

        /// <summary>
        /// Rewrites each descendant's stored path as its parent's new path plus its own label,
        /// recursing so the whole subtree follows.
        /// </summary>
        private void modifieCheminParentFils(string id, string cheminParent)
        {
            BRIDATOBrancheArbre[] fils = (from T in _branches
                                      where T.idParent == id
                                      select T).ToArray();
            foreach (BRIDATOBrancheArbre branche in fils)
            {
                branche.sCheminBranche = cheminParent + "\t" + branche.sLibelle;
                modifieCheminParentFils(branche.id, branche.sCheminBranche);
            }
        }

        /// <summary>
        /// Raises add events for all descendants in pre-order, so each parent is announced before
        /// its children and the display can insert them under an existing node.
        /// </summary>
        private void ajouteFilsAffichage(string idParent)
        {
            BRIDATOBrancheArbre[] fils = (from T in _branches
                                      where T.idParent == idParent
                                      select T).ToArray();
            foreach (BRIDATOBrancheArbre branche in fils)
            {
                this.eveArbreAjouteBranche?.Invoke(branche);
                ajouteFilsAffichage(branche.id);
            }
        }

        /// <summary>
        /// Returns the first branch under idBrancheParent holding pData by reference, or null when
        /// none matches, because the exception First throws on an empty sequence is swallowed.
        /// </summary>
        public BRIDATOBrancheArbre trouvePremiereBranche(string idBrancheParent, object pData)
        {
            BRIDATOBrancheArbre result = null;
            try
            {
                result = _branches.Where((BRIDATOBrancheArbre T) => T.idParent == idBrancheParent && T.data == pData).First();
            }
            catch (Exception)
            {
            }
            return result;
        }

        public BRIDATOBrancheArbre trouvePremiereBranche(object pData)
        {
            BRIDATOBrancheArbre result = null;
            try
            {
                result = _branches.Where((BRIDATOBrancheArbre T) => T.data == pData).First();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Matches by reference; the array is empty, not null, when no branch matches.
        /// </summary>
        public BRIDATOBrancheArbre[] trouveBranches(object pData)
        {
            BRIDATOBrancheArbre[] result = null;
            try
            {
                result = (from T in _branches
                          where T.data == pData
                          select T).ToArray();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Null when no branch has this id.
        /// </summary>
        public BRIDATOBrancheArbre trouveBranche(string id)
        {
            BRIDATOBrancheArbre result = null;
            try
            {
                result = _branches.Where((BRIDATOBrancheArbre T) => T.id == id).First();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Direct children only; passing null returns the roots.
        /// </summary>
        public BRIDATOBrancheArbre[] trouveBranchesFils(string idparent)
        {
            BRIDATOBrancheArbre[] result = null;
            try
            {
                result = (from T in _branches
                          where T.idParent == idparent
                          select T).ToArray();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Starts a new empty tree and resets both counters, so ids restart at "1" and "1000001".
        /// No event is raised.
        /// </summary>
        public void razArbre()
        {
            _branches = new List<BRIDATOBrancheArbre>();
            icptfeuille = 0;
            icptbranches = 0;
        }
    }
}
