/*
 * Wraps one MetierPaieAccesDonnees instance, the metier field, and hands every load, save, delete,
 * lookup and connection request straight to it. List queries do not give an array back to the
 * caller. A Recup method with no return value stores the inner result in a private array owned by
 * that query alone. A Compter method reports that array's length, or 0 while it is null. A
 * ParIndex method reads one element, or gives null (0 for the long list) while nothing is loaded.
 * Callers therefore connect, load, count, then read positions below the count, and no method here
 * validates ids, strings or indexes before forwarding them.
 */
using System;
using System.Linq;


namespace SoltaZa.Metier
{
    /// <summary>
    /// Facade that forwards every load, save and delete to the inner MetierPaieAccesDonnees
    /// instance. List queries do not return arrays. Each "Recup...s" call stores its result in a
    /// private field, "Compter..." reports its size, and "Recup...ParIndex" reads one element, so
    /// callers walk a result by count and position. Each query has its own field, so loading one
    /// list never disturbs another. Reloading the same list replaces the previous result.
    /// </summary>
    public class MetierPaieAccesDonneesCT
    {

        /// <summary>
        /// Session state kept by the inner service, where the DSN generator reads it (S10.G00.01,
        /// S10.G00.02 and the start of the file name).
        /// </summary>
        public SoltaZa.Entites.Perso.Cabinet CabinetEnCours { get => metier.CabinetEnCours; set => metier.CabinetEnCours = value; }
        /// <summary>
        /// Reads and writes go straight to the inner instance, and this class keeps no backing
        /// field. A value set here is what the inner service sees on its next call. Each facade
        /// builds its own inner instance, so two facades do not share this value.
        /// </summary>
        public SoltaZa.Entites.Perso.Collaborateur CollaborateurEnCours { get => metier.CollaborateurEnCours; set => metier.CollaborateurEnCours = value; }
        /// <summary>
        /// A null or empty code is forwarded exactly as given. Nothing in this class checks it
        /// before it reaches the inner service.
        /// </summary>
        public string CodeDossierEnCours { get => metier.CodeDossierEnCours; set => metier.CodeDossierEnCours = value; }

        #region Méthodes Caisse
        /// <summary>
        /// Returns the entity produced by the inner save, untouched by this layer. Saving does not
        /// refresh fCaisses, so a list loaded earlier through RecupCaisses keeps its old contents
        /// until it is loaded again.
        /// </summary>
        public SoltaZa.Entites.Dossier.Caisse SauverCaisse(SoltaZa.Entites.Dossier.Caisse c)
        {
            return metier.SauverCaisse(c);
        }

        /// <summary>
        /// The boolean comes straight from the inner service. A deleted row stays in fCaisses if
        /// that list was loaded before the delete, so reload it before counting again.
        /// </summary>
        public bool SupprimerCaisse(Int64 id)
        {
            return metier.SupprimerCaisse(id);
        }
        /// <summary>
        /// Fetches a single row by id and returns it directly. It neither reads nor writes the
        /// fCaisses cache declared further down.
        /// </summary>
        public SoltaZa.Entites.Dossier.Caisse RecupCaisse(Int64 id)
        {
            return metier.RecupCaisse(id);
        }


        #endregion



        #region Méthodes ContratCaisses
        /// <summary>
        /// Stays null until RecupContratCaisses runs. The Compter and ParIndex pair below treat
        /// null as "no list loaded" and give 0 and null.
        /// </summary>
        private SoltaZa.Entites.Dossier.ContratCaisse[] fContratCaisses;
        /// <summary>
        /// Takes no filter, so the whole list from the inner service is stored. If the inner call
        /// throws, the assignment never runs and the previous array stays in place.
        /// </summary>
        public void RecupContratCaisses()
        {
            // Overwrites any previous result. An index taken from an earlier count may point at a
            // different element, or past the end, after a reload.
            fContratCaisses = metier.RecupContratCaisses();
        } // fin méthode RecupContratCaisses

        /// <summary>
        /// Returns 0 both before any load and when the load gave an empty array, so callers cannot
        /// tell these two cases apart. Count() here is the LINQ extension on the array and equals
        /// its Length.
        /// </summary>
        public int CompterContratCaisses()
        {
            // This guard is what lets counting before any load return 0. Calling the LINQ Count()
            // extension on a null array would throw ArgumentNullException instead.
            if (fContratCaisses == null)
                return 0;
            return fContratCaisses.Count();
        } //fin méthode CompterContratCaisses

        /// <summary>
        /// Only a missing list is guarded. An index below 0 or at or above CompterContratCaisses()
        /// throws IndexOutOfRangeException. For example, with 3 loaded items the valid indexes are
        /// 0, 1 and 2, and index 3 throws.
        /// </summary>
        public SoltaZa.Entites.Dossier.ContratCaisse RecupContratCaissesParIndex(int index)
        {
            // Null here means no load has happened yet. A loaded but empty array skips this
            // branch, and then every index throws, because a zero-length array has no valid
            // position.
            if (fContratCaisses == null)
                return null;
            // Returns the reference stored in the cache, not a copy. Edits made to the returned
            // entity are visible to later reads at the same index until the list is reloaded.
            return fContratCaisses[index];
        } // fin méthode RecupContratCaissesParIndex

        /// <summary>
        /// Neither fContratCaisses nor any other cache in this class is updated. Callers that walk
        /// the list after saving must call RecupContratCaisses again to see the change.
        /// </summary>
        public SoltaZa.Entites.Dossier.ContratCaisse SauverContratCaisse(SoltaZa.Entites.Dossier.ContratCaisse cc)
        {
            return metier.SauverContratCaisse(cc);
        }// fin méthode SauverContratCaisse

        /// <summary>
        /// Forwards the id and returns the inner boolean. Nothing here checks the id, so 0 or a
        /// negative value reaches the inner service as it is.
        /// </summary>
        public bool SupprimerContratCaisse(Int64 id)
        {
            return metier.SupprimerContratCaisse(id);

        }//fin méthode SupprimerContratCaisse
        #endregion // fin régiion ContratCaisse

        #region Méthodes DeclarationContratCaisses
        /// <summary>
        /// Unfiltered declaration list, distinct from fDeclarationContratCaissesParDsnId. Loading
        /// the filtered list never changes what CompterDeclarationContratCaisses reports.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationContratCaisse[] fDeclarationContratCaisses;
        /// <summary>
        /// Stores the inner result as it is, and that result may itself be null. In that case the
        /// count stays 0 and index reads give null, exactly as before any load.
        /// </summary>
        public void RecupDeclarationContratCaisses()
        {
            fDeclarationContratCaisses = metier.RecupDeclarationContratCaisses();
        } // fin méthode RecupDeclarationContratCaisses

        /// <summary>
        /// To walk the list, read RecupDeclarationContratCaissesParIndex(i) for i from 0 to this
        /// count minus 1. With a count of 0 the loop body never runs.
        /// </summary>
        public int CompterDeclarationContratCaisses()
        {
            if (fDeclarationContratCaisses == null)
                return 0;
            return fDeclarationContratCaisses.Count();
        } //fin méthode CompterDeclarationContratCaisses

        /// <summary>
        /// Bound by the last call to RecupDeclarationContratCaisses, not by any DSN filter. For the
        /// rows of one DSN, use the ParDsnId accessor instead.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationContratCaisse RecupDeclarationContratCaissesParIndex(int index)
        {
            if (fDeclarationContratCaisses == null)
                return null;
            return fDeclarationContratCaisses[index];
        } // fin méthode RecupDeclarationContratCaissesParIndex

        #endregion

        #region Méthodes DeclarationContratCaissesParDsnId
        /// <summary>
        /// Kept apart from fDeclarationContratCaisses so the full list and the list filtered on one
        /// DSN can be loaded and walked side by side.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationContratCaisse[] fDeclarationContratCaissesParDsnId;


        /// <summary>
        /// Only the most recent dsnId is kept. A second call with another id replaces the first
        /// filtered list.
        /// </summary>
        public void RecupDeclarationContratCaissesParDsnId(long dsnId)
        {
            // For example, loading DSN 12 and then DSN 15 leaves only the rows of DSN 15 here. An
            // index taken while walking DSN 12 now reads the list of DSN 15.
            fDeclarationContratCaissesParDsnId = metier.RecupDeclarationContratCaissesParDsnId(dsnId);
        } // fin méthode RecupDeclarationContratCaissesParDsnId

        /// <summary>
        /// Reports the length of whatever the last ParDsnId load returned. It does not record which
        /// dsnId that was, so callers have to track the id themselves.
        /// </summary>
        public int CompterDeclarationContratCaissesParDsnId()
        {
            if (fDeclarationContratCaissesParDsnId == null)
                return 0;
            return fDeclarationContratCaissesParDsnId.Count();
        } //fin méthode CompterDeclarationContratCaissesParDsnId

        /// <summary>
        /// Shares no state with RecupDeclarationContratCaissesParIndex. Both lists can be walked in
        /// nested loops without one changing the other's positions.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationContratCaisse RecupDeclarationContratCaissesParDsnIdParIndex(int index)
        {
            if (fDeclarationContratCaissesParDsnId == null)
                return null;
            return fDeclarationContratCaissesParDsnId[index];
        } // fin méthode RecupDeclarationContratCaissesParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saved outside the list regions, so neither declaration cache sees the new or changed row
        /// until the matching Recup method runs again.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationContratCaisse SauverDeclarationContratCaisse(SoltaZa.Entites.Dossier.DeclarationContratCaisse d)
        {
            return metier.SauverDeclarationContratCaisse(d);
        } // fin méthode SauverDeclarationContratCaisse

        /// <summary>
        /// The boolean is the inner service's answer. A deleted declaration can still be read by
        /// index from either cached list until that list is reloaded.
        /// </summary>
        public bool SupprimerDeclarationContratCaisse(Int64 id)
        {
            return metier.SupprimerDeclarationContratCaisse(id);
        } // fin méthode SupprimerDeclarationContratCaisse

        #region Méthodes DeclarationCaisses
        /// <summary>
        /// Stays null until RecupDeclarationCaisses runs. No method here resets it, so from then on
        /// it changes only when that loader runs again.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationCaisse[] fDeclarationCaisses;

        /// <summary>
        /// Takes no parameters. Two calls in a row fetch the full list twice and keep the second
        /// result.
        /// </summary>
        public void RecupDeclarationCaisses()
        {
            fDeclarationCaisses = metier.RecupDeclarationCaisses();
        } // fin méthode RecupDeclarationCaisses

        /// <summary>
        /// Count() is Enumerable.Count, which reads an array's own collection count rather than
        /// enumerating every item. The call therefore costs the same whatever the list size.
        /// </summary>
        public int CompterDeclarationCaisses()
        {
            if (fDeclarationCaisses == null)
                return 0;
            return fDeclarationCaisses.Count();
        } //fin méthode CompterDeclarationCaisses

        /// <summary>
        /// An index equal to the count is already out of range. With 4 items, index 3 returns the
        /// last one and index 4 throws IndexOutOfRangeException.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationCaisse RecupDeclarationCaissesParIndex(int index)
        {
            if (fDeclarationCaisses == null)
                return null;
            return fDeclarationCaisses[index];
        } // fin méthode RecupDeclarationCaissesParIndex
        #endregion


        #region Méthodes DeclarationCaissesParDsnId
        /// <summary>
        /// Independent from fDeclarationCaisses. Loading either list leaves the other's count and
        /// contents untouched.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationCaisse[] fDeclarationCaissesParDsnId;

        /// <summary>
        /// DsnId is forwarded unchanged, and nothing checks that such a DSN exists. An unknown id
        /// stores whatever the inner service returns for it, which the count then reports as 0 if
        /// it is empty or null.
        /// </summary>
        public void RecupDeclarationCaissesParDsnId(long DsnId)
        {
            fDeclarationCaissesParDsnId = metier.RecupDeclarationCaissesParDsnId(DsnId);
        } // fin méthode RecupDeclarationCaissesParDsnId

        /// <summary>
        /// Zero covers two cases: no ParDsnId load has run yet, or the loaded DSN has no fund
        /// declarations. Callers who need to tell these apart must track whether the load was made.
        /// </summary>
        public int CompterDeclarationCaissesParDsnId()
        {
            if (fDeclarationCaissesParDsnId == null)
                return 0;
            return fDeclarationCaissesParDsnId.Count();
        } //fin méthode CompterDeclarationCaissesParDsnId

        /// <summary>
        /// Returns null when no filtered load has happened. It can also return null after a load,
        /// if the stored array itself contains null entries.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationCaisse RecupDeclarationCaissesParDsnIdParIndex(int index)
        {
            if (fDeclarationCaissesParDsnId == null)
                return null;
            return fDeclarationCaissesParDsnId[index];
        } // fin méthode RecupDeclarationCaissesParDsnIdParIndex
        #endregion


        /// <summary>
        /// Returns the inner result. The unfiltered and per-DSN declaration caches keep their old
        /// rows until they are reloaded.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationCaisse SauverDeclarationCaisse(SoltaZa.Entites.Dossier.DeclarationCaisse d)
        {
            return metier.SauverDeclarationCaisse(d);
        } // fin méthode SauverDeclarationCaisse

        /// <summary>
        /// Only the id goes to the inner service. The cached arrays still hold the deleted row at
        /// its old position until a reload.
        /// </summary>
        public bool SupprimerDeclarationCaisse(Int64 id)
        {
            return metier.SupprimerDeclarationCaisse(id);
        } // fin méthode SupprimerDeclarationCaisse

        #region Méthodes Titres
        /// <summary>
        /// Full list of titles. RecupTitres is the only method that writes this field.
        /// </summary>
        private SoltaZa.Entites.Dossier.Titre[] fTitres;

        /// <summary>
        /// A failing inner call leaves fTitres as it was. A count taken afterwards still describes
        /// the previous load.
        /// </summary>
        public void RecupTitres()
        {
            fTitres = metier.RecupTitres();
        } // fin méthode RecupTitres

        /// <summary>
        /// If other code may call RecupTitres in the middle of a walk, take the count once before
        /// looping. A reload changes both this value and what each position holds.
        /// </summary>
        public int CompterTitres()
        {
            if (fTitres == null)
                return 0;
            return fTitres.Count();
        } //fin méthode CompterTitres

        /// <summary>
        /// Positions follow the array exactly as the inner service ordered it. This class neither
        /// sorts nor filters.
        /// </summary>
        public SoltaZa.Entites.Dossier.Titre RecupTitresParIndex(int index)
        {
            if (fTitres == null)
                return null;
            return fTitres[index];
        } // fin méthode RecupTitresParIndex
        #endregion


        /// <summary>
        /// Returns whatever the inner save returns. fTitres and fTitresParDsnId stay as they were
        /// last loaded.
        /// </summary>
        public SoltaZa.Entites.Dossier.Titre SauverTitre(SoltaZa.Entites.Dossier.Titre t)
        {
            return metier.SauverTitre(t);
        } // fin méthode SauverTitre

        /// <summary>
        /// Forwards the id and returns the boolean, nothing more. To see the removal in the title
        /// lists, call RecupTitres or RecupTitresParDsnId again.
        /// </summary>
        public bool SupprimerTitre(Int64 id)
        {
            return metier.SupprimerTitre(id);
        } // fin méthode SupprimerTitre

        #region Méthodes TitresParDsnId
        /// <summary>
        /// Held apart from fTitres, so a per-DSN walk and a full-list walk can run side by side.
        /// </summary>
        private SoltaZa.Entites.Dossier.Titre[] fTitresParDsnId;


        /// <summary>
        /// Takes Int64 where most DSN loaders take long. Both names denote the same type, so
        /// callers pass the same value either way.
        /// </summary>
        public void RecupTitresParDsnId(Int64 dsnId)
        {
            fTitresParDsnId = metier.RecupTitresParDsnId(dsnId);
        } // fin méthode RecupTitresParDsnId

        /// <summary>
        /// For example, after RecupTitresParDsnId(7) returns three titles, this gives 3. A later
        /// load that returns an empty or null array gives 0.
        /// </summary>
        public int CompterTitresParDsnId()
        {
            if (fTitresParDsnId == null)
                return 0;
            return fTitresParDsnId.Count();
        } //fin méthode CompterTitresParDsnId

        /// <summary>
        /// Reads only the per-DSN cache. The null branch is taken before any RecupTitresParDsnId
        /// call, or when the inner service returned null.
        /// </summary>
        public SoltaZa.Entites.Dossier.Titre RecupTitresParDsnIdParIndex(int index)
        {
            if (fTitresParDsnId == null)
                return null;
            return fTitresParDsnId[index];
        } // fin méthode RecupTitresParDsnIdParIndex
        #endregion


        #region Méthodes RegularisationPass
        /// <summary>
        /// Unfiltered list, written only by RecupRegularisationPass.
        /// </summary>
        private SoltaZa.Entites.Dossier.RegularisationPas[] fRegularisationPass;

        /// <summary>
        /// Goes back to the inner service on every call instead of reusing the stored array. Rows
        /// saved in between are picked up by calling this again.
        /// </summary>
        public void RecupRegularisationPass()
        {
            fRegularisationPass = metier.RecupRegularisationPass();
        } // fin méthode RecupRegularisationPass

        /// <summary>
        /// With a count of 2, indexes 0 and 1 are valid. Any other index passed to the ParIndex
        /// accessor throws.
        /// </summary>
        public int CompterRegularisationPass()
        {
            if (fRegularisationPass == null)
                return 0;
            return fRegularisationPass.Count();
        } //fin méthode CompterRegularisationPass

        /// <summary>
        /// Out-of-range positions are not caught here. The IndexOutOfRangeException reaches the
        /// caller.
        /// </summary>
        public SoltaZa.Entites.Dossier.RegularisationPas RecupRegularisationPassParIndex(int index)
        {
            if (fRegularisationPass == null)
                return null;
            return fRegularisationPass[index];
        } // fin méthode RecupRegularisationPassParIndex
        #endregion


        /// <summary>
        /// The save adds the row to neither fRegularisationPass nor the per-DSN cache.
        /// </summary>
        public SoltaZa.Entites.Dossier.RegularisationPas SauverRegularisationPas(SoltaZa.Entites.Dossier.RegularisationPas entite)
        {
            return metier.SauverRegularisationPas(entite);
        } // fin méthode SauverRegularisationPas

        /// <summary>
        /// Returns the inner boolean unchanged. The cached lists keep the deleted row.
        /// </summary>
        public bool SupprimerRegularisationPas(Int64 id)
        {
            return metier.SupprimerRegularisationPas(id);
        } // fin méthode SupprimerRegularisationPas

        #region Méthodes RegularisationPassParDsnId
        /// <summary>
        /// Per-DSN list, separate from the unfiltered fRegularisationPass.
        /// </summary>
        private SoltaZa.Entites.Dossier.RegularisationPas[] fRegularisationPassParDsnId;


        /// <summary>
        /// Only the latest dsnId's list is kept. Load again with an earlier id to get back to its
        /// rows.
        /// </summary>
        public void RecupRegularisationPassParDsnId(Int64 dsnId)
        {
            fRegularisationPassParDsnId = metier.RecupRegularisationPassParDsnId(dsnId);
        } // fin méthode RecupRegularisationPassParDsnId

        public int CompterRegularisationPassParDsnId()
        {
            if (fRegularisationPassParDsnId == null)
                return 0;
            return fRegularisationPassParDsnId.Count();
        } //fin méthode CompterRegularisationPassParDsnId

        /// <summary>
        /// Returns the stored reference, so edits made through it show in later reads at the same
        /// index even before any save.
        /// </summary>
        public SoltaZa.Entites.Dossier.RegularisationPas RecupRegularisationPassParDsnIdParIndex(int index)
        {
            if (fRegularisationPassParDsnId == null)
                return null;
            return fRegularisationPassParDsnId[index];
        } // fin méthode RecupRegularisationPassParDsnIdParIndex
        #endregion


        #region Méthodes BeneficiaireHonoraires
        /// <summary>
        /// Two independent caches for the same entity: one filtered on an identifier and one search
        /// list. Loading one leaves the other untouched.
        /// </summary>
        private SoltaZa.Entites.Dossier.BeneficiaireHonoraire[] fBeneficiaireHonorairesParDsnId;

        /// <summary>
        /// Filled only by RecupListeRechercheBeneficiaireHonoraire, which takes no argument. Any
        /// search criteria are therefore left to the inner service.
        /// </summary>
        private SoltaZa.Entites.Dossier.BeneficiaireHonoraire[] fListeRechercheBeneficiaireHonoraire;

        /// <summary>
        /// The parameter is named lieId but is passed through unchanged as the DSN filter of the
        /// inner call.
        /// </summary>
        public void RecupBeneficiaireHonorairesParDsnId(long lieId)
        {
            // If the inner call returns null, the count becomes 0 and index reads return null, the
            // same as before any load.
            fBeneficiaireHonorairesParDsnId = metier.RecupBeneficiaireHonorairesParDsnId(lieId);
        } // fin méthode RecupBeneficiaireHonorairesParDsnId

        /// <summary>
        /// Counts the list from the last RecupBeneficiaireHonorairesParDsnId call only. The search
        /// list is not included.
        /// </summary>
        public int CompterBeneficiaireHonorairesParDsnId()
        {
            if (fBeneficiaireHonorairesParDsnId == null)
                return 0;
            return fBeneficiaireHonorairesParDsnId.Count();
        } //fin méthode CompterBeneficiaireHonorairesParDsnId

        /// <summary>
        /// An index that was valid before a reload with another id may now throw, or point at a
        /// different beneficiary.
        /// </summary>
        public SoltaZa.Entites.Dossier.BeneficiaireHonoraire RecupBeneficiaireHonorairesParDsnIdParIndex(int index)
        {
            if (fBeneficiaireHonorairesParDsnId == null)
                return null;
            return fBeneficiaireHonorairesParDsnId[index];
        } // fin méthode RecupBeneficiaireHonorairesParDsnIdParIndex



        /// <summary>
        /// A save refreshes neither the per-DSN cache nor the search cache.
        /// </summary>
        public SoltaZa.Entites.Dossier.BeneficiaireHonoraire SauverBeneficiaireHonoraire(SoltaZa.Entites.Dossier.BeneficiaireHonoraire entite)
        {
            return metier.SauverBeneficiaireHonoraire(entite);
        } // fin méthode SauverBeneficiaireHonoraire

        /// <summary>
        /// Forwards the id. Both cached beneficiary lists still contain the row until their loaders
        /// run again.
        /// </summary>
        public bool SupprimerBeneficiaireHonoraire(Int64 id)
        {
            return metier.SupprimerBeneficiaireHonoraire(id);
        } // fin méthode SupprimerBeneficiaireHonoraire


        /// <summary>
        /// Fetches the search list with no criteria supplied from this class. The result replaces
        /// the previous search list.
        /// </summary>
        public void RecupListeRechercheBeneficiaireHonoraire()
        {
            fListeRechercheBeneficiaireHonoraire = metier.RecupListeRechercheBeneficiaireHonoraire();
        } // fin méthode RecupListeRechercheBeneficiaireHonoraire

        /// <summary>
        /// Gives 0 before the first search load, and the length of the stored array after it.
        /// </summary>
        public int CompterListeRechercheBeneficiaireHonoraire()
        {
            if (fListeRechercheBeneficiaireHonoraire == null)
                return 0;
            return fListeRechercheBeneficiaireHonoraire.Count();
        } //fin méthode CompterListeRechercheBeneficiaireHonoraire

        /// <summary>
        /// Search results are walked like the other lists: take the count, then read indexes 0 to
        /// count minus 1.
        /// </summary>
        public SoltaZa.Entites.Dossier.BeneficiaireHonoraire RecupListeRechercheBeneficiaireHonoraireParIndex(int index)
        {
            if (fListeRechercheBeneficiaireHonoraire == null)
                return null;
            return fListeRechercheBeneficiaireHonoraire[index];
        } // fin méthode RecupListeRechercheBeneficiaireHonoraireParIndex
        #endregion


        #region Méthodes Honoraires
        /// <summary>
        /// The only fee cache in this class. There is no unfiltered fee list to load beside it.
        /// </summary>
        private SoltaZa.Entites.Dossier.Honoraire[] fHonorairesParDsnId;

        /// <summary>
        /// As above, lieId is forwarded as the DSN identifier.
        /// </summary>
        public void RecupHonorairesParDsnId(long lieId)
        {
            // Replaces the stored fees with those returned for the given id.
            fHonorairesParDsnId = metier.RecupHonorairesParDsnId(lieId);
        } // fin méthode RecupHonorairesParDsnId

        public int CompterHonorairesParDsnId()
        {
            if (fHonorairesParDsnId == null)
                return 0;
            return fHonorairesParDsnId.Count();
        } //fin méthode CompterHonorairesParDsnId

        /// <summary>
        /// Before any load this returns null, even for index 0. After a load that came back empty,
        /// index 0 throws.
        /// </summary>
        public SoltaZa.Entites.Dossier.Honoraire RecupHonorairesParDsnIdParIndex(int index)
        {
            if (fHonorairesParDsnId == null)
                return null;
            return fHonorairesParDsnId[index];
        } // fin méthode RecupHonorairesParDsnIdParIndex


        #endregion


        /// <summary>
        /// Does not update fHonorairesParDsnId, which keeps the fees as last loaded.
        /// </summary>
        public SoltaZa.Entites.Dossier.Honoraire SauverHonoraire(SoltaZa.Entites.Dossier.Honoraire entite)
        {
            return metier.SauverHonoraire(entite);
        } // fin méthode SauverHonoraire

        /// <summary>
        /// Returns the inner boolean as it is. The cached fee list is left unchanged.
        /// </summary>
        public bool SupprimerHonoraire(Int64 id)
        {
            return metier.SupprimerHonoraire(id);
        } // fin méthode SupprimerHonoraire

        /// <summary>
        /// Holds whatever the array overload of SauverValidationVersementOps returns. It is read
        /// back through CompterSauverValidationVersementOps and
        /// RecupSauverValidationVersementOpsParIndex.
        /// </summary>
        private SoltaZa.Entites.Dossier.ValidationVersementOps[] fSauverValidationVersementOps;

        /// <summary>
        /// The single-entity overload returns its result directly and does not touch
        /// fSauverValidationVersementOps.
        /// </summary>
        public SoltaZa.Entites.Dossier.ValidationVersementOps SauverValidationVersementOps(SoltaZa.Entites.Dossier.ValidationVersementOps entite)
        {
            // The compiler picks this overload for a single entity and the array overload for an
            // array argument. A bare null literal matches both equally and needs a cast to
            // compile.
            return metier.SauverValidationVersementOps(entite);
        } // fin méthode SauverValidationVersementOps
        
        /// <summary>
        /// The array overload returns nothing to the caller. Its result is only reachable through
        /// the count and index methods that follow, and each call replaces the previous result.
        /// </summary>
        public void SauverValidationVersementOps(SoltaZa.Entites.Dossier.ValidationVersementOps[] entite)
        {
            // Whatever the inner save returns, including null or an empty array, overwrites the
            // earlier contents. If the inner call throws, the earlier array stays in place.
            fSauverValidationVersementOps = metier.SauverValidationVersementOps(entite);
        } // fin méthode SauverValidationVersementOps

        /// <summary>
        /// Tells how many entries the last array save returned. It gives 0 before any array save
        /// has run.
        /// </summary>
        public int CompterSauverValidationVersementOps()
        {
            if (fSauverValidationVersementOps == null)
                return 0;
            return fSauverValidationVersementOps.Count();
        } //fin méthode CompterSauverValidationVersementOps

        /// <summary>
        /// Gives null until the array overload has run at least once. It throws on an index outside
        /// 0 to count minus 1.
        /// </summary>
        public SoltaZa.Entites.Dossier.ValidationVersementOps RecupSauverValidationVersementOpsParIndex(int index)
        {
            if (fSauverValidationVersementOps == null)
                return null;
            return fSauverValidationVersementOps[index];
        } // fin méthode RecupSauverValidationVersementOpsParIndex


        #region Méthodes AffilRetraiteATorts
        /// <summary>
        /// Unfiltered list of AffilRetraiteATort rows, written only by RecupAffilRetraiteATorts.
        /// </summary>
        private SoltaZa.Entites.Dossier.AffilRetraiteATort[] fAffilRetraiteATorts;

        /// <summary>
        /// Fetches again through the inner service on every call. Rows saved since the last load
        /// appear only after calling this again.
        /// </summary>
        public void RecupAffilRetraiteATorts()
        {
            fAffilRetraiteATorts = metier.RecupAffilRetraiteATorts();
        } // fin méthode RecupAffilRetraiteATorts

        /// <summary>
        /// Returns the stored array's length. It gives 0 when nothing has been loaded or when the
        /// inner service returned null.
        /// </summary>
        public int CompterAffilRetraiteATorts()
        {
            if (fAffilRetraiteATorts == null)
                return 0;
            return fAffilRetraiteATorts.Count();
        } //fin méthode CompterAffilRetraiteATorts

        /// <summary>
        /// With a count of 6, indexes 0 to 5 are valid and 6 throws. Take positions from
        /// CompterAffilRetraiteATorts, not from a list loaded elsewhere.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffilRetraiteATort RecupAffilRetraiteATortsParIndex(int index)
        {
            if (fAffilRetraiteATorts == null)
                return null;
            return fAffilRetraiteATorts[index];
        } // fin méthode RecupAffilRetraiteATortsParIndex
        #endregion


        #region Méthodes AffilRetraiteATortParDsnId
        /// <summary>
        /// Per-DSN list, kept apart from fAffilRetraiteATorts.
        /// </summary>
        private SoltaZa.Entites.Dossier.AffilRetraiteATort[] fAffilRetraiteATortParDsnId;


        /// <summary>
        /// Holds one DSN at a time. A second call with another id discards the first list.
        /// </summary>
        public void RecupAffilRetraiteATortParDsnId(long dsnId)
        {
            fAffilRetraiteATortParDsnId = metier.RecupAffilRetraiteATortParDsnId(dsnId);
        } // fin méthode RecupAffilRetraiteATortParDsnId

        /// <summary>
        /// Zero can mean the DSN has no rows, or that no per-DSN load has been made yet.
        /// </summary>
        public int CompterAffilRetraiteATortParDsnId()
        {
            if (fAffilRetraiteATortParDsnId == null)
                return 0;
            return fAffilRetraiteATortParDsnId.Count();
        } //fin méthode CompterAffilRetraiteATortParDsnId

        /// <summary>
        /// Reads only the per-DSN cache. It never falls back to the unfiltered list.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffilRetraiteATort RecupAffilRetraiteATortParDsnIdParIndex(int index)
        {
            if (fAffilRetraiteATortParDsnId == null)
                return null;
            return fAffilRetraiteATortParDsnId[index];
        } // fin méthode RecupAffilRetraiteATortParDsnIdParIndex
        #endregion


        /// <summary>
        /// The save result comes back from the inner service. Neither AffilRetraiteATort cache is
        /// refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffilRetraiteATort SauverAffilRetraiteATort(SoltaZa.Entites.Dossier.AffilRetraiteATort d)
        {
            return metier.SauverAffilRetraiteATort(d);
        } // fin méthode SauverAffilRetraiteATort

        /// <summary>
        /// Forwards the inner boolean. Reload the lists to see the removal.
        /// </summary>
        public bool SupprimerAffilRetraiteATort(Int64 id)
        {
            return metier.SupprimerAffilRetraiteATort(id);
        } // fin méthode SupprimerAffilRetraiteATort

        #region Méthodes PerAffilRetraiteATorts
        /// <summary>
        /// Full PerAffilRetraiteATort list. Its only writer is RecupPerAffilRetraiteATorts.
        /// </summary>
        private SoltaZa.Entites.Dossier.PerAffilRetraiteATort[] fPerAffilRetraiteATorts;

        /// <summary>
        /// Sends no filter. The result replaces the previous full list, even when it is shorter.
        /// </summary>
        public void RecupPerAffilRetraiteATorts()
        {
            fPerAffilRetraiteATorts = metier.RecupPerAffilRetraiteATorts();
        } // fin méthode RecupPerAffilRetraiteATorts

        /// <summary>
        /// Gives the length of the last full load, or 0 before any load.
        /// </summary>
        public int CompterPerAffilRetraiteATorts()
        {
            if (fPerAffilRetraiteATorts == null)
                return 0;
            return fPerAffilRetraiteATorts.Count();
        } //fin méthode CompterPerAffilRetraiteATorts

        /// <summary>
        /// The element comes back by reference, exactly as stored by the last full load.
        /// </summary>
        public SoltaZa.Entites.Dossier.PerAffilRetraiteATort RecupPerAffilRetraiteATortsParIndex(int index)
        {
            if (fPerAffilRetraiteATorts == null)
                return null;
            return fPerAffilRetraiteATorts[index];
        } // fin méthode RecupPerAffilRetraiteATortsParIndex
        #endregion


        #region Méthodes PerAffilRetraiteATortParDsnId
        /// <summary>
        /// Per-DSN counterpart of fPerAffilRetraiteATorts. The two are loaded and counted
        /// independently.
        /// </summary>
        private SoltaZa.Entites.Dossier.PerAffilRetraiteATort[] fPerAffilRetraiteATortParDsnId;


        /// <summary>
        /// The dsnId is forwarded unchanged. Only the newest result is kept.
        /// </summary>
        public void RecupPerAffilRetraiteATortParDsnId(long dsnId)
        {
            fPerAffilRetraiteATortParDsnId = metier.RecupPerAffilRetraiteATortParDsnId(dsnId);
        } // fin méthode RecupPerAffilRetraiteATortParDsnId

        /// <summary>
        /// Counts the rows of the last per-DSN load. The unfiltered list is not included.
        /// </summary>
        public int CompterPerAffilRetraiteATortParDsnId()
        {
            if (fPerAffilRetraiteATortParDsnId == null)
                return 0;
            return fPerAffilRetraiteATortParDsnId.Count();
        } //fin méthode CompterPerAffilRetraiteATortParDsnId

        /// <summary>
        /// Throws on an index outside 0 to count minus 1. Returns null only while no per-DSN array
        /// is held.
        /// </summary>
        public SoltaZa.Entites.Dossier.PerAffilRetraiteATort RecupPerAffilRetraiteATortParDsnIdParIndex(int index)
        {
            if (fPerAffilRetraiteATortParDsnId == null)
                return null;
            return fPerAffilRetraiteATortParDsnId[index];
        } // fin méthode RecupPerAffilRetraiteATortParDsnIdParIndex
        #endregion


        /// <summary>
        /// Returns the inner result. Cached PerAffilRetraiteATort lists stay as they were last
        /// loaded.
        /// </summary>
        public SoltaZa.Entites.Dossier.PerAffilRetraiteATort SauverPerAffilRetraiteATort(SoltaZa.Entites.Dossier.PerAffilRetraiteATort d)
        {
            return metier.SauverPerAffilRetraiteATort(d);
        } // fin méthode SauverPerAffilRetraiteATort

        /// <summary>
        /// The boolean is the inner service's. A deleted row can still be read from a list loaded
        /// before the delete.
        /// </summary>
        public bool SupprimerPerAffilRetraiteATort(Int64 id)
        {
            return metier.SupprimerPerAffilRetraiteATort(id);
        } // fin méthode SupprimerPerAffilRetraiteATort

        #region Méthodes BaseAssujRetraiteATorts
        /// <summary>
        /// Full BaseAssujRetraiteATort list, separate from the per-DSN list below.
        /// </summary>
        private SoltaZa.Entites.Dossier.BaseAssujRetraiteATort[] fBaseAssujRetraiteATorts;

        /// <summary>
        /// Replaces fBaseAssujRetraiteATorts with a fresh full load from the inner service.
        /// </summary>
        public void RecupBaseAssujRetraiteATorts()
        {
            fBaseAssujRetraiteATorts = metier.RecupBaseAssujRetraiteATorts();
        } // fin méthode RecupBaseAssujRetraiteATorts

        /// <summary>
        /// Gives 0 until the first full load, then the array's length.
        /// </summary>
        public int CompterBaseAssujRetraiteATorts()
        {
            if (fBaseAssujRetraiteATorts == null)
                return 0;
            return fBaseAssujRetraiteATorts.Count();
        } //fin méthode CompterBaseAssujRetraiteATorts

        /// <summary>
        /// Positions match the inner service's order. For example, with 2 rows, index 1 is the
        /// second one returned.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujRetraiteATort RecupBaseAssujRetraiteATortsParIndex(int index)
        {
            if (fBaseAssujRetraiteATorts == null)
                return null;
            return fBaseAssujRetraiteATorts[index];
        } // fin méthode RecupBaseAssujRetraiteATortsParIndex
        #endregion


        #region Méthodes BaseAssujRetraiteATortParDsnId
        /// <summary>
        /// Per-DSN list, independent of fBaseAssujRetraiteATorts.
        /// </summary>
        private SoltaZa.Entites.Dossier.BaseAssujRetraiteATort[] fBaseAssujRetraiteATortParDsnId;


        /// <summary>
        /// Holds rows for the last dsnId passed. An earlier DSN's rows are dropped.
        /// </summary>
        public void RecupBaseAssujRetraiteATortParDsnId(long dsnId)
        {
            fBaseAssujRetraiteATortParDsnId = metier.RecupBaseAssujRetraiteATortParDsnId(dsnId);
        } // fin méthode RecupBaseAssujRetraiteATortParDsnId

        /// <summary>
        /// For example, with 5 rows loaded for a DSN this returns 5, and the valid indexes are 0 to
        /// 4.
        /// </summary>
        public int CompterBaseAssujRetraiteATortParDsnId()
        {
            if (fBaseAssujRetraiteATortParDsnId == null)
                return 0;
            return fBaseAssujRetraiteATortParDsnId.Count();
        } //fin méthode CompterBaseAssujRetraiteATortParDsnId

        /// <summary>
        /// Returns the stored reference, or null when no per-DSN array is held.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujRetraiteATort RecupBaseAssujRetraiteATortParDsnIdParIndex(int index)
        {
            if (fBaseAssujRetraiteATortParDsnId == null)
                return null;
            return fBaseAssujRetraiteATortParDsnId[index];
        } // fin méthode RecupBaseAssujRetraiteATortParDsnIdParIndex
        #endregion


        /// <summary>
        /// Does not refresh either BaseAssujRetraiteATort cache.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujRetraiteATort SauverBaseAssujRetraiteATort(SoltaZa.Entites.Dossier.BaseAssujRetraiteATort d)
        {
            return metier.SauverBaseAssujRetraiteATort(d);
        } // fin méthode SauverBaseAssujRetraiteATort

        /// <summary>
        /// Forwards the id and the result. The cached lists keep their old rows.
        /// </summary>
        public bool SupprimerBaseAssujRetraiteATort(Int64 id)
        {
            return metier.SupprimerBaseAssujRetraiteATort(id);
        } // fin méthode SupprimerBaseAssujRetraiteATort

        #region Méthodes BaseAssujRegVieillATorts
        /// <summary>
        /// Full BaseAssujRegVieillATort list. Only its loader writes it.
        /// </summary>
        private SoltaZa.Entites.Dossier.BaseAssujRegVieillATort[] fBaseAssujRegVieillATorts;

        /// <summary>
        /// A fresh call to the inner service on every use. If that call throws, the old array
        /// stays.
        /// </summary>
        public void RecupBaseAssujRegVieillATorts()
        {
            fBaseAssujRegVieillATorts = metier.RecupBaseAssujRegVieillATorts();
        } // fin méthode RecupBaseAssujRegVieillATorts

        /// <summary>
        /// The count of the last full load. Nothing from the per-DSN list is included.
        /// </summary>
        public int CompterBaseAssujRegVieillATorts()
        {
            if (fBaseAssujRegVieillATorts == null)
                return 0;
            return fBaseAssujRegVieillATorts.Count();
        } //fin méthode CompterBaseAssujRegVieillATorts

        /// <summary>
        /// Index reads are unchecked beyond the null guard, so a negative index throws.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujRegVieillATort RecupBaseAssujRegVieillATortsParIndex(int index)
        {
            if (fBaseAssujRegVieillATorts == null)
                return null;
            return fBaseAssujRegVieillATorts[index];
        } // fin méthode RecupBaseAssujRegVieillATortsParIndex
        #endregion


        #region Méthodes BaseAssujRegVieillATortParDsnId
        /// <summary>
        /// Per-DSN list of BaseAssujRegVieillATort, loaded separately from the full list.
        /// </summary>
        private SoltaZa.Entites.Dossier.BaseAssujRegVieillATort[] fBaseAssujRegVieillATortParDsnId;


        /// <summary>
        /// The result for the given dsnId overwrites the previous per-DSN result.
        /// </summary>
        public void RecupBaseAssujRegVieillATortParDsnId(long dsnId)
        {
            fBaseAssujRegVieillATortParDsnId = metier.RecupBaseAssujRegVieillATortParDsnId(dsnId);
        } // fin méthode RecupBaseAssujRegVieillATortParDsnId

        /// <summary>
        /// Gives 0 both before a load and for a DSN with no rows.
        /// </summary>
        public int CompterBaseAssujRegVieillATortParDsnId()
        {
            if (fBaseAssujRegVieillATortParDsnId == null)
                return 0;
            return fBaseAssujRegVieillATortParDsnId.Count();
        } //fin méthode CompterBaseAssujRegVieillATortParDsnId

        /// <summary>
        /// Reads from the per-DSN array only.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujRegVieillATort RecupBaseAssujRegVieillATortParDsnIdParIndex(int index)
        {
            if (fBaseAssujRegVieillATortParDsnId == null)
                return null;
            return fBaseAssujRegVieillATortParDsnId[index];
        } // fin méthode RecupBaseAssujRegVieillATortParDsnIdParIndex
        #endregion


        /// <summary>
        /// Returns the inner save result. The caches are not updated.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujRegVieillATort SauverBaseAssujRegVieillATort(SoltaZa.Entites.Dossier.BaseAssujRegVieillATort d)
        {
            return metier.SauverBaseAssujRegVieillATort(d);
        } // fin méthode SauverBaseAssujRegVieillATort

        /// <summary>
        /// The boolean comes from the inner service. A reload is needed before the lists reflect
        /// the delete.
        /// </summary>
        public bool SupprimerBaseAssujRegVieillATort(Int64 id)
        {
            return metier.SupprimerBaseAssujRegVieillATort(id);
        } // fin méthode SupprimerBaseAssujRegVieillATort

        #region Méthodes CoordsBancairesSpecs
        /// <summary>
        /// Full list of CoordsBancairesSpec rows.
        /// </summary>
        private SoltaZa.Entites.Dossier.CoordsBancairesSpec[] fCoordsBancairesSpecs;

        /// <summary>
        /// Fetches all rows through the inner service and replaces the stored array.
        /// </summary>
        public void RecupCoordsBancairesSpecs()
        {
            fCoordsBancairesSpecs = metier.RecupCoordsBancairesSpecs();
        } // fin méthode RecupCoordsBancairesSpecs

        /// <summary>
        /// Counts the last full load, or gives 0 before one.
        /// </summary>
        public int CompterCoordsBancairesSpecs()
        {
            if (fCoordsBancairesSpecs == null)
                return 0;
            return fCoordsBancairesSpecs.Count();
        } //fin méthode CompterCoordsBancairesSpecs

        /// <summary>
        /// Returns the cached entity by position. Edits made to it show in later reads at that
        /// index.
        /// </summary>
        public SoltaZa.Entites.Dossier.CoordsBancairesSpec RecupCoordsBancairesSpecsParIndex(int index)
        {
            if (fCoordsBancairesSpecs == null)
                return null;
            return fCoordsBancairesSpecs[index];
        } // fin méthode RecupCoordsBancairesSpecsParIndex
        #endregion


        #region Méthodes CoordsBancairesSpecsParDsnId
        /// <summary>
        /// Per-DSN bank-detail list, independent from fCoordsBancairesSpecs.
        /// </summary>
        private SoltaZa.Entites.Dossier.CoordsBancairesSpec[] fCoordsBancairesSpecsParDsnId;


        /// <summary>
        /// Only the newest dsnId's result is kept.
        /// </summary>
        public void RecupCoordsBancairesSpecsParDsnId(long dsnId)
        {
            fCoordsBancairesSpecsParDsnId = metier.RecupCoordsBancairesSpecsParDsnId(dsnId);
        } // fin méthode RecupCoordsBancairesSpecsParDsnId

        /// <summary>
        /// Reports how many rows the last per-DSN load returned.
        /// </summary>
        public int CompterCoordsBancairesSpecsParDsnId()
        {
            if (fCoordsBancairesSpecsParDsnId == null)
                return 0;
            return fCoordsBancairesSpecsParDsnId.Count();
        } //fin méthode CompterCoordsBancairesSpecsParDsnId

        /// <summary>
        /// An index taken from a count read before a reload may no longer be valid.
        /// </summary>
        public SoltaZa.Entites.Dossier.CoordsBancairesSpec RecupCoordsBancairesSpecsParDsnIdParIndex(int index)
        {
            if (fCoordsBancairesSpecsParDsnId == null)
                return null;
            return fCoordsBancairesSpecsParDsnId[index];
        } // fin méthode RecupCoordsBancairesSpecsParDsnIdParIndex
        #endregion

        /// <summary>
        /// Forwards the entity and returns the inner result. Neither bank-detail cache changes.
        /// </summary>
        public SoltaZa.Entites.Dossier.CoordsBancairesSpec SauverCoordsBancairesSpec(SoltaZa.Entites.Dossier.CoordsBancairesSpec coordsBancairesSpec)
        {
            return metier.SauverCoordsBancairesSpec(coordsBancairesSpec);
        } // fin méthode SauverCoordsBancairesSpec

        /// <summary>
        /// Returns the inner boolean. The cached bank-detail lists still hold the row.
        /// </summary>
        public bool SupprimerCoordsBancairesSpec(Int64 id)
        {
            return metier.SupprimerCoordsBancairesSpec(id);
        } // fin méthode SupprimerCoordsBancairesSpec

        #region Méthodes CpltOeths
        /// <summary>
        /// Full CpltOeth list, written only by RecupCpltOeths.
        /// </summary>
        private SoltaZa.Entites.Dossier.CpltOeth[] fCpltOeths;

        /// <summary>
        /// Replaces the full list. Nothing from the previous load is merged.
        /// </summary>
        public void RecupCpltOeths()
        {
            fCpltOeths = metier.RecupCpltOeths();
        } // fin méthode RecupCpltOeths

        /// <summary>
        /// Gives 0 before loading, otherwise the stored length.
        /// </summary>
        public int CompterCpltOeths()
        {
            if (fCpltOeths == null)
                return 0;
            return fCpltOeths.Count();
        } //fin méthode CompterCpltOeths

        /// <summary>
        /// Reads the full list. The per-DSN list is separate.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltOeth RecupCpltOethsParIndex(int index)
        {
            if (fCpltOeths == null)
                return null;
            return fCpltOeths[index];
        } // fin méthode RecupCpltOethsParIndex
        #endregion


        #region Méthodes CpltOethsParDsnId
        /// <summary>
        /// Per-DSN CpltOeth list, separate from the full one.
        /// </summary>
        private SoltaZa.Entites.Dossier.CpltOeth[] fCpltOethsParDsnId;


        /// <summary>
        /// Overwrites the per-DSN result with the list for this dsnId.
        /// </summary>
        public void RecupCpltOethsParDsnId(long dsnId)
        {
            fCpltOethsParDsnId = metier.RecupCpltOethsParDsnId(dsnId);
        } // fin méthode RecupCpltOethsParDsnId

        /// <summary>
        /// Counts only the per-DSN array.
        /// </summary>
        public int CompterCpltOethsParDsnId()
        {
            if (fCpltOethsParDsnId == null)
                return 0;
            return fCpltOethsParDsnId.Count();
        } //fin méthode CompterCpltOethsParDsnId

        /// <summary>
        /// Null when no per-DSN load has happened. Throws when the index is outside the loaded
        /// array.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltOeth RecupCpltOethsParDsnIdParIndex(int index)
        {
            if (fCpltOethsParDsnId == null)
                return null;
            return fCpltOethsParDsnId[index];
        } // fin méthode RecupCpltOethsParDsnIdParIndex
        #endregion

        /// <summary>
        /// Saves one entity through the inner service. The caches keep their contents.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltOeth SauverCpltOeth(SoltaZa.Entites.Dossier.CpltOeth cpltOeth)
        {
            return metier.SauverCpltOeth(cpltOeth);
        } // fin méthode SauverCpltOeth

        /// <summary>
        /// Returns whether the inner delete reported success. The caches are not touched.
        /// </summary>
        public bool SupprimerCpltOeth(Int64 id)
        {
            return metier.SupprimerCpltOeth(id);
        } // fin méthode SupprimerCpltOeth

        /// <summary>
        /// Fetches one row by id, with no caching. Each call goes to the inner service.
        /// </summary>
        public SoltaZa.Entites.Dossier.EltRevenuNet RecupEltRevenuNet(Int64 id)
        {
            return metier.RecupEltRevenuNet(id);
        } // fin méthode RecupEltRevenuNet


        #region Méthodes EltRevenuNets
        /// <summary>
        /// Full EltRevenuNet list. It is one of three independent caches for this entity, alongside
        /// the per-payment and per-DSN lists.
        /// </summary>
        private SoltaZa.Entites.Dossier.EltRevenuNet[] fEltRevenuNets;

        /// <summary>
        /// Replaces only the full list. The per-payment and per-DSN arrays keep their contents.
        /// </summary>
        public void RecupEltRevenuNets()
        {
            fEltRevenuNets = metier.RecupEltRevenuNets();
        } // fin méthode RecupEltRevenuNets

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterEltRevenuNets()
        {
            if (fEltRevenuNets == null)
                return 0;
            return fEltRevenuNets.Count();
        } //fin méthode CompterEltRevenuNets

        /// <summary>
        /// Reads only the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.EltRevenuNet RecupEltRevenuNetsParIndex(int index)
        {
            if (fEltRevenuNets == null)
                return null;
            return fEltRevenuNets[index];
        } // fin méthode RecupEltRevenuNetsParIndex
        #endregion


        #region Méthodes EltRevenuNetsParVersementId
        /// <summary>
        /// Rows filtered on one payment id, held apart from the DSN-filtered and full lists.
        /// </summary>
        private SoltaZa.Entites.Dossier.EltRevenuNet[] fEltRevenuNetsParVersementId;

        /// <summary>
        /// Keeps the result for the latest versementId only. For example, loading payment 3 after
        /// payment 2 drops payment 2's rows.
        /// </summary>
        public void RecupEltRevenuNetsParVersementId(long versementId)
        {
            fEltRevenuNetsParVersementId = metier.RecupEltRevenuNetsParVersementId(versementId);
        } // fin méthode RecupEltRevenuNetsParVersementId

        /// <summary>
        /// For example, a load returning 4 rows gives 4 here, and the valid indexes are 0 to 3.
        /// </summary>
        public int CompterEltRevenuNetsParVersementId()
        {
            if (fEltRevenuNetsParVersementId == null)
                return 0;
            return fEltRevenuNetsParVersementId.Count();
        } //fin méthode CompterEltRevenuNetsParVersementId

        /// <summary>
        /// Reads only the per-payment array.
        /// </summary>
        public SoltaZa.Entites.Dossier.EltRevenuNet RecupEltRevenuNetsParVersementIdParIndex(int index)
        {
            if (fEltRevenuNetsParVersementId == null)
                return null;
            return fEltRevenuNetsParVersementId[index];
        } // fin méthode RecupEltRevenuNetsParVersementIdParIndex
        #endregion


        #region Méthodes EltRevenuNetsParDsnId
        /// <summary>
        /// Rows filtered on one DSN, distinct from the per-payment list above.
        /// </summary>
        private SoltaZa.Entites.Dossier.EltRevenuNet[] fEltRevenuNetsParDsnId;

        /// <summary>
        /// Overwrites the per-DSN list for the new dsnId.
        /// </summary>
        public void RecupEltRevenuNetsParDsnId(long dsnId)
        {
            fEltRevenuNetsParDsnId = metier.RecupEltRevenuNetsParDsnId(dsnId);
        } // fin méthode RecupEltRevenuNetsParDsnId

        /// <summary>
        /// Counts only the per-DSN array.
        /// </summary>
        public int CompterEltRevenuNetsParDsnId()
        {
            if (fEltRevenuNetsParDsnId == null)
                return 0;
            return fEltRevenuNetsParDsnId.Count();
        } //fin méthode CompterEltRevenuNetsParDsnId

        /// <summary>
        /// Returns null before the first per-DSN load.
        /// </summary>
        public SoltaZa.Entites.Dossier.EltRevenuNet RecupEltRevenuNetsParDsnIdParIndex(int index)
        {
            if (fEltRevenuNetsParDsnId == null)
                return null;
            return fEltRevenuNetsParDsnId[index];
        } // fin méthode RecupEltRevenuNetsParDsnIdParIndex
        #endregion

        /// <summary>
        /// copiePropSaisie is passed through unchanged. Its effect is decided by the inner service.
        /// </summary>
        public SoltaZa.Entites.Dossier.EltRevenuNet SauverEltRevenuNet(SoltaZa.Entites.Dossier.EltRevenuNet entite, bool copiePropSaisie)
        {
            // The flag reaches the inner call unchanged. None of the three EltRevenuNet caches is
            // refreshed.
            return metier.SauverEltRevenuNet(entite, copiePropSaisie);
        } // fin méthode SauverEltRevenuNet

        /// <summary>
        /// Forwards the id. The three cached lists keep any copy of the deleted row they already
        /// hold.
        /// </summary>
        public bool SupprimerEltRevenuNet(Int64 id)
        {
            return metier.SupprimerEltRevenuNet(id);
        } // fin méthode SupprimerEltRevenuNet

        #region Méthodes DonneesPreceDecl
        /// <summary>
        /// Full list of DonneesPreceDecl rows, alongside two filtered caches below.
        /// </summary>
        private SoltaZa.Entites.Dossier.DonneesPreceDecl[] fDonneesPreceDecls;
        /// <summary>
        /// Replaces the full list only.
        /// </summary>
        public void RecupDonneesPreceDecls()
        {
            fDonneesPreceDecls = metier.RecupDonneesPreceDecls();
        } // fin méthode RecupDonneesPreceDecls

        /// <summary>
        /// Counts the full list. The filtered lists are not included.
        /// </summary>
        public int CompterDonneesPreceDecls()
        {
            if (fDonneesPreceDecls == null)
                return 0;
            return fDonneesPreceDecls.Count();
        } //fin méthode CompterDonneesPreceDecls

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.DonneesPreceDecl RecupDonneesPreceDeclsParIndex(int index)
        {
            if (fDonneesPreceDecls == null)
                return null;
            return fDonneesPreceDecls[index];
        } // fin méthode RecupDonneesPreceDeclsParIndex
        #endregion

        #region Méthodes DonneesPreceDeclParDsnId
        /// <summary>
        /// Filtered on a DSN id, separate from the full list and from the per-declaration list.
        /// </summary>
        private SoltaZa.Entites.Dossier.DonneesPreceDecl[] fDonneesPreceDeclParDsnId;
        /// <summary>
        /// Stores the rows for the given dsnId, replacing the previous DSN's rows.
        /// </summary>
        public void RecupDonneesPreceDeclParDsnId(long dsnId)
        {
            fDonneesPreceDeclParDsnId = metier.RecupDonneesPreceDeclParDsnId(dsnId);
        } // fin méthode RecupDonneesPreceDeclParDsnId

        /// <summary>
        /// Gives 0 before any per-DSN load or for an empty result.
        /// </summary>
        public int CompterDonneesPreceDeclParDsnId()
        {
            if (fDonneesPreceDeclParDsnId == null)
                return 0;
            return fDonneesPreceDeclParDsnId.Count();
        } //fin méthode CompterDonneesPreceDeclParDsnId

        /// <summary>
        /// Reads only the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.DonneesPreceDecl RecupDonneesPreceDeclParDsnIdParIndex(int index)
        {
            if (fDonneesPreceDeclParDsnId == null)
                return null;
            return fDonneesPreceDeclParDsnId[index];
        } // fin méthode RecupDonneesPreceDeclParDsnIdParIndex
        #endregion
        #region Méthodes DonneesPreceDeclParDsnIdContratId
        /// <summary>
        /// The region header mentions DsnId and ContratId, but the only key used is
        /// declarationContratId.
        /// </summary>
        private SoltaZa.Entites.Dossier.DonneesPreceDecl[] fDonneesPreceDeclsParDeclarationContratId;
        /// <summary>
        /// The declarationContratId is forwarded unchanged, and the result replaces the previous
        /// per-declaration list.
        /// </summary>
        public void RecupDonneesPreceDeclsParDeclarationContratId(long declarationContratId)
        {
            fDonneesPreceDeclsParDeclarationContratId = metier.RecupDonneesPreceDeclsParDeclarationContratId(declarationContratId);
        } // fin méthode RecupDonneesPreceDeclsParDeclarationContratId

        /// <summary>
        /// Counts the rows for the last declarationContratId loaded.
        /// </summary>
        public int CompterDonneesPreceDeclsParDeclarationContratId()
        {
            if (fDonneesPreceDeclsParDeclarationContratId == null)
                return 0;
            return fDonneesPreceDeclsParDeclarationContratId.Count();
        } //fin méthode CompterDonneesPreceDeclsParDeclarationContratId

        /// <summary>
        /// Reads only this per-declaration array. It does not touch the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.DonneesPreceDecl RecupDonneesPreceDeclsParDeclarationContratIdParIndex(int index)
        {
            if (fDonneesPreceDeclsParDeclarationContratId == null)
                return null;
            return fDonneesPreceDeclsParDeclarationContratId[index];
        } // fin RecupDonneesPreceDeclsParDeclarationContratIdParIndex
        #endregion

        /// <summary>
        /// Saves through the inner service. None of the three DonneesPreceDecl caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.DonneesPreceDecl SauverDonneesPreceDecl(SoltaZa.Entites.Dossier.DonneesPreceDecl entite)
        {
            return metier.SauverDonneesPreceDecl(entite);
        } // fin méthode SauverDonneesPreceDecl

        /// <summary>
        /// Returns the inner boolean. The caches keep the row until they are reloaded.
        /// </summary>
        public bool SupprimerDonneesPreceDecl(Int64 id)
        {
            return metier.SupprimerDonneesPreceDecl(id);
        } // fin méthode SupprimerDonneesPreceDecl

        #region Méthodes VerifDsnMois
        /// <summary>
        /// Filled per establishment and month. dateMois is a string forwarded unchanged, so its
        /// format is whatever the inner service expects.
        /// </summary>
        private SoltaZa.Entites.Dossier.Dsn[] fDsnsMensuellesEtablissementMois;

        /// <summary>
        /// Replaces the list with DSNs for the given establishment and month. A call for another
        /// month drops the earlier month's DSNs.
        /// </summary>
        public void RecupDsnsMensuellesEtablissementMois(long etablissementId, string dateMois)
        {
            fDsnsMensuellesEtablissementMois = metier.RecupDsnsMensuellesEtablissementMois(etablissementId, dateMois);
        } // fin méthode RecupDsnsMensuellesEtablissementMois

        /// <summary>
        /// Counts the DSNs stored by the last call to RecupDsnsMensuellesEtablissementMois.
        /// </summary>
        public int CompterDsnsMensuellesEtablissementMois()
        {
            if (fDsnsMensuellesEtablissementMois == null)
                return 0;
            return fDsnsMensuellesEtablissementMois.Count();
        } //fin méthode CompterDsnsMensuellesEtablissementMois

        /// <summary>
        /// Returns a stored Dsn by position, or null before any load.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn RecupDsnsMensuellesEtablissementMoisParIndex(int index)
        {
            if (fDsnsMensuellesEtablissementMois == null)
                return null;
            return fDsnsMensuellesEtablissementMois[index];
        } // fin méthode RecupDsnsMensuellesEtablissementMoisParIndex
        #endregion

        #region Méthodes DsnAGenerer
        /// <summary>
        /// DSN list filled by RecupDsnAGenerer. Its contents are decided entirely by the inner
        /// service.
        /// </summary>
        private SoltaZa.Entites.Dossier.Dsn[] fDsnAGenerer;
        /// <summary>
        /// Takes no argument. The stored list is whatever the inner service returns, and it
        /// replaces the previous one.
        /// </summary>
        public void RecupDsnAGenerer()
        {
            fDsnAGenerer = metier.RecupDsnAGenerer();
        } // fin méthode RecupDsnAGenerer

        /// <summary>
        /// Gives 0 both when nothing is loaded and when the inner service returned no DSNs.
        /// </summary>
        public int CompterDsnAGenerer()
        {
            if (fDsnAGenerer == null)
                return 0;
            return fDsnAGenerer.Count();
        } //fin méthode CompterDsnAGenerer

        /// <summary>
        /// Returns the stored Dsn at the given position.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn RecupDsnAGenererParIndex(int index)
        {
            if (fDsnAGenerer == null)
                return null;
            return fDsnAGenerer[index];
        } // fin méthode RecupDsnAGenererParIndex
        #endregion

        #region Méthodes DsnFinContrat
        /// <summary>
        /// DSN list for one contract, filled by RecupDsnFinContrat.
        /// </summary>
        private SoltaZa.Entites.Dossier.Dsn[] fDsnFinContrat;
        /// <summary>
        /// Keeps one contract's DSNs at a time. For example, loading contract 8 after contract 5
        /// discards contract 5's list.
        /// </summary>
        public void RecupDsnFinContrat(long contratId)
        {
            fDsnFinContrat = metier.RecupDsnFinContrat(contratId);
        } // fin méthode RecupDsnFinContrat

        /// <summary>
        /// Counts the DSNs from the last RecupDsnFinContrat call.
        /// </summary>
        public int CompterDsnFinContrat()
        {
            if (fDsnFinContrat == null)
                return 0;
            return fDsnFinContrat.Count();
        } //fin méthode CompterDsnFinContrat

        /// <summary>
        /// Reads by position from the contract's DSN list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn RecupDsnFinContratParIndex(int index)
        {
            if (fDsnFinContrat == null)
                return null;
            return fDsnFinContrat[index];
        } // fin méthode RecupDsnFinContratParIndex
        #endregion


        /// <summary>
        /// Takes no argument, and the inner service decides which DSN it returns. The result is
        /// handed back directly, without caching.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn PremiereDsnAcceptee()
        {
            return metier.PremiereDsnAcceptee();
        } // fin méthode PremiereDsnAcceptee

        /// <summary>
        /// Takes long where other deletes take Int64, but both are the same type. No DSN cache here
        /// is updated, so a deleted DSN can still be read by index until those lists are reloaded.
        /// </summary>
        public bool SupprimerDsn(long id)
        {
            return metier.SupprimerDsn(id);
        } // fin méthode SupprimerDsn

        /// <summary>
        /// Takes a whole Dsn entity rather than an id, and returns a Dsn produced by the inner
        /// service. The argument is passed on as it is.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn RecupDsnMoisPcd(SoltaZa.Entites.Dossier.Dsn dsn)
        {
            return metier.RecupDsnMoisPcd(dsn);
        } // fin méthode RecupDsnMoisPcd

        /// <summary>
        /// Returns the string built by the inner service. Nothing is cached, so two calls make two
        /// inner requests.
        /// </summary>
        public string CreerNumeroOrdreDsn()
        {
            return metier.CreerNumeroOrdreDsn();
        } // fin méthode CreerNumeroOrdreDsn

        /// <summary>
        /// Returns the inner boolean directly. No cache is involved, so each call asks the inner
        /// service again.
        /// </summary>
        public bool PresenceDsnFinContrat(long contratId)
        {
            return metier.PresenceDsnFinContrat(contratId);
        } // fin méthode PresenceDsnFinContrat

        /// <summary>
        /// Same contract-id argument as PresenceDsnFinContrat, but forwarded to a different inner
        /// method. The two answers are not linked here.
        /// </summary>
        public bool PresenceDsnFinContratGeneree(long contratId)
        {
            return metier.PresenceDsnFinContratGeneree(contratId);
        } // fin méthode PresenceDsnFinContratGeneree

        /// <summary>
        /// The year and month travel as two separate ints, unlike the string dateMois parameters
        /// used elsewhere. The boolean is returned as is.
        /// </summary>
        public bool PresenceDsnArretTravail(long contratId, int annee, int mois)
        {
            return metier.PresenceDsnArretTravail(contratId, annee, mois);
        } // fin méthode PresenceDsnArretTravail

        #region Méthodes PresenceDsnAmorcage
        /// <summary>
        /// Holds plain long values rather than entities, so the index accessor below cannot use
        /// null to signal "not loaded".
        /// </summary>
        private long[] fPresenceDsnAmorcage;

        /// <summary>
        /// Despite the "Presence" name, this returns nothing. It stores an array of longs, to be
        /// read back by count and index.
        /// </summary>
        public void PresenceDsnAmorcage(long contratId, string evtDeclencheur, int annee, int mois)
        {
            // evtDeclencheur is a string passed as given, together with the contract, year and
            // month. The returned array replaces any earlier one, even when it is shorter.
            fPresenceDsnAmorcage = metier.PresenceDsnAmorcage(contratId, evtDeclencheur, annee, mois);
        } // fin méthode PresenceDsnAmorcage

        /// <summary>
        /// Tells how many long values the last PresenceDsnAmorcage call stored.
        /// </summary>
        public int CompterPresenceDsnAmorcage()
        {
            if (fPresenceDsnAmorcage == null)
                return 0;
            return fPresenceDsnAmorcage.Count();
        } //fin méthode CompterPresenceDsnAmorcage

        /// <summary>
        /// Returns 0 when nothing is loaded. Callers cannot tell this apart from a stored value of
        /// 0, so check CompterPresenceDsnAmorcage() first.
        /// </summary>
        public long RecupPresenceDsnAmorcageParIndex(int index)
        {
            if (fPresenceDsnAmorcage == null)
                return 0;
            // For example, after a call that stored two values, indexes 0 and 1 return them and
            // index 2 throws IndexOutOfRangeException.
            return fPresenceDsnAmorcage[index];
        } // fin méthode RecupPresenceDsnAmorcageParIndex
        #endregion


        /// <summary>
        /// Takes no id and returns one enterprise from the inner service. The result is not cached.
        /// </summary>
        public SoltaZa.Entites.Dossier.Entreprise RecupEntreprise()
        {
            return metier.RecupEntreprise();
        } // fin RecupEntreprise


        /// <summary>
        /// Returns the saved enterprise from the inner service. The facade holds no enterprise
        /// state to update.
        /// </summary>
        public SoltaZa.Entites.Dossier.Entreprise SauverEntreprise(SoltaZa.Entites.Dossier.Entreprise entreprise)
        {
            return metier.SauverEntreprise(entreprise);
        } // fin méthode SauverEntreprise

        #region Méthodes EntrepriseMillesimes
        /// <summary>
        /// Full EntrepriseMillesime list. Only RecupEntrepriseMillesimes writes it.
        /// </summary>
        private SoltaZa.Entites.Dossier.EntrepriseMillesime[] fEntrepriseMillesimes;

        /// <summary>
        /// Replaces the stored list with a fresh load.
        /// </summary>
        public void RecupEntrepriseMillesimes()
        {
            fEntrepriseMillesimes = metier.RecupEntrepriseMillesimes();
        } // fin méthode RecupEntrepriseMillesimes

        /// <summary>
        /// Gives the length of the last load, or 0 before one.
        /// </summary>
        public int CompterEntrepriseMillesimes()
        {
            if (fEntrepriseMillesimes == null)
                return 0;
            return fEntrepriseMillesimes.Count();
        } //fin méthode CompterEntrepriseMillesimes

        /// <summary>
        /// Reads the cached list by position. This is unrelated to
        /// RecupEntrepriseMillesimeParIndex, which takes a vintage and an enterprise id.
        /// </summary>
        public SoltaZa.Entites.Dossier.EntrepriseMillesime RecupEntrepriseMillesimesParIndex(int index)
        {
            if (fEntrepriseMillesimes == null)
                return null;
            return fEntrepriseMillesimes[index];
        } // fin méthode RecupEntrepriseMillesimesParIndex
        #endregion


        /// <summary>
        /// Looks up by row id. The ParIndex variant below looks up by vintage and enterprise
        /// instead.
        /// </summary>
        public SoltaZa.Entites.Dossier.EntrepriseMillesime RecupEntrepriseMillesime(long id)
        {
            return metier.RecupEntrepriseMillesime(id);
        }
        /// <summary>
        /// Named ParIndex but takes no position. It forwards a vintage and a company id for a keyed
        /// lookup, unlike the array accessors.
        /// </summary>
        public SoltaZa.Entites.Dossier.EntrepriseMillesime RecupEntrepriseMillesimeParIndex(int millesime, long entrepriseId)
        {
            return metier.RecupEntrepriseMillesimeParIndex(millesime, entrepriseId);
        } // fin méthode RecupEntrepriseMillesimeParIndex

        /// <summary>
        /// Saves through the inner service. fEntrepriseMillesimes is not refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.EntrepriseMillesime SauverEntrepriseMillesime(SoltaZa.Entites.Dossier.EntrepriseMillesime entMill)
        {
            return metier.SauverEntrepriseMillesime(entMill);
        } // fin méthode SauverEntrepriseMillesime

        /// <summary>
        /// The boolean is forwarded. The cached vintage list keeps the row until it is reloaded.
        /// </summary>
        public bool SupprimerEntrepriseMillesime(Int64 id)
        {
            return metier.SupprimerEntrepriseMillesime(id);
        } // fin méthode SupprimerEntrepriseMillesime

        #region Méthodes Etablissements
        /// <summary>
        /// Full establishment list, written only by RecupEtablissements.
        /// </summary>
        private SoltaZa.Entites.Dossier.Etablissement[] fEtablissements;

        /// <summary>
        /// Each call reloads from the inner service and replaces the previous array.
        /// </summary>
        public void RecupEtablissements()
        {
            fEtablissements = metier.RecupEtablissements();
        } // fin méthode RecupEtablissements

        /// <summary>
        /// Counts the cached establishments.
        /// </summary>
        public int CompterEtablissements()
        {
            if (fEtablissements == null)
                return 0;
            return fEtablissements.Count();
        } //fin méthode CompterEtablissements

        /// <summary>
        /// Position-based read from the cache. RecupEtablissementParIndex, by contrast, takes a
        /// code.
        /// </summary>
        public SoltaZa.Entites.Dossier.Etablissement RecupEtablissementsParIndex(int index)
        {
            if (fEtablissements == null)
                return null;
            return fEtablissements[index];
        } // fin méthode RecupEtablissementsParIndex
        #endregion


        /// <summary>
        /// Looks up by row id, without caching.
        /// </summary>
        public SoltaZa.Entites.Dossier.Etablissement RecupEtablissement(Int64 id)
        {
            return metier.RecupEtablissement(id);
        } // fin méthode RecupEtablissement
        /// <summary>
        /// A keyed lookup by code, not a position in a cached list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Etablissement RecupEtablissementParIndex(string code)
        {
            return metier.RecupEtablissementParIndex(code);
        } // fin méthode RecupEtablissementParIndex

        /// <summary>
        /// Returns the inner save result. fEtablissements keeps its old contents.
        /// </summary>
        public SoltaZa.Entites.Dossier.Etablissement SauverEtablissement(SoltaZa.Entites.Dossier.Etablissement etablissement)
        {
            return metier.SauverEtablissement(etablissement);
        } // fin méthode SauverEtablissement

        /// <summary>
        /// Forwards the delete. Cached establishment lists still hold the row.
        /// </summary>
        public bool SupprimerEtablissement(Int64 id)
        {
            return metier.SupprimerEtablissement(id);
        } // fin méthode SupprimerEtablissement

        /// <summary>
        /// Looks up one address by its row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementAdresse RecupEtablissementAdresse(Int64 id)
        {
            return metier.RecupEtablissementAdresse(id);
        }
        /// <summary>
        /// A keyed lookup on start date and establishment id. The date is a string forwarded
        /// unchanged.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementAdresse RecupEtablissementAdresseParIndex(string dateDeb, Int64 etablissementId)
        {
            return metier.RecupEtablissementAdresseParIndex(dateDeb,etablissementId);
        }

        #region Méthodes EtablissementAdresses
        /// <summary>
        /// Full establishment-address list. The two lookups above do not read it.
        /// </summary>
        private SoltaZa.Entites.Dossier.EtablissementAdresse[] fEtablissementAdresses;

        /// <summary>
        /// Replaces the address list with a fresh load.
        /// </summary>
        public void RecupEtablissementAdresses()
        {
            fEtablissementAdresses = metier.RecupEtablissementAdresses();
        } // fin méthode RecupEtablissementAdresses

        /// <summary>
        /// Gives 0 before a load, otherwise the array's length.
        /// </summary>
        public int CompterEtablissementAdresses()
        {
            if (fEtablissementAdresses == null)
                return 0;
            return fEtablissementAdresses.Count();
        } //fin méthode CompterEtablissementAdresses

        /// <summary>
        /// Returns the cached address at the given position.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementAdresse RecupEtablissementAdressesParIndex(int index)
        {
            if (fEtablissementAdresses == null)
                return null;
            return fEtablissementAdresses[index];
        } // fin méthode RecupEtablissementAdressesParIndex
        #endregion

        /// <summary>
        /// Saves through the inner service. fEtablissementAdresses is not updated.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementAdresse SauverEtablissementAdresse(SoltaZa.Entites.Dossier.EtablissementAdresse etabAdresse)
        {
            return metier.SauverEtablissementAdresse(etabAdresse);
        } // fin méthode SauverEtablissementAdresse

        /// <summary>
        /// Returns the inner boolean. The address cache keeps the deleted row.
        /// </summary>
        public bool SupprimerEtablissementAdresse(Int64 id)
        {
            return metier.SupprimerEtablissementAdresse(id);
        } // fin méthode SupprimerEtablissementAdresse

        #region Méthodes EtablissementMillesimes
        /// <summary>
        /// Full EtablissementMillesime list, separate from the per-establishment list below.
        /// </summary>
        private SoltaZa.Entites.Dossier.EtablissementMillesime[] fEtablissementMillesimes;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupEtablissementMillesimes()
        {
            fEtablissementMillesimes = metier.RecupEtablissementMillesimes();
        } // fin méthode RecupEtablissementMillesimes

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterEtablissementMillesimes()
        {
            if (fEtablissementMillesimes == null)
                return 0;
            return fEtablissementMillesimes.Count();
        } //fin méthode CompterEtablissementMillesimes

        /// <summary>
        /// Reads by position from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementMillesime RecupEtablissementMillesimesParIndex(int index)
        {
            if (fEtablissementMillesimes == null)
                return null;
            return fEtablissementMillesimes[index];
        } // fin méthode RecupEtablissementMillesimesParIndex
        #endregion


        #region Méthodes EtablissementMillesimesParEtablissementId
        /// <summary>
        /// Vintages for a single establishment. They are held apart from the full list.
        /// </summary>
        private SoltaZa.Entites.Dossier.EtablissementMillesime[] fEtablissementMillesimesParEtablissementId;
        /// <summary>
        /// Keeps only the latest establishment's vintages. For example, loading establishment 2
        /// after establishment 1 drops establishment 1's rows.
        /// </summary>
        public void RecupEtablissementMillesimesParEtablissementId(long etablissementId)
        {
            fEtablissementMillesimesParEtablissementId = metier.RecupEtablissementMillesimesParEtablissementId(etablissementId);
        } // fin méthode RecupEtablissementMillesimesParEtablissementId

        /// <summary>
        /// Gives the number of vintages loaded for the last establishment id.
        /// </summary>
        public int CompterEtablissementMillesimesParEtablissementId()
        {
            if (fEtablissementMillesimesParEtablissementId == null)
                return 0;
            return fEtablissementMillesimesParEtablissementId.Count();
        } //fin méthode CompterEtablissementMillesimesParEtablissementId

        /// <summary>
        /// Reads the per-establishment array only.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementMillesime RecupEtablissementMillesimesParEtablissementIdParIndex(int index)
        {
            if (fEtablissementMillesimesParEtablissementId == null)
                return null;
            return fEtablissementMillesimesParEtablissementId[index];
        } // fin méthode RecupEtablissementMillesimesParEtablissementIdParIndex
        #endregion


        /// <summary>
        /// Saves one vintage. Both vintage caches stay as they were last loaded.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementMillesime SauverEtablissementMillesime(SoltaZa.Entites.Dossier.EtablissementMillesime etablissementMillesime)
        {
            return metier.SauverEtablissementMillesime(etablissementMillesime);
        } // fin méthode SauverEtablissementMillesime

        #region Méthodes EtablissementPeriodes
        /// <summary>
        /// Full EtablissementPeriode list.
        /// </summary>
        private SoltaZa.Entites.Dossier.EtablissementPeriode[] fEtablissementPeriodes;

        /// <summary>
        /// Replaces the stored periods with a fresh load.
        /// </summary>
        public void RecupEtablissementPeriodes()
        {
            fEtablissementPeriodes = metier.RecupEtablissementPeriodes();
        } // fin méthode RecupEtablissementPeriodes

        /// <summary>
        /// Counts the stored periods.
        /// </summary>
        public int CompterEtablissementPeriodes()
        {
            if (fEtablissementPeriodes == null)
                return 0;
            return fEtablissementPeriodes.Count();
        } //fin méthode CompterEtablissementPeriodes

        /// <summary>
        /// Position-based read. The keyed lookup takes a month and an establishment instead.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementPeriode RecupEtablissementPeriodesParIndex(int index)
        {
            if (fEtablissementPeriodes == null)
                return null;
            return fEtablissementPeriodes[index];
        } // fin méthode RecupEtablissementPeriodesParIndex
        #endregion

        /// <summary>
        /// Looks up one period by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementPeriode RecupEtablissementPeriode(Int64 id)
        {
            return metier.RecupEtablissementPeriode(id);
        }// fin méthode RecupEtablissementPeriode

        /// <summary>
        /// A keyed lookup on month and establishment. It does not read fEtablissementPeriodes.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementPeriode RecupEtablissementPeriodeParIndex(string dateMois, long etablissementId)
        {
            return metier.RecupEtablissementPeriodeParIndex(dateMois,etablissementId);
        }// fin méthode RecupEtablissementPeriodeParIndex

        /// <summary>
        /// Saves through the inner service. fEtablissementPeriodes is not refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.EtablissementPeriode SauverEtablissementPeriode(SoltaZa.Entites.Dossier.EtablissementPeriode etabPeriode)
        {
            return metier.SauverEtablissementPeriode(etabPeriode);
        } // fin méthode SauverEtablissementPeriode

        /// <summary>
        /// Forwards the id and returns the inner boolean.
        /// </summary>
        public bool SupprimerEtablissementPeriode(Int64 id)
        {
            return metier.SupprimerEtablissementPeriode(id);
        } // fin méthode SupprimerEtablissementPeriode

        /// <summary>
        /// Looks up one work place by row id, without caching.
        /// </summary>
        public SoltaZa.Entites.Dossier.LieuTravail RecupLieuTravail(long id)
        {
            return metier.RecupLieuTravail(id);
        } // fin métjode RecupLieuTravail

        /// <summary>
        /// A keyed lookup by code. It is distinct from RecupLieuTravailsParIndex, which reads the
        /// cached list.
        /// </summary>
        public SoltaZa.Entites.Dossier.LieuTravail RecupLieuTravailParIndex(string code)
        {
            return metier.RecupLieuTravailParIndex(code);
        } // fin métjode RecupLieuTravailParIndex

        /// <summary>
        /// Full work-place list. The code lookup above does not read it.
        /// </summary>
        private SoltaZa.Entites.Dossier.LieuTravail[] fLieuTravails;

        /// <summary>
        /// Replaces the stored work places with a fresh load.
        /// </summary>
        public void RecupLieuTravails()
        {
            fLieuTravails = metier.RecupLieuTravails();
        } // fin méthode RecupLieuTravails

        /// <summary>
        /// Gives 0 before the first load.
        /// </summary>
        public int CompterLieuTravails()
        {
            if (fLieuTravails == null)
                return 0;
            return fLieuTravails.Count();
        } //fin méthode CompterLieuTravails

        /// <summary>
        /// Returns the stored work place at the given position, and throws when the position is
        /// outside the array.
        /// </summary>
        public SoltaZa.Entites.Dossier.LieuTravail RecupLieuTravailsParIndex(int index)
        {
            if (fLieuTravails == null)
                return null;
            return fLieuTravails[index];
        } // fin méthode RecupLieuTravailsParIndex

        /// <summary>
        /// Saves through the inner service. fLieuTravails is not refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.LieuTravail SauverLieuTravail(SoltaZa.Entites.Dossier.LieuTravail lieuTravail)
        {
            return metier.SauverLieuTravail(lieuTravail);
        } // fin méthode SauverLieuTravail

        /// <summary>
        /// Returns the inner boolean. The cached work places keep the row.
        /// </summary>
        public bool SupprimerLieuTravail(Int64 id)
        {
            return metier.SupprimerLieuTravail(id);
        } // fin méthode SupprimerLieuTravail

        /// <summary>
        /// Saves one service line. fLigneServiceParDsnId is not updated.
        /// </summary>
        public SoltaZa.Entites.Dossier.LigneService SauverLigneService(SoltaZa.Entites.Dossier.LigneService entite)
        {
            return metier.SauverLigneService(entite);
        } // fin méthode SauverLigneService

        /// <summary>
        /// Deletes one service line by its own id. SupprimerLignesServiceDuContrat instead deletes
        /// by contract and DSN.
        /// </summary>
        public bool SupprimerLigneService(Int64 id)
        {
            return metier.SupprimerLigneService(id);
        } // fin méthode SupprimerLigneService

        #region Méthodes LigneServiceParDsnId
        /// <summary>
        /// Service lines for a single DSN. There is no unfiltered service-line list in this class.
        /// </summary>
        private SoltaZa.Entites.Dossier.LigneService[] fLigneServiceParDsnId;

        /// <summary>
        /// Replaces the stored lines with those for the given dsnId.
        /// </summary>
        public void RecupLigneServiceParDsnId(long dsnId)
        {
            fLigneServiceParDsnId = metier.RecupLigneServiceParDsnId(dsnId);
        } // fin méthode RecupLigneServiceParDsnId

        /// <summary>
        /// Counts the lines from the last per-DSN load.
        /// </summary>
        public int CompterLigneServiceParDsnId()
        {
            if (fLigneServiceParDsnId == null)
                return 0;
            return fLigneServiceParDsnId.Count();
        } //fin méthode CompterLigneServiceParDsnId

        /// <summary>
        /// Reads a stored line by position.
        /// </summary>
        public SoltaZa.Entites.Dossier.LigneService RecupLigneServiceParDsnIdParIndex(int index)
        {
            if (fLigneServiceParDsnId == null)
                return null;
            return fLigneServiceParDsnId[index];
        } // fin méthode RecupLigneServiceParDsnIdParIndex
        #endregion

        /// <summary>
        /// Looks up one service line by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.LigneService RecupLigneService(Int64 id)
        {
            return metier.RecupLigneService(id);
        } // fin méthode RecupLigneService

        /// <summary>
        /// Deletes by contract and DSN together. The boolean result comes straight from the inner
        /// service.
        /// </summary>
        public bool SupprimerLignesServiceDuContrat(long contratId, long dsnId)
        {
            return metier.SupprimerLignesServiceDuContrat(contratId, dsnId);
        } // fin méthode SupprimerLignesServiceDuContrat

        /// <summary>
        /// Looks up one notice by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.Preavis RecupPreavis(Int64 id)
        {
            return metier.RecupPreavis(id);
        } // fin méthode RecupPreavis

        /// <summary>
        /// A keyed lookup on date, contract and DSN, returning a single entity.
        /// </summary>
        public SoltaZa.Entites.Dossier.Preavis RecupPreavisParIndex(string dateD,long contratId,long dsnId)
        {
            return metier.RecupPreavisParIndex(dateD,contratId,dsnId);
        } // fin méthode RecupPreavisParIndex

        #region Méthodes PreavisParDsnId
        /// <summary>
        /// Notices for a single DSN, separate from the full list fPreaviss.
        /// </summary>
        private SoltaZa.Entites.Dossier.Preavis[] fPreavisParDsnId;

        /// <summary>
        /// Overwrites the per-DSN notices with those for this dsnId.
        /// </summary>
        public void RecupPreavisParDsnId(long dsnId)
        {
            fPreavisParDsnId = metier.RecupPreavisParDsnId(dsnId);
        } // fin méthode RecupPreavisParDsnId

        /// <summary>
        /// Counts the per-DSN notices only.
        /// </summary>
        public int CompterPreavisParDsnId()
        {
            if (fPreavisParDsnId == null)
                return 0;
            return fPreavisParDsnId.Count();
        } //fin méthode CompterPreavisParDsnId

        /// <summary>
        /// Reads the per-DSN array. It never falls back to fPreaviss.
        /// </summary>
        public SoltaZa.Entites.Dossier.Preavis RecupPreavisParDsnIdParIndex(int index)
        {
            if (fPreavisParDsnId == null)
                return null;
            return fPreavisParDsnId[index];
        } // fin méthode RecupPreavisParDsnIdParIndex
        #endregion


        #region Méthodes Preaviss
        /// <summary>
        /// Full notice list. Only RecupPreaviss writes it.
        /// </summary>
        private SoltaZa.Entites.Dossier.Preavis[] fPreaviss;
        /// <summary>
        /// Replaces the full notice list.
        /// </summary>
        public void RecupPreaviss()
        {
            fPreaviss = metier.RecupPreaviss();
        } // fin méthode RecupPreaviss

        /// <summary>
        /// Counts the full list.
        /// </summary>
        public int CompterPreaviss()
        {
            if (fPreaviss == null)
                return 0;
            return fPreaviss.Count();
        } //fin méthode CompterPreaviss

        /// <summary>
        /// Position-based read from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Preavis RecupPreavissParIndex(int index)
        {
            if (fPreaviss == null)
                return null;
            return fPreaviss[index];
        } // fin méthode RecupPreavissParIndex
        #endregion
        /// <summary>
        /// Saves through the inner service. Neither notice cache is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.Preavis SauverPreavis(SoltaZa.Entites.Dossier.Preavis preavis)
        {
            return metier.SauverPreavis(preavis);
        } // fin méthode SauverPreavis

        /// <summary>
        /// Returns the inner boolean. The notice caches keep the row.
        /// </summary>
        public bool SupprimerPreavis(Int64 id)
        {
            return metier.SupprimerPreavis(id);
        } // fin méthode SupprimerPreavis

        #region Méthodes ParametrageOpss
        /// <summary>
        /// Full ParametrageOps list.
        /// </summary>
        private SoltaZa.Entites.Dossier.ParametrageOps[] fParametrageOpss;

        /// <summary>
        /// Each call replaces the stored settings with a fresh load.
        /// </summary>
        public void RecupParametrageOpss()
        {
            fParametrageOpss = metier.RecupParametrageOpss();
        } // fin méthode RecupParametrageOpss

        /// <summary>
        /// Gives 0 before any load.
        /// </summary>
        public int CompterParametrageOpss()
        {
            if (fParametrageOpss == null)
                return 0;
            return fParametrageOpss.Count();
        } //fin méthode CompterParametrageOpss

        /// <summary>
        /// Returns the cached settings entity by position.
        /// </summary>
        public SoltaZa.Entites.Dossier.ParametrageOps RecupParametrageOpssParIndex(int index)
        {
            if (fParametrageOpss == null)
                return null;
            return fParametrageOpss[index];
        } // fin méthode RecupParametrageOpssParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. fParametrageOpss is not updated.
        /// </summary>
        public SoltaZa.Entites.Dossier.ParametrageOps SauverParametrageOps(SoltaZa.Entites.Dossier.ParametrageOps pOps)
        {
            return metier.SauverParametrageOps(pOps);
        } // fin méthode SauverParametrageOps

        /// <summary>
        /// Forwards the id. The cache still lists the deleted row until it is reloaded.
        /// </summary>
        public bool SupprimerParametrageOps(Int64 id)
        {
            return metier.SupprimerParametrageOps(id);
        } // fin méthode SupprimerParametrageOps

        #region Méthodes Penibilites
        /// <summary>
        /// Full Penibilite list, separate from the per-DSN list.
        /// </summary>
        private SoltaZa.Entites.Dossier.Penibilite[] fPenibilites;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupPenibilites()
        {
            fPenibilites = metier.RecupPenibilites();
        } // fin méthode RecupPenibilites

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterPenibilites()
        {
            if (fPenibilites == null)
                return 0;
            return fPenibilites.Count();
        } //fin méthode CompterPenibilites

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Penibilite RecupPenibilitesParIndex(int index)
        {
            if (fPenibilites == null)
                return null;
            return fPenibilites[index];
        } // fin méthode RecupPenibilitesParIndex
        #endregion


        #region Méthodes PenibilitesParDsnId
        /// <summary>
        /// Per-DSN Penibilite rows.
        /// </summary>
        private SoltaZa.Entites.Dossier.Penibilite[] fPenibilitesParDsnId;
        /// <summary>
        /// Stores the rows for this dsnId and drops the previous DSN's rows.
        /// </summary>
        public void RecupPenibilitesParDsnId(long dsnId)
        {
            fPenibilitesParDsnId = metier.RecupPenibilitesParDsnId(dsnId);
        } // fin méthode RecupPenibilitesParDsnId

        /// <summary>
        /// Gives 0 before a per-DSN load or for an empty result.
        /// </summary>
        public int CompterPenibilitesParDsnId()
        {
            if (fPenibilitesParDsnId == null)
                return 0;
            return fPenibilitesParDsnId.Count();
        } //fin CompterPenibilitesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Penibilite RecupPenibilitesParDsnIdParIndex(int index)
        {
            if (fPenibilitesParDsnId == null)
                return null;
            return fPenibilitesParDsnId[index];
        } // fin RecupPenibilitesParDsnIdParIndex
        #endregion

        /// <summary>
        /// Returns the inner result. Neither Penibilite cache changes.
        /// </summary>
        public SoltaZa.Entites.Dossier.Penibilite SauverPenibilite(SoltaZa.Entites.Dossier.Penibilite entite)
        {
            return metier.SauverPenibilite(entite);
        } // fin méthode SauverPenibilite

        /// <summary>
        /// Returns the inner boolean. The caches are not updated.
        /// </summary>
        public bool SupprimerPenibilite(Int64 id)
        {
            return metier.SupprimerPenibilite(id);
        } // fin méthode SupprimerPenibilite

        /// <summary>
        /// Looks up one bonus by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime RecupPrime(Int64 id)
        {
            return metier.RecupPrime(id);
        }

        #region Méthodes Primes
        /// <summary>
        /// Full bonus list. It is one of three independent bonus caches, alongside the per-DSN and
        /// per-payment lists.
        /// </summary>
        private SoltaZa.Entites.Dossier.Prime[] fPrimes;
        /// <summary>
        /// A keyed lookup with five criteria. It does not read fPrimes even though it sits in the
        /// same region.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime RecupPrimeParIndex(string typePrime, string dateDeb, string dateFin, string dateVersOrigine, long versementId)
        {
            // The four strings and the payment id reach the inner service in the same order. The
            // date strings are not parsed or checked here.
            return metier.RecupPrimeParIndex(typePrime, dateDeb, dateFin, dateVersOrigine, versementId);
        }

        /// <summary>
        /// Replaces only the full bonus list.
        /// </summary>
        public void RecupPrimes()
        {
            fPrimes = metier.RecupPrimes();
        } // fin méthode RecupPrimes

        /// <summary>
        /// Counts only the full bonus list.
        /// </summary>
        public int CompterPrimes()
        {
            if (fPrimes == null)
                return 0;
            return fPrimes.Count();
        } //fin méthode CompterPrimes

        /// <summary>
        /// Reads by position from fPrimes.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime RecupPrimesParIndex(int index)
        {
            if (fPrimes == null)
                return null;
            return fPrimes[index];
        } // fin méthode RecupPrimesParIndex
        #endregion

        #region Méthodes PrimesParDsnId
        /// <summary>
        /// Bonuses filtered on one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.Prime[] fPrimesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's bonuses.
        /// </summary>
        public void RecupPrimesParDsnId(long dsnId)
        {
            fPrimesParDsnId = metier.RecupPrimesParDsnId(dsnId);
        } // fin méthode RecupPrimesParDsnId

        /// <summary>
        /// Counts the per-DSN bonuses.
        /// </summary>
        public int CompterPrimesParDsnId()
        {
            if (fPrimesParDsnId == null)
                return 0;
            return fPrimesParDsnId.Count();
        } //fin méthode CompterPrimesParDsnId

        /// <summary>
        /// Reads the per-DSN bonus array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime RecupPrimesParDsnIdParIndex(int index)
        {
            if (fPrimesParDsnId == null)
                return null;
            return fPrimesParDsnId[index];
        } // fin méthode RecupPrimesParDsnIdParIndex
        #endregion

        #region Méthodes PrimesParVersementId
        /// <summary>
        /// Bonuses filtered on one payment, independent of the per-DSN list.
        /// </summary>
        private SoltaZa.Entites.Dossier.Prime[] fPrimesParVersementId;

        /// <summary>
        /// Replaces the per-payment bonuses with those for this versementId.
        /// </summary>
        public void RecupPrimesParVersementId(long versementId)
        {
            fPrimesParVersementId = metier.RecupPrimesParVersementId(versementId);
        } // fin méthode RecupPrimesParVersementId

        /// <summary>
        /// For example, a payment with two bonuses gives 2 here, so indexes 0 and 1 are valid.
        /// </summary>
        public int CompterPrimesParVersementId()
        {
            if (fPrimesParVersementId == null)
                return 0;
            return fPrimesParVersementId.Count();
        } //fin méthode CompterPrimesParVersementId

        /// <summary>
        /// Reads the per-payment bonus array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime RecupPrimesParVersementIdParIndex(int index)
        {
            if (fPrimesParVersementId == null)
                return null;
            return fPrimesParVersementId[index];
        } // fin méthode RecupPrimesParVersementIdParIndex
        #endregion

        /// <summary>
        /// Both arguments are forwarded unchanged. None of the three bonus caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime SauverPrime(SoltaZa.Entites.Dossier.Prime prime, bool copiePropSaisie)
        {
            return metier.SauverPrime(prime, copiePropSaisie);
        } // fin méthode SauverPrime

        /// <summary>
        /// Returns the inner boolean. The bonus caches keep the row.
        /// </summary>
        public bool SupprimerPrime(Int64 id)
        {
            return metier.SupprimerPrime(id);
        } // fin méthode SupprimerPrime


        /// <summary>
        /// Looks up one remuneration by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.Remuneration RecupRemuneration(Int64 id)
        {
            return metier.RecupRemuneration(id);
        } // fin méthode RecupRemuneration
        /// <summary>
        /// A keyed lookup on type, period, payment and service line.
        /// </summary>
        public SoltaZa.Entites.Dossier.Remuneration RecupRemunerationParIndex(string typeRem, string dateDeb, string dateFin, long versementId, long ligneServiceId)
        {
            return metier.RecupRemunerationParIndex(typeRem, dateDeb, dateFin, versementId, ligneServiceId);
        } // fin méthode RecupRemunerationParIndex

        #region Méthodes Remunerations
        /// <summary>
        /// Full remuneration list. It is one of three independent caches, alongside the per-DSN and
        /// per-payment lists.
        /// </summary>
        private SoltaZa.Entites.Dossier.Remuneration[] fRemunerations;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupRemunerations()
        {
            fRemunerations = metier.RecupRemunerations();
        } // fin méthode RecupRemunerations

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterRemunerations()
        {
            if (fRemunerations == null)
                return 0;
            return fRemunerations.Count();
        } //fin méthode CompterRemunerations

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Remuneration RecupRemunerationsParIndex(int index)
        {
            if (fRemunerations == null)
                return null;
            return fRemunerations[index];
        } // fin méthode RecupRemunerationsParIndex
        #endregion

        #region Méthodes RemunerationsParDsnId
        /// <summary>
        /// Remunerations for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.Remuneration[] fRemunerationsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupRemunerationsParDsnId(long dsnId)
        {
            fRemunerationsParDsnId = metier.RecupRemunerationsParDsnId(dsnId);
        } // fin méthode RecupRemunerationsParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterRemunerationsParDsnId()
        {
            if (fRemunerationsParDsnId == null)
                return 0;
            return fRemunerationsParDsnId.Count();
        } //fin méthode CompterRemunerationsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Remuneration RecupRemunerationsParDsnIdParIndex(int index)
        {
            if (fRemunerationsParDsnId == null)
                return null;
            return fRemunerationsParDsnId[index];
        } // fin méthode RecupRemunerationsParDsnIdParIndex
        #endregion

        #region Méthodes RemunerationsParVersementId

        /// <summary>
        /// Remunerations for one payment, held apart from the other two lists.
        /// </summary>
        private SoltaZa.Entites.Dossier.Remuneration[] fRemunerationsParVersementId;

        /// <summary>
        /// Replaces the per-payment rows with those for this versementId.
        /// </summary>
        public void RecupRemunerationsParVersementId(long versementId)
        {
            fRemunerationsParVersementId = metier.RecupRemunerationsParVersementId(versementId);
        } // fin méthode RecupRemunerationsParVersementId

        /// <summary>
        /// Counts the per-payment rows.
        /// </summary>
        public int CompterRemunerationsParVersementId()
        {
            if (fRemunerationsParVersementId == null)
                return 0;
            return fRemunerationsParVersementId.Count();
        } //fin méthode CompterRemunerationsParVersementId

        /// <summary>
        /// Reads the per-payment array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Remuneration RecupRemunerationsParVersementIdParIndex(int index)
        {
            if (fRemunerationsParVersementId == null)
                return null;
            return fRemunerationsParVersementId[index];
        } // fin méthode RecupRemunerationsParVersementIdParIndex
        #endregion

        /// <summary>
        /// The flag and the entity are forwarded. None of the remuneration caches is updated.
        /// </summary>
        public SoltaZa.Entites.Dossier.Remuneration SauverRemuneration(SoltaZa.Entites.Dossier.Remuneration rem, bool copiePropSaisie)
        {
            return metier.SauverRemuneration(rem, copiePropSaisie);
        } // fin méthode SauverRemuneration

        /// <summary>
        /// Returns the inner boolean. The cached lists keep the row.
        /// </summary>
        public bool SupprimerRemuneration(Int64 id)
        {
            return metier.SupprimerRemuneration(id);
        } // fin méthode SupprimerRemuneration

        /// <summary>
        /// Looks up one gross income row by id.
        /// </summary>
        public SoltaZa.Entites.Dossier.RevenuBrut RecupRevenuBrut(Int64 id)
        {
            return metier.RecupRevenuBrut(id);
        } // fin méthode RecupRevenuBrut
        /// <summary>
        /// A keyed lookup on type, period and payment.
        /// </summary>
        public SoltaZa.Entites.Dossier.RevenuBrut RecupRevenuBrutParIndex(string typeRev, string dateDeb, string dateFin, long versementId)
        {
            return metier.RecupRevenuBrutParIndex(typeRev, dateDeb, dateFin, versementId);
        } // fin méthode RecupRevenuBrutParIndex

        #region Méthodes RevenuBruts
        /// <summary>
        /// Full RevenuBrut list, alongside separate per-DSN and per-payment caches.
        /// </summary>
        private SoltaZa.Entites.Dossier.RevenuBrut[] fRevenuBruts;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupRevenuBruts()
        {
            fRevenuBruts = metier.RecupRevenuBruts();
        } // fin méthode RecupRevenuBruts

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterRevenuBruts()
        {
            if (fRevenuBruts == null)
                return 0;
            return fRevenuBruts.Count();
        } //fin méthode CompterRevenuBruts

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.RevenuBrut RecupRevenuBrutsParIndex(int index)
        {
            if (fRevenuBruts == null)
                return null;
            return fRevenuBruts[index];
        } // fin méthode RecupRevenuBrutsParIndex
        #endregion


        #region Méthodes RevenuBrutsParDsnId
        /// <summary>
        /// RevenuBrut rows for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.RevenuBrut[] fRevenuBrutsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupRevenuBrutsParDsnId(long dsnId)
        {
            fRevenuBrutsParDsnId = metier.RecupRevenuBrutsParDsnId(dsnId);
        } // fin méthode RecupRevenuBrutsParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterRevenuBrutsParDsnId()
        {
            if (fRevenuBrutsParDsnId == null)
                return 0;
            return fRevenuBrutsParDsnId.Count();
        } //fin méthode CompterRevenuBrutsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.RevenuBrut RecupRevenuBrutsParDsnIdParIndex(int index)
        {
            if (fRevenuBrutsParDsnId == null)
                return null;
            return fRevenuBrutsParDsnId[index];
        } // fin méthode RecupRevenuBrutsParDsnIdParIndex
        #endregion

        #region Méthodes RevenuBrutsParVersementId
        /// <summary>
        /// RevenuBrut rows for one payment.
        /// </summary>
        private SoltaZa.Entites.Dossier.RevenuBrut[] fRevenuBrutsParVersementId;

        /// <summary>
        /// Replaces the per-payment rows.
        /// </summary>
        public void RecupRevenuBrutsParVersementId(long versementId)
        {
            fRevenuBrutsParVersementId = metier.RecupRevenuBrutsParVersementId(versementId);
        } // fin méthode RecupRevenuBrutsParVersementId

        /// <summary>
        /// Counts the per-payment rows.
        /// </summary>
        public int CompterRevenuBrutsParVersementId()
        {
            if (fRevenuBrutsParVersementId == null)
                return 0;
            return fRevenuBrutsParVersementId.Count();
        } //fin méthode CompterRevenuBrutsParVersementId

        /// <summary>
        /// Reads the per-payment array.
        /// </summary>
        public SoltaZa.Entites.Dossier.RevenuBrut RecupRevenuBrutsParVersementIdParIndex(int index)
        {
            if (fRevenuBrutsParVersementId == null)
                return null;
            return fRevenuBrutsParVersementId[index];
        } // fin méthode RecupRevenuBrutsParVersementIdParIndex
        #endregion

        /// <summary>
        /// Forwards the entity and the flag. None of the three RevenuBrut caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.RevenuBrut SauverRevenuBrut(SoltaZa.Entites.Dossier.RevenuBrut revenu, bool copiePropSaisie)
        {
            return metier.SauverRevenuBrut(revenu, copiePropSaisie);
        } // fin méthode SauverRevenuBrut

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerRevenuBrut(Int64 id)
        {
            return metier.SupprimerRevenuBrut(id);
        } // fin méthode SupprimerRevenuBrut

        /// <summary>
        /// Looks up one employee by row id. RecupSalarieParIndex looks up by code instead.
        /// </summary>
        public SoltaZa.Entites.Dossier.Salarie RecupSalarie(Int64 id)
        {
            return metier.RecupSalarie(id);
        } // fin méthode RecupSalarie
        /// <summary>
        /// A keyed lookup by employee code.
        /// </summary>
        public SoltaZa.Entites.Dossier.Salarie RecupSalarieParIndex(string code)
        {
            return metier.RecupSalarieParIndex(code);
        } // fin méthode RecupSalarieParIndex

        #region Méthodes Salaries
        /// <summary>
        /// Full employee list.
        /// </summary>
        private SoltaZa.Entites.Dossier.Salarie[] fSalaries;

        /// <summary>
        /// Replaces the stored employees with a fresh load.
        /// </summary>
        public void RecupSalaries()
        {
            fSalaries = metier.RecupSalaries();
        } // fin méthode RecupSalaries

        /// <summary>
        /// Counts the stored employees, or gives 0 before a load.
        /// </summary>
        public int CompterSalaries()
        {
            if (fSalaries == null)
                return 0;
            return fSalaries.Count();
        } //fin méthode CompterSalaries

        /// <summary>
        /// Reads a stored employee by position.
        /// </summary>
        public SoltaZa.Entites.Dossier.Salarie RecupSalariesParIndex(int index)
        {
            if (fSalaries == null)
                return null;
            return fSalaries[index];
        } // fin méthode RecupSalariesParIndex
        #endregion
        /// <summary>
        /// Saves through the inner service. fSalaries is not updated.
        /// </summary>
        public SoltaZa.Entites.Dossier.Salarie SauverSalarie(SoltaZa.Entites.Dossier.Salarie sal)
        {
            return metier.SauverSalarie(sal);
        } // fin méthode SauverSalarie

        /// <summary>
        /// Returns the inner boolean. The employee cache keeps the row.
        /// </summary>
        public bool SupprimerSalarie(Int64 id)
        {
            return metier.SupprimerSalarie(id);
        } // fin méthode SupprimerSalarie

        /// <summary>
        /// Looks up one suspension by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.SuspensionTravail RecupSuspensionTravail(Int64 id)
        {
            return metier.RecupSuspensionTravail(id);
        } // fin méthode RecupSuspensionTravail

        /// <summary>
        /// A keyed lookup on period bounds and contract id.
        /// </summary>
        public SoltaZa.Entites.Dossier.SuspensionTravail RecupSuspensionTravailParIndex(string dateDeb, string dateFin, Int64 idContrat)
        {
            return metier.RecupSuspensionTravailParIndex(dateDeb, dateFin, idContrat);
        } // fin méthode RecupSuspensionTravailParIndex

        #region Méthodes SuspensionTravails
        /// <summary>
        /// Full SuspensionTravail list.
        /// </summary>
        private SoltaZa.Entites.Dossier.SuspensionTravail[] fSuspensionTravails;

        /// <summary>
        /// Replaces the stored suspensions.
        /// </summary>
        public void RecupSuspensionTravails()
        {
            fSuspensionTravails = metier.RecupSuspensionTravails();
        } // fin méthode RecupSuspensionTravails

        /// <summary>
        /// Counts the stored suspensions.
        /// </summary>
        public int CompterSuspensionTravails()
        {
            if (fSuspensionTravails == null)
                return 0;
            return fSuspensionTravails.Count();
        } //fin méthode CompterSuspensionTravails

        /// <summary>
        /// Reads a stored suspension by position.
        /// </summary>
        public SoltaZa.Entites.Dossier.SuspensionTravail RecupSuspensionTravailsParIndex(int index)
        {
            if (fSuspensionTravails == null)
                return null;
            return fSuspensionTravails[index];
        } // fin méthode RecupSuspensionTravailsParIndex
        #endregion

        /// <summary>
        /// Saves through the inner service. fSuspensionTravails is unchanged.
        /// </summary>
        public SoltaZa.Entites.Dossier.SuspensionTravail SauverSuspensionTravail(SoltaZa.Entites.Dossier.SuspensionTravail suspension)
        {
            return metier.SauverSuspensionTravail(suspension);
        } // fin méthode SauverSuspensionTravail

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerSuspensionTravail(Int64 id)
        {
            return metier.SupprimerSuspensionTravail(id);
        } // fin méthode SupprimerSuspensionTravail

        #region Méthodes TempsPartielTheras
        /// <summary>
        /// Full TempsPartielThera list, separate from the per-DSN list.
        /// </summary>
        private SoltaZa.Entites.Dossier.TempsPartielThera[] fTempsPartielTheras;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupTempsPartielTheras()
        {
            fTempsPartielTheras = metier.RecupTempsPartielTheras();
        } // fin méthode RecupTempsPartielTheras

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterTempsPartielTheras()
        {
            if (fTempsPartielTheras == null)
                return 0;
            return fTempsPartielTheras.Count();
        } //fin méthode CompterTempsPartielTheras

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.TempsPartielThera RecupTempsPartielTherasParIndex(int index)
        {
            if (fTempsPartielTheras == null)
                return null;
            return fTempsPartielTheras[index];
        } // fin méthode RecupTempsPartielTherasParIndex
        #endregion


        #region Méthodes TempsPartielTherasParDsnId
        /// <summary>
        /// TempsPartielThera rows for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.TempsPartielThera[] fTempsPartielTherasParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupTempsPartielTherasParDsnId(long dsnId)
        {
            fTempsPartielTherasParDsnId = metier.RecupTempsPartielTherasParDsnId(dsnId);
        } // fin méthode RecupTempsPartielTherasParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterTempsPartielTherasParDsnId()
        {
            if (fTempsPartielTherasParDsnId == null)
                return 0;
            return fTempsPartielTherasParDsnId.Count();
        } //fin méthode CompterTempsPartielTherasParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.TempsPartielThera RecupTempsPartielTherasParDsnIdParIndex(int index)
        {
            if (fTempsPartielTherasParDsnId == null)
                return null;
            return fTempsPartielTherasParDsnId[index];
        } // fin méthode RecupTempsPartielTherasParDsnIdParIndex
        #endregion


        /// <summary>
        /// Both arguments are forwarded. Neither TempsPartielThera cache is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.TempsPartielThera SauverTempsPartielThera(SoltaZa.Entites.Dossier.TempsPartielThera entite, bool copiePropSaisie)
        {
            return metier.SauverTempsPartielThera(entite, copiePropSaisie);
        } // fin méthode SauverTempsPartielThera

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerTempsPartielThera(Int64 id)
        {
            return metier.SupprimerTempsPartielThera(id);
        } // fin méthode SupprimerTempsPartielThera
        #region Méthodes DeclarationSuspensionTravails
        /// <summary>
        /// Full DeclarationSuspensionTravail list.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] fDeclarationSuspensionTravails;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupDeclarationSuspensionTravails()
        {
            fDeclarationSuspensionTravails = metier.RecupDeclarationSuspensionTravails();
        } // fin méthode RecupDeclarationSuspensionTravails

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterDeclarationSuspensionTravails()
        {
            if (fDeclarationSuspensionTravails == null)
                return 0;
            return fDeclarationSuspensionTravails.Count();
        } //fin méthode CompterDeclarationSuspensionTravails

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail RecupDeclarationSuspensionTravailsParIndex(int index)
        {
            if (fDeclarationSuspensionTravails == null)
                return null;
            return fDeclarationSuspensionTravails[index];
        } // fin méthode RecupDeclarationSuspensionTravailsParIndex
        #endregion

        #region Méthodes DeclarationSuspensionTravailsParDsnId
        /// <summary>
        /// Per-DSN suspension declarations.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationSuspensionTravail[] fDeclarationSuspensionTravailsParDsnId;

        /// <summary>
        /// Overwrites the per-DSN declarations with those for this dsnId.
        /// </summary>
        public void RecupDeclarationSuspensionTravailsParDsnId(long dsnId)
        {
            fDeclarationSuspensionTravailsParDsnId = metier.RecupDeclarationSuspensionTravailsParDsnId(dsnId);
        } // fin méthode RecupDeclarationSuspensionTravailsParDsnId

        /// <summary>
        /// Counts the per-DSN declarations.
        /// </summary>
        public int CompterDeclarationSuspensionTravailsParDsnId()
        {
            if (fDeclarationSuspensionTravailsParDsnId == null)
                return 0;
            return fDeclarationSuspensionTravailsParDsnId.Count();
        } //fin méthode CompterDeclarationSuspensionTravailsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail RecupDeclarationSuspensionTravailsParDsnIdParIndex(int index)
        {
            if (fDeclarationSuspensionTravailsParDsnId == null)
                return null;
            return fDeclarationSuspensionTravailsParDsnId[index];
        } // fin méthode RecupDeclarationSuspensionTravailsParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. Both declaration caches stay as they were.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationSuspensionTravail SauverDeclarationSuspensionTravail(SoltaZa.Entites.Dossier.DeclarationSuspensionTravail dst)
        {
            return metier.SauverDeclarationSuspensionTravail(dst);
        } // fin méthode SauverDeclarationSuspensionTravail

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerDeclarationSuspensionTravail(Int64 id)
        {
            return metier.SupprimerDeclarationSuspensionTravail(id);
        } // fin méthode SupprimerDeclarationSuspensionTravail

        /// <summary>
        /// Looks up one VersementOps row by id.
        /// </summary>
        public SoltaZa.Entites.Dossier.VersementOps RecupVersementOps(Int64 id)
        {
            return metier.RecupVersementOps(id);
        } // fin méthode RecupVersementOps


        #region Méthodes VersementOpss
        /// <summary>
        /// Full VersementOps list.
        /// </summary>
        private SoltaZa.Entites.Dossier.VersementOps[] fVersementOpss;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupVersementOpss()
        {
            fVersementOpss = metier.RecupVersementOpss();
        } // fin méthode RecupVersementOpss

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterVersementOpss()
        {
            if (fVersementOpss == null)
                return 0;
            return fVersementOpss.Count();
        } //fin méthode CompterVersementOpss

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.VersementOps RecupVersementOpssParIndex(int index)
        {
            if (fVersementOpss == null)
                return null;
            return fVersementOpss[index];
        } // fin méthode RecupVersementOpssParIndex
        #endregion


        #region Méthodes VersementOpssParDsnId
        /// <summary>
        /// VersementOps rows for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.VersementOps[] fVersementOpssParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupVersementOpssParDsnId(long dsnId)
        {
            fVersementOpssParDsnId = metier.RecupVersementOpssParDsnId(dsnId);
        } // fin méthode RecupVersementOpssParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterVersementOpssParDsnId()
        {
            if (fVersementOpssParDsnId == null)
                return 0;
            return fVersementOpssParDsnId.Count();
        } //fin méthode CompterVersementOpssParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.VersementOps RecupVersementOpssParDsnIdParIndex(int index)
        {
            if (fVersementOpssParDsnId == null)
                return null;
            return fVersementOpssParDsnId[index];
        } // fin méthode RecupVersementOpssParDsnIdParIndex
        #endregion


        /// <summary>
        /// Forwards the entity and the flag. Neither VersementOps cache is updated.
        /// </summary>
        public SoltaZa.Entites.Dossier.VersementOps SauverVersementOps(SoltaZa.Entites.Dossier.VersementOps versement, bool copiePropSaisie)
        {
            return metier.SauverVersementOps(versement, copiePropSaisie);
        } // fin méthode SauverVersementOps

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerVersementOps(Int64 id)
        {
            return metier.SupprimerVersementOps(id);
        } // fin méthode SupprimerVersementOps


        /// <summary>
        /// Looks up one control result by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.ResultatCtrl RecupResultatCtrl(Int64 id)
        {
            return metier.RecupResultatCtrl(id);
        } // fin méthode RecupResultatCtrl

        #region Méthodes ResultatCtrls
        /// <summary>
        /// Full ResultatCtrl list.
        /// </summary>
        private SoltaZa.Entites.Dossier.ResultatCtrl[] fResultatCtrls;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupResultatCtrls()
        {
            fResultatCtrls = metier.RecupResultatCtrls();
        } // fin méthode RecupResultatCtrls

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterResultatCtrls()
        {
            if (fResultatCtrls == null)
                return 0;
            return fResultatCtrls.Count();
        } //fin méthode CompterResultatCtrls

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.ResultatCtrl RecupResultatCtrlsParIndex(int index)
        {
            if (fResultatCtrls == null)
                return null;
            return fResultatCtrls[index];
        } // fin méthode RecupResultatCtrlsParIndex
        #endregion


        #region Méthodes ResultatCtrlsParDsnId
        /// <summary>
        /// Control results for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.ResultatCtrl[] fResultatCtrlsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's results.
        /// </summary>
        public void RecupResultatCtrlsParDsnId(long dsnId)
        {
            fResultatCtrlsParDsnId = metier.RecupResultatCtrlsParDsnId(dsnId);
        } // fin méthode RecupResultatCtrlsParDsnId

        /// <summary>
        /// Counts the per-DSN results.
        /// </summary>
        public int CompterResultatCtrlsParDsnId()
        {
            if (fResultatCtrlsParDsnId == null)
                return 0;
            return fResultatCtrlsParDsnId.Count();
        } //fin méthode CompterResultatCtrlsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.ResultatCtrl RecupResultatCtrlsParDsnIdParIndex(int index)
        {
            if (fResultatCtrlsParDsnId == null)
                return null;
            return fResultatCtrlsParDsnId[index];
        } // fin méthode RecupResultatCtrlsParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. The result caches are not refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.ResultatCtrl SauverResultatCtrl(SoltaZa.Entites.Dossier.ResultatCtrl resultat)
        {
            return metier.SauverResultatCtrl(resultat);
        } // fin méthode SauverResultatCtrl

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerResultatCtrl(Int64 id)
        {
            return metier.SupprimerResultatCtrl(id);
        } // fin méthode SupprimerResultatCtrl

        #region Méthodes DeclarationContrats
        /// <summary>
        /// Full DeclarationContrat list.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationContrat[] fDeclarationContrats;
        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupDeclarationContrats()
        {
            fDeclarationContrats = metier.RecupDeclarationContrats();
        } // fin méthode RecupDeclarationContrats

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterDeclarationContrats()
        {
            if (fDeclarationContrats == null)
                return 0;
            return fDeclarationContrats.Count();
        } //fin méthode CompterDeclarationContrats

        /// <summary>
        /// Reads by position. RecupDeclarationContratParIndex, by contrast, takes a contract and a
        /// DSN.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationContrat RecupDeclarationContratsParIndex(int index)
        {
            if (fDeclarationContrats == null)
                return null;
            return fDeclarationContrats[index];
        } // fin méthode RecupDeclarationContratsParIndex
        #endregion

        #region Méthodes DeclarationContratsParDsnId
        /// <summary>
        /// Contract declarations for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationContrat[] fDeclarationContratsParDsnId;
        /// <summary>
        /// Keeps only the latest dsnId's declarations.
        /// </summary>
        public void RecupDeclarationContratsParDsnId(long dsnId)
        {
            fDeclarationContratsParDsnId = metier.RecupDeclarationContratsParDsnId(dsnId);
        } // fin méthode RecupDeclarationContratsParDsnId

        /// <summary>
        /// Counts the per-DSN declarations.
        /// </summary>
        public int CompterDeclarationContratsParDsnId()
        {
            if (fDeclarationContratsParDsnId == null)
                return 0;
            return fDeclarationContratsParDsnId.Count();
        } //fin méthode CompterDeclarationContratsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationContrat RecupDeclarationContratsParDsnIdParIndex(int index)
        {
            if (fDeclarationContratsParDsnId == null)
                return null;
            return fDeclarationContratsParDsnId[index];
        } // fin méthode RecupDeclarationContratsParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saves one contract declaration. Neither DeclarationContrat cache changes.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationContrat SauverDeclarationContrat(SoltaZa.Entites.Dossier.DeclarationContrat d)
        {
            return metier.SauverDeclarationContrat(d);
        } // fin méthode SauverDeclarationContrat


        #region Méthodes DeclarationSalaries
        /// <summary>
        /// Full DeclarationSalarie list.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationSalarie[] fDeclarationSalaries;
        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupDeclarationSalaries()
        {
            fDeclarationSalaries = metier.RecupDeclarationSalaries();
        } // fin méthode RecupDeclarationSalaries

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterDeclarationSalaries()
        {
            if (fDeclarationSalaries == null)
                return 0;
            return fDeclarationSalaries.Count();
        } //fin méthode CompterDeclarationSalaries

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationSalarie RecupDeclarationSalariesParIndex(int index)
        {
            if (fDeclarationSalaries == null)
                return null;
            return fDeclarationSalaries[index];
        } // fin méthode RecupDeclarationSalariesParIndex
        #endregion

        #region Méthodes DeclarationSalariesParDsnId
        /// <summary>
        /// Employee declarations for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationSalarie[] fDeclarationSalariesParDsnId;
        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupDeclarationSalariesParDsnId(long dsnId)
        {
            fDeclarationSalariesParDsnId = metier.RecupDeclarationSalariesParDsnId(dsnId);
        } // fin méthode RecupDeclarationSalariesParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterDeclarationSalariesParDsnId()
        {
            if (fDeclarationSalariesParDsnId == null)
                return 0;
            return fDeclarationSalariesParDsnId.Count();
        } //fin méthode CompterDeclarationSalariesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationSalarie RecupDeclarationSalariesParDsnIdParIndex(int index)
        {
            if (fDeclarationSalariesParDsnId == null)
                return null;
            return fDeclarationSalariesParDsnId[index];
        } // fin méthode RecupDeclarationSalariesParDsnIdParIndex
        #endregion

        /// <summary>
        /// A keyed lookup of the contract declaration for one contract within one DSN.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationContrat RecupDeclarationContratParIndex(Int64 contratId, Int64 dsnId)
        {
            return metier.RecupDeclarationContratParIndex(contratId, dsnId);
        } // fin méthode RecupDeclarationContratParIndex

        /// <summary>
        /// Saves one employee declaration. The two DeclarationSalarie caches are not refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationSalarie SauverDeclarationSalarie(SoltaZa.Entites.Dossier.DeclarationSalarie d)
        {
            return metier.SauverDeclarationSalarie(d);
        } // fin méthode SauverDeclarationSalarie

        #region Méthodes ListeDeclarationModifContratsParDsnId
        /// <summary>
        /// Modification rows for one DSN, separate from the per-declaration list below.
        /// </summary>
        private SoltaZa.Entites.Dossier.ListeDeclarationModifContrat[] fListeDeclarationModifContratsParDsnId;
        /// <summary>
        /// Replaces the per-DSN modification rows.
        /// </summary>
        public void RecupListeDeclarationModifContratsParDsnId(long dsnId)
        {
            fListeDeclarationModifContratsParDsnId = metier.RecupListeDeclarationModifContratsParDsnId(dsnId);
        } // fin méthode RecupListeDeclarationModifContratsParDsnId

        /// <summary>
        /// Counts the per-DSN modification rows.
        /// </summary>
        public int CompterListeDeclarationModifContratsParDsnId()
        {
            if (fListeDeclarationModifContratsParDsnId == null)
                return 0;
            return fListeDeclarationModifContratsParDsnId.Count();
        } //fin méthode CompterListeDeclarationModifContratsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.ListeDeclarationModifContrat RecupListeDeclarationModifContratsParDsnIdParIndex(int index)
        {
            if (fListeDeclarationModifContratsParDsnId == null)
                return null;
            return fListeDeclarationModifContratsParDsnId[index];
        } // fin méthode RecupListeDeclarationModifContratsParDsnIdParIndex
        #endregion

        #region Méthodes ListeDeclarationModifContrats
        /// <summary>
        /// Modification rows for one contract declaration. The name carries no suffix, but the
        /// loader takes an id.
        /// </summary>
        private SoltaZa.Entites.Dossier.ListeDeclarationModifContrat[] fListeDeclarationModifContrats;
        /// <summary>
        /// Keeps only the latest declarationContratId's rows. For example, loading declaration 4
        /// after declaration 3 drops declaration 3's rows.
        /// </summary>
        public void RecupListeDeclarationModifContrats(long declarationContratId)
        {
            fListeDeclarationModifContrats = metier.RecupListeDeclarationModifContrats(declarationContratId);
        } // fin méthode RecupListeDeclarationModifContrats

        /// <summary>
        /// Counts the rows for the last declaration loaded.
        /// </summary>
        public int CompterListeDeclarationModifContrats()
        {
            if (fListeDeclarationModifContrats == null)
                return 0;
            return fListeDeclarationModifContrats.Count();
        } //fin méthode CompterListeDeclarationModifContrats

        /// <summary>
        /// Reads the per-declaration array.
        /// </summary>
        public SoltaZa.Entites.Dossier.ListeDeclarationModifContrat RecupListeDeclarationModifContratsParIndex(int index)
        {
            if (fListeDeclarationModifContrats == null)
                return null;
            return fListeDeclarationModifContrats[index];
        } // fin méthode RecupListeDeclarationModifContratsParIndex
        #endregion

        /// <summary>
        /// The array overload returns nothing. Unlike other array saves here, its result is not
        /// kept in any field.
        /// </summary>
        public void SauverListeDeclarationModifContrats(SoltaZa.Entites.Dossier.ListeDeclarationModifContrat[] d)
        {
            // The array goes to the inner service, and nothing comes back to the caller.
            metier.SauverListeDeclarationModifContrats(d);
        } // fin méthode SauverListeDeclarationModifContrats

        /// <summary>
        /// The single-entity overload forwards to the same inner method name and also returns
        /// nothing.
        /// </summary>
        public void SauverListeDeclarationModifContrats(SoltaZa.Entites.Dossier.ListeDeclarationModifContrat d)
        {
            // The compiler chooses between this and the array overload by argument type. A bare
            // null literal fits both and needs a cast.
            metier.SauverListeDeclarationModifContrats(d);
        } // fin méthode SauverListeDeclarationModifContrats

        /// <summary>
        /// The parameter is a contract declaration id, so this removes the modification lines
        /// linked to that declaration, not one row by its own id.
        /// </summary>
        public bool SupprimerListeDeclarationModifContrat(Int64 declarationContratId)
        {
            return metier.SupprimerListeDeclarationModifContrat(declarationContratId);
        } // fin méthode SupprimerListeDeclarationModifContrat

        #region Méthodes DeclarationModifSalaries
        /// <summary>
        /// Full DeclarationModifSalarie list.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationModifSalarie[] fDeclarationModifSalaries;
        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupDeclarationModifSalaries()
        {
            fDeclarationModifSalaries = metier.RecupDeclarationModifSalaries();
        } // fin méthode RecupDeclarationModifSalaries

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterDeclarationModifSalaries()
        {
            if (fDeclarationModifSalaries == null)
                return 0;
            return fDeclarationModifSalaries.Count();
        } //fin méthode CompterDeclarationModifSalaries

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie RecupDeclarationModifSalariesParIndex(int index)
        {
            if (fDeclarationModifSalaries == null)
                return null;
            return fDeclarationModifSalaries[index];
        } // fin méthode RecupDeclarationModifSalariesParIndex
        #endregion


        #region Méthodes DeclarationModifSalariesParDsnId
        /// <summary>
        /// Employee modification rows for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationModifSalarie[] fDeclarationModifSalariesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupDeclarationModifSalariesParDsnId(long dsnId)
        {
            fDeclarationModifSalariesParDsnId = metier.RecupDeclarationModifSalariesParDsnId(dsnId);
        } // fin méthode RecupDeclarationModifSalariesParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterDeclarationModifSalariesParDsnId()
        {
            if (fDeclarationModifSalariesParDsnId == null)
                return 0;
            return fDeclarationModifSalariesParDsnId.Count();
        } //fin méthode CompterDeclarationModifSalariesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie RecupDeclarationModifSalariesParDsnIdParIndex(int index)
        {
            if (fDeclarationModifSalariesParDsnId == null)
                return null;
            return fDeclarationModifSalariesParDsnId[index];
        } // fin méthode RecupDeclarationModifSalariesParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. Neither cache is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationModifSalarie SauverDeclarationModifSalarie(SoltaZa.Entites.Dossier.DeclarationModifSalarie entite)
        {
            return metier.SauverDeclarationModifSalarie(entite);
        } // fin méthode SauverDeclarationModifSalarie

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerDeclarationModifSalarie(Int64 id)
        {
            return metier.SupprimerDeclarationModifSalarie(id);
        } // fin méthode SupprimerDeclarationModifSalarie


        #region Méthodes DeclarationDestinataires
        /// <summary>
        /// Full DeclarationDestinataire list.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationDestinataire[] fDeclarationDestinataires;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupDeclarationDestinataires()
        {
            fDeclarationDestinataires = metier.RecupDeclarationDestinataires();
        } // fin méthode RecupDeclarationDestinataires

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterDeclarationDestinataires()
        {
            if (fDeclarationDestinataires == null)
                return 0;
            return fDeclarationDestinataires.Count();
        } //fin méthode CompterDeclarationDestinataires

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationDestinataire RecupDeclarationDestinatairesParIndex(int index)
        {
            if (fDeclarationDestinataires == null)
                return null;
            return fDeclarationDestinataires[index];
        } // fin méthode RecupDeclarationDestinatairesParIndex
        #endregion


        #region Méthodes DeclarationDestinatairesParDsnId
        /// <summary>
        /// Recipients for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationDestinataire[] fDeclarationDestinatairesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's recipients.
        /// </summary>
        public void RecupDeclarationDestinatairesParDsnId(long dsnId)
        {
            fDeclarationDestinatairesParDsnId = metier.RecupDeclarationDestinatairesParDsnId(dsnId);
        } // fin méthode RecupDeclarationDestinatairesParDsnId

        /// <summary>
        /// Counts the per-DSN recipients.
        /// </summary>
        public int CompterDeclarationDestinatairesParDsnId()
        {
            if (fDeclarationDestinatairesParDsnId == null)
                return 0;
            return fDeclarationDestinatairesParDsnId.Count();
        } //fin méthode CompterDeclarationDestinatairesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationDestinataire RecupDeclarationDestinatairesParDsnIdParIndex(int index)
        {
            if (fDeclarationDestinatairesParDsnId == null)
                return null;
            return fDeclarationDestinatairesParDsnId[index];
        } // fin méthode RecupDeclarationDestinatairesParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. The recipient caches are unchanged.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationDestinataire SauverDeclarationDestinataire(SoltaZa.Entites.Dossier.DeclarationDestinataire entite)
        {
            return metier.SauverDeclarationDestinataire(entite);
        } // fin méthode SauverDeclarationDestinataire

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerDeclarationDestinataire(Int64 id)
        {
            return metier.SupprimerDeclarationDestinataire(id);
        } // fin méthode SupprimerDeclarationDestinataire


        #region Méthodes Caisses
        /// <summary>
        /// Full Caisse list. It is the cache that SauverCaisse and SupprimerCaisse, near the top,
        /// leave untouched.
        /// </summary>
        private SoltaZa.Entites.Dossier.Caisse[] fCaisses;

        /// <summary>
        /// Replaces the stored funds with a fresh load.
        /// </summary>
        public void RecupCaisses()
        {
            fCaisses = metier.RecupCaisses();
        } // fin méthode RecupCaisses

        /// <summary>
        /// Counts the stored funds.
        /// </summary>
        public int CompterCaisses()
        {
            if (fCaisses == null)
                return 0;
            return fCaisses.Count();
        } //fin méthode CompterCaisses

        /// <summary>
        /// Reads a stored fund by position. RecupCaisse(id) is the keyed lookup.
        /// </summary>
        public SoltaZa.Entites.Dossier.Caisse RecupCaissesParIndex(int index)
        {
            if (fCaisses == null)
                return null;
            return fCaisses[index];
        } // fin méthode RecupCaissesParIndex
        #endregion


        /// <summary>
        /// Opens the dossier database over MySQL. The credentials are forwarded unchanged and are
        /// not stored in this class.
        /// </summary>
        public void CreerConnexionMySqlDossier(string adresseBase, string nomBase, string utilisateur, string motDePasse, string description, string structure)
        {
            // The six strings go to the inner service in the same order. A swapped argument, such
            // as the database name in the address slot, is not detected here.
            metier.CreerConnexionMySqlDossier(adresseBase, nomBase, utilisateur, motDePasse, description, structure);
        } // fin méthode CreerConnexionMySqlDossier

        /// <summary>
        /// Opens the shared standard database over MySQL.
        /// </summary>
        public void CreerConnexionMySqlCommunStd(string adresseBase, string nomBase, string utilisateur, string motDePasse)
        {
            // The four strings are forwarded in order. Nothing is kept here, so reconnecting means
            // passing the same values again.
            metier.CreerConnexionMySqlCommunStd(adresseBase, nomBase, utilisateur, motDePasse);
        } // fin méthode CreerConnexionMySqlCommunStd

        /// <summary>
        /// Jet alternative for the dossier database, located by folder paths.
        /// </summary>
        public void CreerConnexionJetDossier(string repertoireDossier, string repertoireIni)
        {
            // The folder paths are forwarded as given. This class does not check that they exist.
            metier.CreerConnexionJetDossier(repertoireDossier, repertoireIni);
        } // fin méthode CreerConnexionJetDossier

        /// <summary>
        /// Jet alternative for the shared standard database.
        /// </summary>
        public void CreerConnexionJetCommunStd(string repertoireCommun)
        {
            // Forwards one folder path as given.
            metier.CreerConnexionJetCommunStd(repertoireCommun);
        } // fin méthode CreerConnexionJetCommunStd

        /// <summary>
        /// Closes connections through the inner service. The cached arrays in this class are not
        /// cleared and still answer count and index calls afterwards.
        /// </summary>
        public void Deconnecter()
        {
            // Takes no argument. Whichever MySQL or Jet connections were opened, closing them is
            // left to the inner service.
            metier.Deconnecter();
        } // fin méthode Deconnecter


        /// <summary>
        /// Numeric-id overload. Passing an Int64 or long value selects this one.
        /// </summary>
        public SoltaZa.Entites.Standard.DsnControle RecupDsnControle(Int64 id)
        {
            return metier.RecupDsnControle(id);
        } // fin méthode RecupDsnControle
        /// <summary>
        /// Overload keyed on a segment string instead of the numeric id.
        /// </summary>
        public SoltaZa.Entites.Standard.DsnControle RecupDsnControle(string dcSegment)
        {
            // A bare null literal resolves to this string overload, because null cannot convert to
            // Int64.
            return metier.RecupDsnControle(dcSegment);
        } // fin méthode RecupDsnControle

        #region Méthodes DsnControles
        /// <summary>
        /// Full control list, separate from the per-phase list and the saved list.
        /// </summary>
        private SoltaZa.Entites.Standard.DsnControle[] fDsnControles;

        /// <summary>
        /// Replaces only fDsnControles.
        /// </summary>
        public void RecupDsnControles()
        {
            fDsnControles = metier.RecupDsnControles();
        } // fin méthode RecupDsnControles

        /// <summary>
        /// Not affected by RecupDsnControlesParPhase, which fills its own array.
        /// </summary>
        public int CompterDsnControles()
        {
            if (fDsnControles == null)
                return 0;
            return fDsnControles.Count();
        } //fin méthode CompterDsnControles

        /// <summary>
        /// Reads from the full control list.
        /// </summary>
        public SoltaZa.Entites.Standard.DsnControle RecupDsnControlesParIndex(int index)
        {
            if (fDsnControles == null)
                return null;
            return fDsnControles[index];
        } // fin méthode RecupDsnControlesParIndex
        #endregion


        /// <summary>
        /// Acts on stored controls through the inner service. fDsnControles keeps any previously
        /// loaded array until RecupDsnControles is called again.
        /// </summary>
        public void ViderDsnControles()
        {
            metier.ViderDsnControles();
        } // fin méthode ViderDsnControles

        #region Méthodes DsnControlesParPhase
        /// <summary>
        /// Controls for one phase.
        /// </summary>
        private SoltaZa.Entites.Standard.DsnControle[] fDsnControlesParPhase;

        /// <summary>
        /// The phase int is forwarded unchanged. For example, loading phase 1 and then phase 2
        /// leaves only phase 2's controls here.
        /// </summary>
        public void RecupDsnControlesParPhase(int phase)
        {
            fDsnControlesParPhase = metier.RecupDsnControlesParPhase(phase);
        } // fin méthode RecupDsnControlesParPhase

        /// <summary>
        /// Counts the controls from the last phase load.
        /// </summary>
        public int CompterDsnControlesParPhase()
        {
            if (fDsnControlesParPhase == null)
                return 0;
            return fDsnControlesParPhase.Count();
        } //fin méthode CompterDsnControlesParPhase

        /// <summary>
        /// Reads the per-phase array.
        /// </summary>
        public SoltaZa.Entites.Standard.DsnControle RecupDsnControlesParPhaseParIndex(int index)
        {
            if (fDsnControlesParPhase == null)
                return null;
            return fDsnControlesParPhase[index];
        } // fin méthode RecupDsnControlesParPhaseParIndex
        #endregion

        #region Méthodes SauverDsnControles
        /// <summary>
        /// Result of the last array save of controls. It is separate from both read caches.
        /// </summary>
        private SoltaZa.Entites.Standard.DsnControle[] fSauverDsnControles;

        /// <summary>
        /// The saved array returned by the inner call is cached so callers can read it back by
        /// position. Each call replaces the previous result.
        /// </summary>
        public void SauverDsnControles(SoltaZa.Entites.Standard.DsnControle[] liste)
        {
            // The input array goes to the inner service. This class keeps only the returned array,
            // not the one it was given.
            fSauverDsnControles = metier.SauverDsnControles(liste);
        } // fin méthode SauverDsnControles

        /// <summary>
        /// Gives 0 before any array save.
        /// </summary>
        public int CompterSauverDsnControles()
        {
            if (fSauverDsnControles == null)
                return 0;
            return fSauverDsnControles.Count();
        } //fin méthode CompterSauverDsnControles

        /// <summary>
        /// Reads the saved array by position.
        /// </summary>
        public SoltaZa.Entites.Standard.DsnControle RecupSauverDsnControlesParIndex(int index)
        {
            if (fSauverDsnControles == null)
                return null;
            return fSauverDsnControles[index];
        } // fin méthode RecupSauverDsnControlesParIndex
        #endregion

        /// <summary>
        /// Single-control save with a direct return. fSauverDsnControles is left as it was.
        /// </summary>
        public SoltaZa.Entites.Standard.DsnControle SauverDsnControle(SoltaZa.Entites.Standard.DsnControle dc)
        {
            return metier.SauverDsnControle(dc);
        } // fin méthode SauverDsnControle





        /// <summary>
        /// Returns one list entry by id. The string overload of the same name loads the cache
        /// instead.
        /// </summary>
        public SoltaZa.Entites.Standard.ListeDsn RecupListeDsn(long id)
        {
            return metier.RecupListeDsn(id);
        } // fin méthode RecupListeDsn

        #region Méthodes ListeDsn
        /// <summary>
        /// Rows for one data type, filled only by the string overload of RecupListeDsn.
        /// </summary>
        private SoltaZa.Entites.Standard.ListeDsn[] fListeDsn;

        /// <summary>
        /// Same method name as the id and two-string overloads, but this one returns nothing and
        /// fills fListeDsn for one data type.
        /// </summary>
        public void RecupListeDsn(string ldDataType)
        {
            // A bare null literal argument picks this overload, because long cannot be null and
            // the two-string overload needs two arguments.
            fListeDsn = metier.RecupListeDsn(ldDataType);
        } // fin méthode RecupListeDsn

        /// <summary>
        /// Counts what RecupListeDsn(string) stored. The long and two-string overloads never change
        /// it.
        /// </summary>
        public int CompterListeDsn()
        {
            if (fListeDsn == null)
                return 0;
            return fListeDsn.Count();
        } //fin méthode CompterListeDsn

        /// <summary>
        /// Reads from the single-data-type list.
        /// </summary>
        public SoltaZa.Entites.Standard.ListeDsn RecupListeDsnParIndex(int index)
        {
            if (fListeDsn == null)
                return null;
            return fListeDsn[index];
        } // fin méthode RecupListeDsnParIndex
        #endregion


        /// <summary>
        /// A direct lookup on data type and value. It leaves fListeDsn untouched.
        /// </summary>
        public SoltaZa.Entites.Standard.ListeDsn RecupListeDsn(string ldDataType, string ldValeur)
        {
            return metier.RecupListeDsn(ldDataType, ldValeur);
        } // fin méthode RecupListeDsn


        #region Méthodes ListeDsns
        /// <summary>
        /// Full list, separate from fListeDsn, which holds one data type.
        /// </summary>
        private SoltaZa.Entites.Standard.ListeDsn[] fListeDsns;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupListeDsns()
        {
            fListeDsns = metier.RecupListeDsns();
        } // fin méthode RecupListeDsns

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterListeDsns()
        {
            if (fListeDsns == null)
                return 0;
            return fListeDsns.Count();
        } //fin méthode CompterListeDsns

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Standard.ListeDsn RecupListeDsnsParIndex(int index)
        {
            if (fListeDsns == null)
                return null;
            return fListeDsns[index];
        } // fin méthode RecupListeDsnsParIndex
        #endregion


        /// <summary>
        /// Like ViderDsnControles, this leaves fListeDsns as last loaded.
        /// </summary>
        public void ViderListeDsns()
        {
            metier.ViderListeDsns();
        } // fin méthode ViderListeDsns

        #region Méthodes SauverListeDsns
        /// <summary>
        /// Result of the last array save. It is separate from both ListeDsn read caches.
        /// </summary>
        private SoltaZa.Entites.Standard.ListeDsn[] fSauverListeDsns;

        /// <summary>
        /// Keeps the returned array for CompterSauverListeDsns and RecupSauverListeDsnsParIndex to
        /// read back.
        /// </summary>
        public void SauverListeDsns(SoltaZa.Entites.Standard.ListeDsn[] liste)
        {
            fSauverListeDsns = metier.SauverListeDsns(liste);
        } // fin méthode SauverListeDsns

        /// <summary>
        /// Gives 0 before any array save.
        /// </summary>
        public int CompterSauverListeDsns()
        {
            if (fSauverListeDsns == null)
                return 0;
            return fSauverListeDsns.Count();
        } //fin méthode CompterSauverListeDsns

        /// <summary>
        /// Reads the saved array by position.
        /// </summary>
        public SoltaZa.Entites.Standard.ListeDsn RecupSauverListeDsnsParIndex(int index)
        {
            if (fSauverListeDsns == null)
                return null;
            return fSauverListeDsns[index];
        } // fin méthode RecupSauverListeDsnsParIndex
        #endregion

        /// <summary>
        /// Single-entry save with a direct return. fSauverListeDsns is left unchanged.
        /// </summary>
        public SoltaZa.Entites.Standard.ListeDsn SauverListeDsn(SoltaZa.Entites.Standard.ListeDsn ld)
        {
            return metier.SauverListeDsn(ld);
        } // fin méthode SauverListeDsn






        #region Méthodes CodeTypePers
        /// <summary>
        /// Full CodeTypePers list.
        /// </summary>
        private SoltaZa.Entites.Standard.CodeTypePers[] fCodesTypePers;

        /// <summary>
        /// Replaces only fCodesTypePers.
        /// </summary>
        public void RecupCodesTypePers()
        {
            fCodesTypePers = metier.RecupCodesTypePers();
        } // fin méthode RecupCodesTypePers

        /// <summary>
        /// Counts the stored codes.
        /// </summary>
        public int CompterCodesTypePers()
        {
            if (fCodesTypePers == null)
                return 0;
            return fCodesTypePers.Count();
        } //fin méthode CompterCodesTypePers

        /// <summary>
        /// Reads a stored code by position.
        /// </summary>
        public SoltaZa.Entites.Standard.CodeTypePers RecupCodesTypePersParIndex(int index)
        {
            if (fCodesTypePers == null)
                return null;
            return fCodesTypePers[index];
        } // fin méthode RecupCodesTypePersParIndex
        #endregion


        /// <summary>
        /// Leaves fCodesTypePers as last loaded.
        /// </summary>
        public void ViderCodesTypePers()
        {
            metier.ViderCodesTypePers();
        } // fin méthode ViderCodesTypePers

        #region Méthodes SauverCodesTypePers
        /// <summary>
        /// Result of the last array save of codes, separate from fCodesTypePers.
        /// </summary>
        private SoltaZa.Entites.Standard.CodeTypePers[] fSauverCodesTypePers;

        /// <summary>
        /// Caches the array returned by the inner save. It is read through
        /// CompterSauverCodesTypePers and RecupSauverCodesTypePersParIndex.
        /// </summary>
        public void SauverCodesTypePers(SoltaZa.Entites.Standard.CodeTypePers[] liste)
        {
            fSauverCodesTypePers = metier.SauverCodesTypePers(liste);
        } // fin méthode SauverCodesTypePers

        /// <summary>
        /// Gives 0 before any array save.
        /// </summary>
        public int CompterSauverCodesTypePers()
        {
            if (fSauverCodesTypePers == null)
                return 0;
            return fSauverCodesTypePers.Count();
        } //fin méthode CompterSauverCodesTypePers

        /// <summary>
        /// Reads the saved array by position.
        /// </summary>
        public SoltaZa.Entites.Standard.CodeTypePers RecupSauverCodesTypePersParIndex(int index)
        {
            if (fSauverCodesTypePers == null)
                return null;
            return fSauverCodesTypePers[index];
        } // fin méthode RecupSauverCodesTypePersParIndex
        #endregion


        /// <summary>
        /// Looks up one activity by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.Activite RecupActivite(Int64 id)
        {
            return metier.RecupActivite(id);
        } // fin méthode RecupActivite

        #region Méthodes Activites
        private SoltaZa.Entites.Dossier.Activite[] fActivites;

        /// <summary>
        /// Replaces only the full activity list. The per-DSN and per-remuneration lists keep their
        /// contents.
        /// </summary>
        public void RecupActivites()
        {
            fActivites = metier.RecupActivites();
        } // fin méthode RecupActivites

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterActivites()
        {
            if (fActivites == null)
                return 0;
            return fActivites.Count();
        } //fin méthode CompterActivites

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Activite RecupActivitesParIndex(int index)
        {
            if (fActivites == null)
                return null;
            return fActivites[index];
        } // fin méthode RecupActivitesParIndex
        #endregion


        #region Méthodes ActivitesParDsnId
        /// <summary>
        /// Activities for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.Activite[] fActivitesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's activities.
        /// </summary>
        public void RecupActivitesParDsnId(long dsnId)
        {
            fActivitesParDsnId = metier.RecupActivitesParDsnId(dsnId);
        } // fin méthode RecupActivitesParDsnId

        /// <summary>
        /// Counts the per-DSN activities.
        /// </summary>
        public int CompterActivitesParDsnId()
        {
            if (fActivitesParDsnId == null)
                return 0;
            return fActivitesParDsnId.Count();
        } //fin méthode CompterActivitesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Activite RecupActivitesParDsnIdParIndex(int index)
        {
            if (fActivitesParDsnId == null)
                return null;
            return fActivitesParDsnId[index];
        } // fin méthode RecupActivitesParDsnIdParIndex
        #endregion

        #region Méthodes ActivitesParRemunerationId
        /// <summary>
        /// Activities for one remuneration. They are independent of the other two activity lists.
        /// </summary>
        private SoltaZa.Entites.Dossier.Activite[] fActivitesParRemunerationId;
        /// <summary>
        /// Replaces the per-remuneration activities. For example, loading remuneration 9 after
        /// remuneration 8 drops remuneration 8's rows.
        /// </summary>
        public void RecupActivitesParRemunerationId(long remunerationId)
        {
            fActivitesParRemunerationId = metier.RecupActivitesParRemunerationId(remunerationId);
        } // fin méthode RecupActivitesParRemunerationId

        /// <summary>
        /// Counts the per-remuneration activities.
        /// </summary>
        public int CompterActivitesParRemunerationId()
        {
            if (fActivitesParRemunerationId == null)
                return 0;
            return fActivitesParRemunerationId.Count();
        } //fin méthode CompterActivitesParRemunerationId

        /// <summary>
        /// Reads the per-remuneration array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Activite RecupActivitesParRemunerationIdParIndex(int index)
        {
            if (fActivitesParRemunerationId == null)
                return null;
            return fActivitesParRemunerationId[index];
        } // fin méthode RecupActivitesParRemunerationIdParIndex
        #endregion

        /// <summary>
        /// Both arguments are forwarded. None of the three activity caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.Activite SauverActivite(SoltaZa.Entites.Dossier.Activite activite, bool copiePropSaisie)
        {
            return metier.SauverActivite(activite, copiePropSaisie);
        } // fin méthode SauverActivite

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerActivite(Int64 id)
        {
            return metier.SupprimerActivite(id);
        } // fin méthode SupprimerActivite

        /// <summary>
        /// Looks up one AffiliationPrev by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffiliationPrev RecupAffiliationPrev(Int64 id)
        {
            return metier.RecupAffiliationPrev(id);
        } // fin méthode RecupAffiliationPrev

        #region Méthodes AffiliationPrevs
        /// <summary>
        /// Full AffiliationPrev list.
        /// </summary>
        private SoltaZa.Entites.Dossier.AffiliationPrev[] fAffiliationPrevs;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupAffiliationPrevs()
        {
            fAffiliationPrevs = metier.RecupAffiliationPrevs();
        } // fin méthode RecupAffiliationPrevs

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterAffiliationPrevs()
        {
            if (fAffiliationPrevs == null)
                return 0;
            return fAffiliationPrevs.Count();
        } //fin méthode CompterAffiliationPrevs

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffiliationPrev RecupAffiliationPrevsParIndex(int index)
        {
            if (fAffiliationPrevs == null)
                return null;
            return fAffiliationPrevs[index];
        } // fin méthode RecupAffiliationPrevsParIndex
        #endregion


        #region Méthodes AffiliationPrevsParDsnId
        /// <summary>
        /// AffiliationPrev rows for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.AffiliationPrev[] fAffiliationPrevsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupAffiliationPrevsParDsnId(long dsnId)
        {
            fAffiliationPrevsParDsnId = metier.RecupAffiliationPrevsParDsnId(dsnId);
        } // fin méthode RecupAffiliationPrevsParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterAffiliationPrevsParDsnId()
        {
            if (fAffiliationPrevsParDsnId == null)
                return 0;
            return fAffiliationPrevsParDsnId.Count();
        } //fin méthode CompterAffiliationPrevsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffiliationPrev RecupAffiliationPrevsParDsnIdParIndex(int index)
        {
            if (fAffiliationPrevsParDsnId == null)
                return null;
            return fAffiliationPrevsParDsnId[index];
        } // fin méthode RecupAffiliationPrevsParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. Neither cache changes.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffiliationPrev SauverAffiliationPrev(SoltaZa.Entites.Dossier.AffiliationPrev affiliationPrev)
        {
            return metier.SauverAffiliationPrev(affiliationPrev);
        } // fin méthode SauverAffiliationPrev

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerAffiliationPrev(Int64 id)
        {
            return metier.SupprimerAffiliationPrev(id);
        } // fin méthode SupprimerAffiliationPrev

        /// <summary>
        /// Saves through the inner service. Neither seniority cache is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.Anciennete SauverAnciennete(SoltaZa.Entites.Dossier.Anciennete entite)
        {
            return metier.SauverAnciennete(entite);
        } // fin méthode SauverAnciennete

        #region Méthodes Anciennetes
        /// <summary>
        /// Full Anciennete list.
        /// </summary>
        private SoltaZa.Entites.Dossier.Anciennete[] fAnciennetes;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupAnciennetes()
        {
            fAnciennetes = metier.RecupAnciennetes();
        } // fin méthode RecupAnciennetes

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterAnciennetes()
        {
            if (fAnciennetes == null)
                return 0;
            return fAnciennetes.Count();
        } //fin méthode CompterAnciennetes

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Anciennete RecupAnciennetesParIndex(int index)
        {
            if (fAnciennetes == null)
                return null;
            return fAnciennetes[index];
        } // fin méthode RecupAnciennetesParIndex
        #endregion
        #region Méthodes AnciennetesParDsnId
        /// <summary>
        /// Seniority rows for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.Anciennete[] fAnciennetesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupAnciennetesParDsnId(long dsnId)
        {
            fAnciennetesParDsnId = metier.RecupAnciennetesParDsnId(dsnId);
        } // fin méthode RecupAnciennetesParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterAnciennetesParDsnId()
        {
            if (fAnciennetesParDsnId == null)
                return 0;
            return fAnciennetesParDsnId.Count();
        } //fin méthode CompterAnciennetesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Anciennete RecupAnciennetesParDsnIdParIndex(int index)
        {
            if (fAnciennetesParDsnId == null)
                return null;
            return fAnciennetesParDsnId[index];
        } // fin méthode RecupAnciennetesParDsnIdParIndex
        #endregion
        /// <summary>
        /// Returns the inner boolean. The seniority caches keep the row.
        /// </summary>
        public bool SupprimerAnciennete(Int64 id)
        {
            return metier.SupprimerAnciennete(id);
        } // fin méthode SupprimerAnciennete

        /// <summary>
        /// Looks up one work stoppage by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.ArretTravail RecupArretTravail(Int64 id)
        {
            return metier.RecupArretTravail(id);
        } // fin méthode RecupArretTravail

        #region Méthodes ArretTravails
        /// <summary>
        /// Full ArretTravail list. There is no per-DSN counterpart for it here.
        /// </summary>
        private SoltaZa.Entites.Dossier.ArretTravail[] fArretTravails;

        /// <summary>
        /// Replaces the stored stoppages.
        /// </summary>
        public void RecupArretTravails()
        {
            fArretTravails = metier.RecupArretTravails();
        } // fin méthode RecupArretTravails

        /// <summary>
        /// Counts the stored stoppages.
        /// </summary>
        public int CompterArretTravails()
        {
            if (fArretTravails == null)
                return 0;
            return fArretTravails.Count();
        } //fin méthode CompterArretTravails

        /// <summary>
        /// Reads a stored stoppage by position.
        /// </summary>
        public SoltaZa.Entites.Dossier.ArretTravail RecupArretTravailsParIndex(int index)
        {
            if (fArretTravails == null)
                return null;
            return fArretTravails[index];
        } // fin méthode RecupArretTravailsParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. fArretTravails is unchanged.
        /// </summary>
        public SoltaZa.Entites.Dossier.ArretTravail SauverArretTravail(SoltaZa.Entites.Dossier.ArretTravail arretTravail)
        {
            return metier.SauverArretTravail(arretTravail);
        } // fin méthode SauverArretTravail

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerArretTravail(Int64 id)
        {
            return metier.SupprimerArretTravail(id);
        } // fin méthode SupprimerArretTravail
        #region Méthodes AssujettissementFiscals
        /// <summary>
        /// Full AssujettissementFiscal list.
        /// </summary>
        private SoltaZa.Entites.Dossier.AssujettissementFiscal[] fAssujettissementFiscals;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupAssujettissementFiscals()
        {
            fAssujettissementFiscals = metier.RecupAssujettissementFiscals();
        } // fin méthode RecupAssujettissementFiscals

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterAssujettissementFiscals()
        {
            if (fAssujettissementFiscals == null)
                return 0;
            return fAssujettissementFiscals.Count();
        } //fin méthode CompterAssujettissementFiscals

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.AssujettissementFiscal RecupAssujettissementFiscalsParIndex(int index)
        {
            if (fAssujettissementFiscals == null)
                return null;
            return fAssujettissementFiscals[index];
        } // fin méthode RecupAssujettissementFiscalsParIndex
        #endregion


        #region Méthodes AssujettissementFiscalsParDsnId
        /// <summary>
        /// Tax-liability rows for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.AssujettissementFiscal[] fAssujettissementFiscalsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupAssujettissementFiscalsParDsnId(long dsnId)
        {
            fAssujettissementFiscalsParDsnId = metier.RecupAssujettissementFiscalsParDsnId(dsnId);
        } // fin méthode RecupAssujettissementFiscalsParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterAssujettissementFiscalsParDsnId()
        {
            if (fAssujettissementFiscalsParDsnId == null)
                return 0;
            return fAssujettissementFiscalsParDsnId.Count();
        } //fin méthode CompterAssujettissementFiscalsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.AssujettissementFiscal RecupAssujettissementFiscalsParDsnIdParIndex(int index)
        {
            if (fAssujettissementFiscalsParDsnId == null)
                return null;
            return fAssujettissementFiscalsParDsnId[index];
        } // fin méthode RecupAssujettissementFiscalsParDsnIdParIndex
        #endregion


        /// <summary>
        /// Forwards the entity and the flag. Neither cache is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.AssujettissementFiscal SauverAssujettissementFiscal(SoltaZa.Entites.Dossier.AssujettissementFiscal entite, bool copiePropSaisie)
        {
            return metier.SauverAssujettissementFiscal(entite, copiePropSaisie);
        } // fin méthode SauverAssujettissementFiscal

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerAssujettissementFiscal(Int64 id)
        {
            return metier.SupprimerAssujettissementFiscal(id);
        } // fin méthode SupprimerAssujettissementFiscal

        // entité : AffectationFiscale
        #region Méthodes AffectationFiscales
        private SoltaZa.Entites.Dossier.AffectationFiscale[] fAffectationFiscales;

        /// <summary>
        /// Replaces the full AffectationFiscale list.
        /// </summary>
        public void RecupAffectationFiscales()
        {
            fAffectationFiscales = metier.RecupAffectationFiscales();
        } // fin méthode RecupAffectationFiscales

        /// <summary>
        /// Counts the full list.
        /// </summary>
        public int CompterAffectationFiscales()
        {
            if (fAffectationFiscales == null)
                return 0;
            return fAffectationFiscales.Count();
        } //fin méthode CompterAffectationFiscales

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffectationFiscale RecupAffectationFiscalesParIndex(int index)
        {
            if (fAffectationFiscales == null)
                return null;
            return fAffectationFiscales[index];
        } // fin méthode RecupAffectationFiscalesParIndex
        #endregion
        #region Méthodes AffectationFiscalesParDsnId
        /// <summary>
        /// AffectationFiscale rows for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.AffectationFiscale[] fAffectationFiscalesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupAffectationFiscalesParDsnId(long dsnId)
        {
            fAffectationFiscalesParDsnId = metier.RecupAffectationFiscalesParDsnId(dsnId);
        } // fin méthode RecupAffectationFiscalesParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterAffectationFiscalesParDsnId()
        {
            if (fAffectationFiscalesParDsnId == null)
                return 0;
            return fAffectationFiscalesParDsnId.Count();
        } //fin méthode CompterAffectationFiscalesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffectationFiscale RecupAffectationFiscalesParDsnIdParIndex(int index)
        {
            if (fAffectationFiscalesParDsnId == null)
                return null;
            return fAffectationFiscalesParDsnId[index];
        } // fin méthode RecupAffectationFiscalesParDsnIdParIndex
        #endregion
        /// <summary>
        /// Saves through the inner service. Neither AffectationFiscale cache changes.
        /// </summary>
        public SoltaZa.Entites.Dossier.AffectationFiscale SauverAffectationFiscale(SoltaZa.Entites.Dossier.AffectationFiscale entite)
        {
            return metier.SauverAffectationFiscale(entite);
        } // fin méthode SauverAffectationFiscale

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerAffectationFiscale(Int64 id)
        {
            return metier.SupprimerAffectationFiscale(id);
        } // fin méthode SupprimerAffectationFiscale

        #region Méthodes DeclarationArretTravails
        /// <summary>
        /// Full DeclarationArretTravail list.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationArretTravail[] fDeclarationArretTravails;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupDeclarationArretTravails()
        {
            fDeclarationArretTravails = metier.RecupDeclarationArretTravails();
        } // fin méthode RecupDeclarationArretTravails

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterDeclarationArretTravails()
        {
            if (fDeclarationArretTravails == null)
                return 0;
            return fDeclarationArretTravails.Count();
        } //fin méthode CompterDeclarationArretTravails

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationArretTravail RecupDeclarationArretTravailsParIndex(int index)
        {
            if (fDeclarationArretTravails == null)
                return null;
            return fDeclarationArretTravails[index];
        } // fin méthode RecupDeclarationArretTravailsParIndex
        #endregion


        #region Méthodes DeclarationArretTravailsParDsnId
        /// <summary>
        /// Stoppage declarations for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.DeclarationArretTravail[] fDeclarationArretTravailsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupDeclarationArretTravailsParDsnId(long dsnId)
        {
            fDeclarationArretTravailsParDsnId = metier.RecupDeclarationArretTravailsParDsnId(dsnId);
        } // fin méthode RecupDeclarationArretTravailsParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterDeclarationArretTravailsParDsnId()
        {
            if (fDeclarationArretTravailsParDsnId == null)
                return 0;
            return fDeclarationArretTravailsParDsnId.Count();
        } //fin méthode CompterDeclarationArretTravailsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationArretTravail RecupDeclarationArretTravailsParDsnIdParIndex(int index)
        {
            if (fDeclarationArretTravailsParDsnId == null)
                return null;
            return fDeclarationArretTravailsParDsnId[index];
        } // fin méthode RecupDeclarationArretTravailsParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. Neither declaration cache is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.DeclarationArretTravail SauverDeclarationArretTravail(SoltaZa.Entites.Dossier.DeclarationArretTravail dst)
        {
            return metier.SauverDeclarationArretTravail(dst);
        } // fin méthode SauverDeclarationArretTravail

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerDeclarationArretTravail(Int64 id)
        {
            return metier.SupprimerDeclarationArretTravail(id);
        } // fin méthode SupprimerDeclarationArretTravail

        /// <summary>
        /// Looks up one bank by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.Banque RecupBanque(Int64 id)
        {
            return metier.RecupBanque(id);
        } // fin méthode RecupBanque
        /// <summary>
        /// A keyed lookup on IBAN and BIC pair, forwarded unchanged.
        /// </summary>
        public SoltaZa.Entites.Dossier.Banque RecupBanqueParIndex(string iban, string bic)
        {
            return metier.RecupBanqueParIndex(iban,bic);
        } // fin méthode RecupBanqueParIndex

        #region Méthodes Banques
        /// <summary>
        /// Full bank list.
        /// </summary>
        private SoltaZa.Entites.Dossier.Banque[] fBanques;

        /// <summary>
        /// Replaces the stored banks.
        /// </summary>
        public void RecupBanques()
        {
            fBanques = metier.RecupBanques();
        } // fin méthode RecupBanques

        /// <summary>
        /// Counts the stored banks.
        /// </summary>
        public int CompterBanques()
        {
            if (fBanques == null)
                return 0;
            return fBanques.Count();
        } //fin méthode CompterBanques

        /// <summary>
        /// Reads a stored bank by position. RecupBanqueParIndex, by contrast, takes an IBAN and a
        /// BIC.
        /// </summary>
        public SoltaZa.Entites.Dossier.Banque RecupBanquesParIndex(int index)
        {
            if (fBanques == null)
                return null;
            return fBanques[index];
        } // fin méthode RecupBanquesParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. fBanques is unchanged.
        /// </summary>
        public SoltaZa.Entites.Dossier.Banque SauverBanque(SoltaZa.Entites.Dossier.Banque banque)
        {
            return metier.SauverBanque(banque);
        } // fin méthode SauverBanque

        /// <summary>
        /// No return value, so the caller gets no count or status of what was removed.
        /// </summary>
        public void SupprimerBanquesInutilisees()
        {
            metier.SupprimerBanquesInutilisees();
        } // fin méthode SupprimerBanquesInutilisees

        /// <summary>
        /// Looks up one base by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujettie RecupBaseAssujettie(Int64 id)
        {
            return metier.RecupBaseAssujettie(id);
        } // fin méthode RecupBaseAssujettie

        #region Méthodes BaseAssujetties
        /// <summary>
        /// Full BaseAssujettie list, alongside separate per-DSN and per-payment caches.
        /// </summary>
        private SoltaZa.Entites.Dossier.BaseAssujettie[] fBaseAssujetties;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupBaseAssujetties()
        {
            fBaseAssujetties = metier.RecupBaseAssujetties();
        } // fin méthode RecupBaseAssujetties

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterBaseAssujetties()
        {
            if (fBaseAssujetties == null)
                return 0;
            return fBaseAssujetties.Count();
        } //fin méthode CompterBaseAssujetties

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujettie RecupBaseAssujettiesParIndex(int index)
        {
            if (fBaseAssujetties == null)
                return null;
            return fBaseAssujetties[index];
        } // fin méthode RecupBaseAssujettiesParIndex
        #endregion
        #region Méthodes BaseAssujettiesParDsnId
        /// <summary>
        /// Bases for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.BaseAssujettie[] fBaseAssujettiesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's bases.
        /// </summary>
        public void RecupBaseAssujettiesParDsnId(long dsnId)
        {
            fBaseAssujettiesParDsnId = metier.RecupBaseAssujettiesParDsnId(dsnId);
        } // fin méthode RecupBaseAssujettiesParDsnId

        /// <summary>
        /// Counts the per-DSN bases.
        /// </summary>
        public int CompterBaseAssujettiesParDsnId()
        {
            if (fBaseAssujettiesParDsnId == null)
                return 0;
            return fBaseAssujettiesParDsnId.Count();
        } //fin méthode CompterBaseAssujettiesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujettie RecupBaseAssujettiesParDsnIdParIndex(int index)
        {
            if (fBaseAssujettiesParDsnId == null)
                return null;
            return fBaseAssujettiesParDsnId[index];
        } // fin méthode RecupBaseAssujettiesParDsnIdParIndex
        #endregion

        #region Méthodes BaseAssujettiesParVersementId
        /// <summary>
        /// Bases for one payment.
        /// </summary>
        private SoltaZa.Entites.Dossier.BaseAssujettie[] fBaseAssujettiesParVersementId;

        /// <summary>
        /// Replaces the per-payment bases.
        /// </summary>
        public void RecupBaseAssujettiesParVersementId(long versementId)
        {
            fBaseAssujettiesParVersementId = metier.RecupBaseAssujettiesParVersementId(versementId);
        } // fin méthode RecupBaseAssujettiesParVersementId

        /// <summary>
        /// Counts the per-payment bases.
        /// </summary>
        public int CompterBaseAssujettiesParVersementId()
        {
            if (fBaseAssujettiesParVersementId == null)
                return 0;
            return fBaseAssujettiesParVersementId.Count();
        } //fin méthode CompterBaseAssujettiesParVersementId

        /// <summary>
        /// Reads the per-payment array.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujettie RecupBaseAssujettiesParVersementIdParIndex(int index)
        {
            if (fBaseAssujettiesParVersementId == null)
                return null;
            return fBaseAssujettiesParVersementId[index];
        } // fin méthode RecupBaseAssujettiesParVersementIdParIndex
        #endregion


        /// <summary>
        /// Forwards the entity and the flag. None of the three base caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.BaseAssujettie SauverBaseAssujettie(SoltaZa.Entites.Dossier.BaseAssujettie baseAssujettie, bool copiePropSaisie)
        {
            return metier.SauverBaseAssujettie(baseAssujettie, copiePropSaisie);
        } // fin méthode SauverBaseAssujettie

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerBaseAssujettie(Int64 id)
        {
            return metier.SupprimerBaseAssujettie(id);
        } // fin méthode SupprimerBaseAssujettie

        /// <summary>
        /// Looks up one contribution slip by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.BordereauCotisation RecupBordereauCotisation(Int64 id)
        {
            return metier.RecupBordereauCotisation(id);
        } // fin méthode RecupBordereauCotisation
        /// <summary>
        /// A keyed lookup on contract-fund declaration id, attachment period and a regularisation
        /// key.
        /// </summary>
        public SoltaZa.Entites.Dossier.BordereauCotisation RecupBordereauCotisationParIndex(long idDcc, string dDateDebRatt, string dDateFinRatt, string idCrmReg)
        {
            return metier.RecupBordereauCotisationParIndex(idDcc,dDateDebRatt,dDateFinRatt,idCrmReg);
        } // fin méthode RecupBordereauCotisationParIndex

        #region Méthodes BordereauCotisations
        /// <summary>
        /// Full BordereauCotisation list.
        /// </summary>
        private SoltaZa.Entites.Dossier.BordereauCotisation[] fBordereauCotisations;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupBordereauCotisations()
        {
            fBordereauCotisations = metier.RecupBordereauCotisations();
        } // fin méthode RecupBordereauCotisations

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterBordereauCotisations()
        {
            if (fBordereauCotisations == null)
                return 0;
            return fBordereauCotisations.Count();
        } //fin méthode CompterBordereauCotisations

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.BordereauCotisation RecupBordereauCotisationsParIndex(int index)
        {
            if (fBordereauCotisations == null)
                return null;
            return fBordereauCotisations[index];
        } // fin méthode RecupBordereauCotisationsParIndex
        #endregion
        #region Méthodes BordereauCotisationsParDsnId
        /// <summary>
        /// Slips for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.BordereauCotisation[] fBordereauCotisationsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's slips.
        /// </summary>
        public void RecupBordereauCotisationsParDsnId(long dsnId)
        {
            fBordereauCotisationsParDsnId = metier.RecupBordereauCotisationsParDsnId(dsnId);
        } // fin méthode RecupBordereauCotisationsParDsnId

        /// <summary>
        /// Counts the per-DSN slips.
        /// </summary>
        public int CompterBordereauCotisationsParDsnId()
        {
            if (fBordereauCotisationsParDsnId == null)
                return 0;
            return fBordereauCotisationsParDsnId.Count();
        } //fin méthode CompterBordereauCotisationsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.BordereauCotisation RecupBordereauCotisationsParDsnIdParIndex(int index)
        {
            if (fBordereauCotisationsParDsnId == null)
                return null;
            return fBordereauCotisationsParDsnId[index];
        } // fin méthode RecupBordereauCotisationsParDsnIdParIndex
        #endregion
        /// <summary>
        /// Saves through the inner service. Neither slip cache changes.
        /// </summary>
        public SoltaZa.Entites.Dossier.BordereauCotisation SauverBordereauCotisation(SoltaZa.Entites.Dossier.BordereauCotisation bordereau)
        {
            return metier.SauverBordereauCotisation(bordereau);
        } // fin méthode SauverBordereauCotisation

        /// <summary>
        /// Deletes one slip by its own id and returns the inner boolean.
        /// </summary>
        public bool SupprimerBordereauCotisation(Int64 id)
        {
            return metier.SupprimerBordereauCotisation(id);
        } // fin méthode SupprimerBordereauCotisation

        /// <summary>
        /// Deletes by DSN and fund contract pair rather than by a single row id.
        /// </summary>
        public bool SupprimerBordereauCotisationDsn(long dsnId, long contratCaisseId)
        {
            return metier.SupprimerBordereauCotisationDsn(dsnId,contratCaisseId);
        } // fin méthode SupprimerBordereauCotisationDsn

        /// <summary>
        /// Looks up one payment by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.Versement RecupVersement(Int64 id)
        {
            return metier.RecupVersement(id);
        } // fin méthode RecupVersement
        /// <summary>
        /// A keyed lookup on payment number, contract and DSN.
        /// </summary>
        public SoltaZa.Entites.Dossier.Versement RecupVersementParIndex(int numero, Int64 contratId, Int64 dsnId)
        {
            return metier.RecupVersementParIndex(numero, contratId, dsnId);
        } // fin méthode RecupVersementParIndex

        #region Méthodes Versements
        /// <summary>
        /// Full Versement list, alongside separate per-DSN and per-contract-and-DSN caches.
        /// </summary>
        private SoltaZa.Entites.Dossier.Versement[] fVersements;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupVersements()
        {
            fVersements = metier.RecupVersements();
        } // fin méthode RecupVersements

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterVersements()
        {
            if (fVersements == null)
                return 0;
            return fVersements.Count();
        } //fin méthode CompterVersements

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Versement RecupVersementsParIndex(int index)
        {
            if (fVersements == null)
                return null;
            return fVersements[index];
        } // fin méthode RecupVersementsParIndex
        #endregion


        #region Méthodes VersementsParDsnId
        /// <summary>
        /// Payments for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.Versement[] fVersementsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's payments.
        /// </summary>
        public void RecupVersementsParDsnId(long dsnId)
        {
            fVersementsParDsnId = metier.RecupVersementsParDsnId(dsnId);
        } // fin méthode RecupVersementsParDsnId

        /// <summary>
        /// Counts the per-DSN payments.
        /// </summary>
        public int CompterVersementsParDsnId()
        {
            if (fVersementsParDsnId == null)
                return 0;
            return fVersementsParDsnId.Count();
        } //fin méthode CompterVersementsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Versement RecupVersementsParDsnIdParIndex(int index)
        {
            if (fVersementsParDsnId == null)
                return null;
            return fVersementsParDsnId[index];
        } // fin méthode RecupVersementsParDsnIdParIndex
        #endregion


        #region Méthodes VersementsParContratDsn
        /// <summary>
        /// Payments for one contract within one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.Versement[] fVersementsParContratDsn;

        /// <summary>
        /// Keeps one contract and DSN pair at a time. A new call replaces the previous list.
        /// </summary>
        public void RecupVersementsParContratDsn(long contratId, long dsnId)
        {
            fVersementsParContratDsn = metier.RecupVersementsParContratDsn(contratId, dsnId);
        } // fin méthode RecupVersementsParContratDsn

        /// <summary>
        /// For example, a contract with two payments in the DSN gives 2 here, so indexes 0 and 1
        /// are valid.
        /// </summary>
        public int CompterVersementsParContratDsn()
        {
            if (fVersementsParContratDsn == null)
                return 0;
            return fVersementsParContratDsn.Count();
        } //fin méthode CompterVersementsParContratDsn

        /// <summary>
        /// Reads the per-contract-and-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.Versement RecupVersementsParContratDsnParIndex(int index)
        {
            if (fVersementsParContratDsn == null)
                return null;
            return fVersementsParContratDsn[index];
        } // fin méthode RecupVersementsParContratDsnParIndex

        #endregion

        /// <summary>
        /// Forwards the entity and the flag. None of the payment caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.Versement SauverVersement(SoltaZa.Entites.Dossier.Versement versement, bool copiePropSaisie)
        {
            return metier.SauverVersement(versement, copiePropSaisie);
        } // fin méthode SauverVersement
        /// <summary>
        /// No return value. Resets computed payment fields for one contract within one DSN through
        /// the inner service.
        /// </summary>
        public void RazChampsCalculesVersement(long contratId, long dsnId)
        {
            metier.RazChampsCalculesVersement(contratId, dsnId);
        } // fin méthode RazChampsCalculesVersement
        /// <summary>
        /// Returns the inner boolean. The payment caches keep the row.
        /// </summary>
        public bool SupprimerVersement(Int64 id)
        {
            return metier.SupprimerVersement(id);
        } // fin méthode SupprimerVersement

        #region Méthodes ChangementAdhesions
        /// <summary>
        /// Full ChangementAdhesion list.
        /// </summary>
        private SoltaZa.Entites.Dossier.ChangementAdhesion[] fChangementAdhesions;

        /// <summary>
        /// Replaces the stored membership changes.
        /// </summary>
        public void RecupChangementAdhesions()
        {
            fChangementAdhesions = metier.RecupChangementAdhesions();
        } // fin méthode RecupChangementAdhesions

        /// <summary>
        /// Counts the stored membership changes.
        /// </summary>
        public int CompterChangementAdhesions()
        {
            if (fChangementAdhesions == null)
                return 0;
            return fChangementAdhesions.Count();
        } //fin méthode CompterChangementAdhesions

        /// <summary>
        /// Reads a stored change by position.
        /// </summary>
        public SoltaZa.Entites.Dossier.ChangementAdhesion RecupChangementAdhesionsParIndex(int index)
        {
            if (fChangementAdhesions == null)
                return null;
            return fChangementAdhesions[index];
        } // fin méthode RecupChangementAdhesionsParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. fChangementAdhesions is unchanged.
        /// </summary>
        public SoltaZa.Entites.Dossier.ChangementAdhesion SauverChangementAdhesion(SoltaZa.Entites.Dossier.ChangementAdhesion c)
        {
            return metier.SauverChangementAdhesion(c);
        } // fin méthode SauverChangementAdhesion

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerChangementAdhesion(Int64 id)
        {
            return metier.SupprimerChangementAdhesion(id);
        } // fin méthode SupprimerChangementAdhesion

        /// <summary>
        /// Looks up one contract by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.Contrat RecupContrat(Int64 id)
        {
            return metier.RecupContrat(id);
        } // fin méthode RecupContrat

        /// <summary>
        /// Saves through the inner service. fContrats is not refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.Contrat SauverContrat(SoltaZa.Entites.Dossier.Contrat contrat)
        {
            return metier.SauverContrat(contrat);
        } // fin méthode SauverContrat

        /// <summary>
        /// Returns the inner boolean. The contract cache keeps the row.
        /// </summary>
        public bool SupprimerContrat(Int64 id)
        {
            return metier.SupprimerContrat(id);
        } // fin méthode SupprimerContrat

        #region Méthodes Contrats
        /// <summary>
        /// Full contract list.
        /// </summary>
        private SoltaZa.Entites.Dossier.Contrat[] fContrats;

        /// <summary>
        /// Replaces the stored contracts.
        /// </summary>
        public void RecupContrats()
        {
            fContrats = metier.RecupContrats();
        } // fin méthode RecupContrats

        /// <summary>
        /// Counts the stored contracts.
        /// </summary>
        public int CompterContrats()
        {
            if (fContrats == null)
                return 0;
            return fContrats.Count();
        } //fin méthode CompterContrats

        /// <summary>
        /// Reads a stored contract by position.
        /// </summary>
        public SoltaZa.Entites.Dossier.Contrat RecupContratsParIndex(int index)
        {
            if (fContrats == null)
                return null;
            return fContrats[index];
        } // fin méthode RecupContratsParIndex
        #endregion


        /// <summary>
        /// Looks up one aggregated contribution by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationAgregee RecupCotisationAgregee(Int64 id)
        {
            return metier.RecupCotisationAgregee(id);
        } // fin méthode RecupCotisationAgregee

        #region Méthodes CotisationAgregees
        /// <summary>
        /// Full CotisationAgregee list.
        /// </summary>
        private SoltaZa.Entites.Dossier.CotisationAgregee[] fCotisationAgregees;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupCotisationAgregees()
        {
            fCotisationAgregees = metier.RecupCotisationAgregees();
        } // fin méthode RecupCotisationAgregees

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterCotisationAgregees()
        {
            if (fCotisationAgregees == null)
                return 0;
            return fCotisationAgregees.Count();
        } //fin méthode CompterCotisationAgregees

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationAgregee RecupCotisationAgregeesParIndex(int index)
        {
            if (fCotisationAgregees == null)
                return null;
            return fCotisationAgregees[index];
        } // fin méthode RecupCotisationAgregeesParIndex
        #endregion


        #region Méthodes CotisationAgregeesParDsnId
        /// <summary>
        /// Aggregated contributions for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.CotisationAgregee[] fCotisationAgregeesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupCotisationAgregeesParDsnId(long dsnId)
        {
            fCotisationAgregeesParDsnId = metier.RecupCotisationAgregeesParDsnId(dsnId);
        } // fin méthode RecupCotisationAgregeesParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterCotisationAgregeesParDsnId()
        {
            if (fCotisationAgregeesParDsnId == null)
                return 0;
            return fCotisationAgregeesParDsnId.Count();
        } //fin méthode CompterCotisationAgregeesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationAgregee RecupCotisationAgregeesParDsnIdParIndex(int index)
        {
            if (fCotisationAgregeesParDsnId == null)
                return null;
            return fCotisationAgregeesParDsnId[index];
        } // fin méthode RecupCotisationAgregeesParDsnIdParIndex
        #endregion


        /// <summary>
        /// Forwards the entity and the flag. Neither cache is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationAgregee SauverCotisationAgregee(SoltaZa.Entites.Dossier.CotisationAgregee cotisation, bool copiePropSaisie)
        {
            return metier.SauverCotisationAgregee(cotisation, copiePropSaisie);
        } // fin méthode SauverCotisationAgregee

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerCotisationAgregee(Int64 id)
        {
            return metier.SupprimerCotisationAgregee(id);
        } // fin méthode SupprimerCotisationAgregee

        #region Méthodes CotisationEtablissements
        /// <summary>
        /// Full CotisationEtablissement list.
        /// </summary>
        private SoltaZa.Entites.Dossier.CotisationEtablissement[] fCotisationEtablissements;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupCotisationEtablissements()
        {
            fCotisationEtablissements = metier.RecupCotisationEtablissements();
        } // fin méthode RecupCotisationEtablissements

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterCotisationEtablissements()
        {
            if (fCotisationEtablissements == null)
                return 0;
            return fCotisationEtablissements.Count();
        } //fin méthode CompterCotisationEtablissements

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationEtablissement RecupCotisationEtablissementsParIndex(int index)
        {
            if (fCotisationEtablissements == null)
                return null;
            return fCotisationEtablissements[index];
        } // fin méthode RecupCotisationEtablissementsParIndex
        #endregion
        #region Méthodes CotisationEtablissementsParDsnId
        /// <summary>
        /// Establishment contributions for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.CotisationEtablissement[] fCotisationEtablissementsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupCotisationEtablissementsParDsnId(long dsnId)
        {
            fCotisationEtablissementsParDsnId = metier.RecupCotisationEtablissementsParDsnId(dsnId);
        } // fin méthode RecupCotisationEtablissementsParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterCotisationEtablissementsParDsnId()
        {
            if (fCotisationEtablissementsParDsnId == null)
                return 0;
            return fCotisationEtablissementsParDsnId.Count();
        } //fin méthode CompterCotisationEtablissementsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationEtablissement RecupCotisationEtablissementsParDsnIdParIndex(int index)
        {
            if (fCotisationEtablissementsParDsnId == null)
                return null;
            return fCotisationEtablissementsParDsnId[index];
        } // fin méthode RecupCotisationEtablissementsParDsnIdParIndex
        #endregion
        /// <summary>
        /// Forwards the entity and the flag. Neither cache changes.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationEtablissement SauverCotisationEtablissement(SoltaZa.Entites.Dossier.CotisationEtablissement entite, bool copiePropSaisie)
        {
            return metier.SauverCotisationEtablissement(entite, copiePropSaisie);
        } // fin méthode SauverCotisationEtablissement

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerCotisationEtablissement(Int64 id)
        {
            return metier.SupprimerCotisationEtablissement(id);
        } // fin méthode SupprimerCotisationEtablissement

        #region Méthodes CotisationProportionnelles
        /// <summary>
        /// Full CotisationProportionnelle list, alongside separate per-DSN and per-base caches.
        /// </summary>
        private SoltaZa.Entites.Dossier.CotisationProportionnelle[] fCotisationProportionnelles;

        /// <summary>
        /// Looks up one row by id without touching the cache declared just above.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationProportionnelle RecupCotisationProportionnelle(Int64 id)
        {
            return metier.RecupCotisationProportionnelle(id);
        } // fin méthode RecupCotisationProportionnelle


        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupCotisationProportionnelles()
        {
            fCotisationProportionnelles = metier.RecupCotisationProportionnelles();
        } // fin méthode RecupCotisationProportionnelles

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterCotisationProportionnelles()
        {
            if (fCotisationProportionnelles == null)
                return 0;
            return fCotisationProportionnelles.Count();
        } //fin méthode CompterCotisationProportionnelles

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationProportionnelle RecupCotisationProportionnellesParIndex(int index)
        {
            if (fCotisationProportionnelles == null)
                return null;
            return fCotisationProportionnelles[index];
        } // fin méthode RecupCotisationProportionnellesParIndex
        #endregion


        #region Méthodes CotisationProportionnellesParDsnId
        /// <summary>
        /// Proportional contributions for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.CotisationProportionnelle[] fCotisationProportionnellesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupCotisationProportionnellesParDsnId(long dsnId)
        {
            fCotisationProportionnellesParDsnId = metier.RecupCotisationProportionnellesParDsnId(dsnId);
        } // fin méthode RecupCotisationProportionnellesParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterCotisationProportionnellesParDsnId()
        {
            if (fCotisationProportionnellesParDsnId == null)
                return 0;
            return fCotisationProportionnellesParDsnId.Count();
        } //fin méthode CompterCotisationProportionnellesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationProportionnelle RecupCotisationProportionnellesParDsnIdParIndex(int index)
        {
            if (fCotisationProportionnellesParDsnId == null)
                return null;
            return fCotisationProportionnellesParDsnId[index];
        } // fin méthode RecupCotisationProportionnellesParDsnIdParIndex
        #endregion


        #region Méthodes CotisationProportionnellesParBaseAssujettieId
        /// <summary>
        /// Proportional contributions for one base. They are independent of the per-DSN list.
        /// </summary>
        private SoltaZa.Entites.Dossier.CotisationProportionnelle[] fCotisationProportionnellesParBaseAssujettieId;

        /// <summary>
        /// Replaces the per-base rows. For example, loading base 11 after base 10 drops base 10's
        /// rows.
        /// </summary>
        public void RecupCotisationProportionnellesParBaseAssujettieId(long baseAssujettieId)
        {
            fCotisationProportionnellesParBaseAssujettieId = metier.RecupCotisationProportionnellesParBaseAssujettieId(baseAssujettieId);
        } // fin méthode RecupCotisationProportionnellesParBaseAssujettieId

        /// <summary>
        /// Counts the per-base rows.
        /// </summary>
        public int CompterCotisationProportionnellesParBaseAssujettieId()
        {
            if (fCotisationProportionnellesParBaseAssujettieId == null)
                return 0;
            return fCotisationProportionnellesParBaseAssujettieId.Count();
        } //fin méthode CompterCotisationProportionnellesParBaseAssujettieId

        /// <summary>
        /// Reads the per-base array.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationProportionnelle RecupCotisationProportionnellesParBaseAssujettieIdParIndex(int index)
        {
            if (fCotisationProportionnellesParBaseAssujettieId == null)
                return null;
            return fCotisationProportionnellesParBaseAssujettieId[index];
        } // fin méthode RecupCotisationProportionnellesParBaseAssujettieIdParIndex
        #endregion


        /// <summary>
        /// Forwards the entity and the flag. None of the three caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.CotisationProportionnelle SauverCotisationProportionnelle(SoltaZa.Entites.Dossier.CotisationProportionnelle cotisation, bool copiePropSaisie)
        {
            return metier.SauverCotisationProportionnelle(cotisation, copiePropSaisie);
        } // fin méthode SauverCotisationProportionnelle

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerCotisationProportionnelle(Int64 id)
        {
            return metier.SupprimerCotisationProportionnelle(id);
        } // fin méthode SupprimerCotisationProportionnelle

        /// <summary>
        /// Looks up one base complement by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltBaseAssujettie RecupCpltBaseAssujettie(Int64 id)
        {
            return metier.RecupCpltBaseAssujettie(id);
        } // fin méthode RecupCpltBaseAssujettie
        /// <summary>
        /// A keyed lookup on type, base id and a regularisation key.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltBaseAssujettie RecupCpltBaseAssujettieParIndex(string typeCba, Int64 baseAssujettieId, string idCrmReg)
        {
            return metier.RecupCpltBaseAssujettieParIndex(typeCba, baseAssujettieId, idCrmReg);
        } // fin méthode RecupCpltBaseAssujettieParIndex

        #region Méthodes CpltBaseAssujetties
        /// <summary>
        /// Full CpltBaseAssujettie list, alongside separate per-DSN and per-base caches.
        /// </summary>
        private SoltaZa.Entites.Dossier.CpltBaseAssujettie[] fCpltBaseAssujetties;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupCpltBaseAssujetties()
        {
            fCpltBaseAssujetties = metier.RecupCpltBaseAssujetties();
        } // fin méthode RecupCpltBaseAssujetties

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterCpltBaseAssujetties()
        {
            if (fCpltBaseAssujetties == null)
                return 0;
            return fCpltBaseAssujetties.Count();
        } //fin méthode CompterCpltBaseAssujetties

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltBaseAssujettie RecupCpltBaseAssujettiesParIndex(int index)
        {
            if (fCpltBaseAssujetties == null)
                return null;
            return fCpltBaseAssujetties[index];
        } // fin méthode RecupCpltBaseAssujettiesParIndex
        #endregion


        #region Méthodes CpltBaseAssujettiesParDsnId
        /// <summary>
        /// Base complements for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.CpltBaseAssujettie[] fCpltBaseAssujettiesParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupCpltBaseAssujettiesParDsnId(long dsnId)
        {
            fCpltBaseAssujettiesParDsnId = metier.RecupCpltBaseAssujettiesParDsnId(dsnId);
        } // fin méthode RecupCpltBaseAssujettiesParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterCpltBaseAssujettiesParDsnId()
        {
            if (fCpltBaseAssujettiesParDsnId == null)
                return 0;
            return fCpltBaseAssujettiesParDsnId.Count();
        } //fin méthode CompterCpltBaseAssujettiesParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltBaseAssujettie RecupCpltBaseAssujettiesParDsnIdParIndex(int index)
        {
            if (fCpltBaseAssujettiesParDsnId == null)
                return null;
            return fCpltBaseAssujettiesParDsnId[index];
        } // fin méthode RecupCpltBaseAssujettiesParDsnIdParIndex
        #endregion


        #region Méthodes CpltBaseAssujettiesParBaseAssujettieId
        /// <summary>
        /// Base complements for one base.
        /// </summary>
        private SoltaZa.Entites.Dossier.CpltBaseAssujettie[] fCpltBaseAssujettiesParBaseAssujettieId;
        /// <summary>
        /// Replaces the per-base rows.
        /// </summary>
        public void RecupCpltBaseAssujettiesParBaseAssujettieId(long baseAssujettieId)
        {
            fCpltBaseAssujettiesParBaseAssujettieId = metier.RecupCpltBaseAssujettiesParBaseAssujettieId(baseAssujettieId);
        } // fin méthode RecupCpltBaseAssujettiesParBaseAssujettieId

        /// <summary>
        /// Counts the per-base rows.
        /// </summary>
        public int CompterCpltBaseAssujettiesParBaseAssujettieId()
        {
            if (fCpltBaseAssujettiesParBaseAssujettieId == null)
                return 0;
            return fCpltBaseAssujettiesParBaseAssujettieId.Count();
        } //fin méthode CompterCpltBaseAssujettiesParBaseAssujettieId

        /// <summary>
        /// Reads the per-base array.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltBaseAssujettie RecupCpltBaseAssujettiesParBaseAssujettieIdParIndex(int index)
        {
            if (fCpltBaseAssujettiesParBaseAssujettieId == null)
                return null;
            return fCpltBaseAssujettiesParBaseAssujettieId[index];
        } // fin méthode RecupCpltBaseAssujettiesParBaseAssujettieIdParIndex
        #endregion


        /// <summary>
        /// Forwards the entity and the flag. None of the three caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.CpltBaseAssujettie SauverCpltBaseAssujettie(SoltaZa.Entites.Dossier.CpltBaseAssujettie cplt, bool copiePropSaisie)
        {
            return metier.SauverCpltBaseAssujettie(cplt, copiePropSaisie);
        } // fin méthode SauverCpltBaseAssujettie

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerCpltBaseAssujettie(Int64 id)
        {
            return metier.SupprimerCpltBaseAssujettie(id);
        } // fin méthode SupprimerCpltBaseAssujettie

        #region Méthodes ComposantVersements
        /// <summary>
        /// Full ComposantVersement list.
        /// </summary>
        private SoltaZa.Entites.Dossier.ComposantVersement[] fComposantVersements;
        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupComposantVersements()
        {
            fComposantVersements = metier.RecupComposantVersements();
        } // fin méthode RecupComposantVersements

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterComposantVersements()
        {
            if (fComposantVersements == null)
                return 0;
            return fComposantVersements.Count();
        } //fin méthode CompterComposantVersements

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.ComposantVersement RecupComposantVersementsParIndex(int index)
        {
            if (fComposantVersements == null)
                return null;
            return fComposantVersements[index];
        } // fin méthode RecupComposantVersementsParIndex
        #endregion

        #region Méthodes ComposantVersementsParDsnId
        /// <summary>
        /// Payment components for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.ComposantVersement[] fComposantVersementsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's rows.
        /// </summary>
        public void RecupComposantVersementsParDsnId(long dsnId)
        {
            fComposantVersementsParDsnId = metier.RecupComposantVersementsParDsnId(dsnId);
        } // fin méthode RecupComposantVersementsParDsnId

        /// <summary>
        /// Counts the per-DSN rows.
        /// </summary>
        public int CompterComposantVersementsParDsnId()
        {
            if (fComposantVersementsParDsnId == null)
                return 0;
            return fComposantVersementsParDsnId.Count();
        } //fin méthode CompterComposantVersementsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.ComposantVersement RecupComposantVersementsParDsnIdParIndex(int index)
        {
            if (fComposantVersementsParDsnId == null)
                return null;
            return fComposantVersementsParDsnId[index];
        } // fin méthode RecupComposantVersementsParDsnIdParIndex
        #endregion


        /// <summary>
        /// Forwards the entity and the flag. Neither component cache changes.
        /// </summary>
        public SoltaZa.Entites.Dossier.ComposantVersement SauverComposantVersement(SoltaZa.Entites.Dossier.ComposantVersement entite, bool copiePropSaisie)
        {
            return metier.SauverComposantVersement(entite, copiePropSaisie);
        } // fin méthode SauverComposantVersement

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerComposantVersement(Int64 id)
        {
            return metier.SupprimerComposantVersement(id);
        } // fin méthode SupprimerComposantVersement

        /// <summary>
        /// Looks up one DSN contact by row id.
        /// </summary>
        public SoltaZa.Entites.Dossier.ContactDsn RecupContactDsn(Int64 id)
        {
            return metier.RecupContactDsn(id);
        } // fin méthode RecupContactDsn

        #region Méthodes ListeRechercheContactDsn
        /// <summary>
        /// Contact search list. It is separate from the full and per-DSN contact lists.
        /// </summary>
        private SoltaZa.Entites.Dossier.ContactDsn[] fListeRechercheContactDsn;

        /// <summary>
        /// Takes no criteria. The result replaces the previous search list.
        /// </summary>
        public void RecupListeRechercheContactDsn()
        {
            fListeRechercheContactDsn = metier.RecupListeRechercheContactDsn();
        } // fin méthode RecupListeRechercheContactDsn

        /// <summary>
        /// Counts the search results.
        /// </summary>
        public int CompterListeRechercheContactDsn()
        {
            if (fListeRechercheContactDsn == null)
                return 0;
            return fListeRechercheContactDsn.Count();
        } //fin méthode CompterListeRechercheContactDsn

        /// <summary>
        /// Reads from the search results.
        /// </summary>
        public SoltaZa.Entites.Dossier.ContactDsn RecupListeRechercheContactDsnParIndex(int index)
        {
            if (fListeRechercheContactDsn == null)
                return null;
            return fListeRechercheContactDsn[index];
        } // fin méthode RecupListeRechercheContactDsnParIndex
        #endregion
        #region Méthodes ContactDsns
        /// <summary>
        /// Full ContactDsn list.
        /// </summary>
        private SoltaZa.Entites.Dossier.ContactDsn[] fContactDsns;

        /// <summary>
        /// Replaces only the full list.
        /// </summary>
        public void RecupContactDsns()
        {
            fContactDsns = metier.RecupContactDsns();
        } // fin méthode RecupContactDsns

        /// <summary>
        /// Counts only the full list.
        /// </summary>
        public int CompterContactDsns()
        {
            if (fContactDsns == null)
                return 0;
            return fContactDsns.Count();
        } //fin méthode CompterContactDsns

        /// <summary>
        /// Reads from the full list.
        /// </summary>
        public SoltaZa.Entites.Dossier.ContactDsn RecupContactDsnsParIndex(int index)
        {
            if (fContactDsns == null)
                return null;
            return fContactDsns[index];
        } // fin méthode RecupContactDsnsParIndex
        #endregion


        #region Méthodes ContactDsnsParDsnId
        /// <summary>
        /// Contacts for one DSN.
        /// </summary>
        private SoltaZa.Entites.Dossier.ContactDsn[] fContactDsnsParDsnId;

        /// <summary>
        /// Keeps only the latest dsnId's contacts.
        /// </summary>
        public void RecupContactDsnsParDsnId(long dsnId)
        {
            fContactDsnsParDsnId = metier.RecupContactDsnsParDsnId(dsnId);
        } // fin méthode RecupContactDsnsParDsnId

        /// <summary>
        /// Counts the per-DSN contacts.
        /// </summary>
        public int CompterContactDsnsParDsnId()
        {
            if (fContactDsnsParDsnId == null)
                return 0;
            return fContactDsnsParDsnId.Count();
        } //fin méthode CompterContactDsnsParDsnId

        /// <summary>
        /// Reads the per-DSN array.
        /// </summary>
        public SoltaZa.Entites.Dossier.ContactDsn RecupContactDsnsParDsnIdParIndex(int index)
        {
            if (fContactDsnsParDsnId == null)
                return null;
            return fContactDsnsParDsnId[index];
        } // fin méthode RecupContactDsnsParDsnIdParIndex
        #endregion


        /// <summary>
        /// Saves through the inner service. None of the three contact caches is refreshed.
        /// </summary>
        public SoltaZa.Entites.Dossier.ContactDsn SauverContactDsn(SoltaZa.Entites.Dossier.ContactDsn contact)
        {
            return metier.SauverContactDsn(contact);
        } // fin méthode SauverContactDsn

        /// <summary>
        /// Returns the inner boolean.
        /// </summary>
        public bool SupprimerContactDsn(Int64 id)
        {
            return metier.SupprimerContactDsn(id);
        } // fin méthode SupprimerContactDsn

        /// <summary>
        /// Looks up one DSN by row id. None of the DSN caches is read.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn RecupDsn(Int64 id)
        {
            return metier.RecupDsn(id);
        } // fin méthode RecupDsn

        /// <summary>
        /// Saves through the inner service. fDsns, fDsnsAnnee and the other DSN lists keep their
        /// old contents.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn SauverDsn(SoltaZa.Entites.Dossier.Dsn dsn)
        {
            return metier.SauverDsn(dsn);
        } // fin méthode SauverDsn

        #region Méthodes Dsns
        /// <summary>
        /// Full DSN list. It is independent of the per-year, per-month, to-generate and
        /// end-of-contract DSN lists.
        /// </summary>
        private SoltaZa.Entites.Dossier.Dsn[] fDsns;

        /// <summary>
        /// Replaces only the full DSN list.
        /// </summary>
        public void RecupDsns()
        {
            fDsns = metier.RecupDsns();
        } // fin méthode RecupDsns

        /// <summary>
        /// Counts only the full DSN list.
        /// </summary>
        public int CompterDsns()
        {
            if (fDsns == null)
                return 0;
            return fDsns.Count();
        } //fin méthode CompterDsns

        /// <summary>
        /// Reads from the full DSN list.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn RecupDsnsParIndex(int index)
        {
            if (fDsns == null)
                return null;
            return fDsns[index];
        } // fin méthode RecupDsnsParIndex
        #endregion


        #region Méthodes DsnsAnnee
        /// <summary>
        /// DSNs for one year, separate from the full DSN list.
        /// </summary>
        private SoltaZa.Entites.Dossier.Dsn[] fDsnsAnnee;

        /// <summary>
        /// Only one year is held at a time. Loading another year replaces the list.
        /// </summary>
        public void RecupDsnsAnnee(int annee)
        {
            fDsnsAnnee = metier.RecupDsnsAnnee(annee);
        } // fin méthode RecupDsnsAnnee

        /// <summary>
        /// For example, a year with twelve stored DSNs gives 12 here, and the valid indexes are 0
        /// to 11.
        /// </summary>
        public int CompterDsnsAnnee()
        {
            if (fDsnsAnnee == null)
                return 0;
            return fDsnsAnnee.Count();
        } //fin méthode CompterDsnsAnnee

        /// <summary>
        /// Returns null before any year has been loaded, and otherwise reads the stored year's
        /// array by position.
        /// </summary>
        public SoltaZa.Entites.Dossier.Dsn RecupDsnsAnneeParIndex(int index)
        {
            if (fDsnsAnnee == null)
                return null;
            return fDsnsAnnee[index];
        } // fin méthode RecupDsnsAnneeParIndex
        #endregion

        /// <summary>
        /// Created once with the facade and never reassigned, so every call on this instance goes
        /// through the same inner service and shares its connections. Internal access lets other
        /// types in the same assembly use it directly, bypassing the caches above.
        /// </summary>
        internal readonly MetierPaieAccesDonnees metier = new MetierPaieAccesDonnees();

    } // fin classe MetierPaieAccesDonneesCT
} // fin namespace SoltaZa.Metier
