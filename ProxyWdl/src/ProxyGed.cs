/*
 * Mirrors GED classification plans (folders, the documents filed in them and extra roots such as
 * emails, lost documents and a deposit folder) into the flat branch list held by arbreWindev, for
 * a host UI that works with string branch ids. Loading methods fetch a tree through metierGed,
 * clear the branch list with razArbre, walk the tree recursively to add one branch per folder and
 * per document, and usually keep the tree in racine. Edit methods such as AjouteDocument,
 * RenommeDocument, SupprimeDocument and SupprimeLien do not reload; they walk the cached racine,
 * adjust counts, arrays and labels, and patch the matching branches. racine holds either a
 * BRIDATOGedRacine-family tree or a BRIDATOGedPlanDeClassementCritere tree, and many methods
 * branch on that type. The connecting constructor must run first because it alone sets paramPDC,
 * paramCrit and adresseencours, and getfromIndex sets the selection state that the index getters
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using ProxyWdl.ArbreWindev;

namespace ProxyWdl
{
    /// <summary>
    /// Uses cnx, Connect, errDernierMessageErreur and Trace from ProxyBase; every branch it adds to
    /// arbreWindev carries one of the _TYPE_ codes, which getfromIndex, GetParentfromfeuille and
    /// getListeDocumentsBranche later dispatch on.
    /// </summary>
    public class ProxyGed : ProxyBase
    {
        /// type ged du document ou de l'arboged
        public const int _TYPE_DOCARBO = 1;
        /// type ged de l'arboged
        public const int _TYPE_ARBOGED = 2;
        /// type ged de l'arboged avec codecrit et valcrit
        public const int _TYPE_PDCCRITERE = 3;
        /// type ged de la racine email
        public const int _TYPE_EMAIL = 4;
        /// type ged de la racine dossiers invisible
        public const int _TYPE_DOCLOST = 5;
        /// type ged de la racine idepot
        public const int _TYPE_IDEPOT = 6;
        /// type ged de la racine Gestion de ged
        public const int _TYPE_IGED = 7;

        /// <summary>
        /// Business object behind every load, lookup and count; it is created from cnx by the
        /// connecting constructor and created again by
        /// getListeDossierCompletavecPdcPropresAuxDossiers and the getListeDossierGenre methods, so
        /// it stays null after the parameterless constructor until one of those runs.
        /// </summary>
        private BRIDATOMetierGed metierGed;
        private BRIDATOMetierDossier metieradresse;
        /// <summary>
        /// Root of the last loaded tree, or null before any load; edit methods return at once while
        /// it is null, and methods that test for BRIDATOGedRacine treat any other value as a
        /// BRIDATOGedPlanDeClassementCritere tree.
        /// </summary>
        public object racine;
        /// <summary>
        /// When true, folder and criteria labels get a " (n)" count suffix for n greater than zero;
        /// only the connecting constructor sets it.
        /// </summary>
        public bool baffichenbdoc;
        /// <summary>
        /// Current dossier whose idId is passed to every per-dossier load; the constructor hands
        /// the same instance to metierGed, so changing its fields needs no further call, while
        /// replacing the object needs SetAdrid.
        /// </summary>
        public BRIDATOEnrAdresse adresseencours;
        /// <summary>
        /// Folder behind the branch last resolved by getfromIndex, or null for email, deposit and
        /// unknown branches; getNbdocPDCencours counts from it.
        /// </summary>
        public BRIDATOEnrArboged arbogedencours;
        /// <summary>
        /// Set by getfromIndex for _TYPE_IGED branches only; other branch types leave it unchanged
        /// except the unknown case, which clears it.
        /// </summary>
        public BRIDATOArboiGed arboigedencours;

        /// <summary>
        /// Last branch chosen through SelectBranche or getfromIndex; it may be null when the lookup
        /// found nothing.
        /// </summary>
        public BRIDATOArbreWindev.BRIDATOBrancheArbre brancheencours;
        /// <summary>
        /// Load options and filter: bAvecDocuments decides whether document branches are built up
        /// front, bArchive decides how a failed load is reported, and filtreGed is passed to every
        /// document query.
        /// </summary>
        public BRIDATOGedParamPlanDeClassement paramPDC;
        /// <summary>
        /// Options for criteria trees; the constructor sets its paramGed to paramPDC itself, so
        /// flags read through paramCrit.paramGed are the same ones as on paramPDC.
        /// </summary>
        public BRIDATOGedParamPlanDeClassementCritere paramCrit;

        /// <summary>
        /// Document fetched by the last AjouteDocument call, or null when that fetch found nothing.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr doccree;
        /// <summary>
        /// Marker subtype for the synthetic lost-documents folder; getfromIndex tests for it before
        /// the general BRIDATOEnrArboged test, which would otherwise also match it.
        /// </summary>
        public class BRIDATOEnrArbogedLost : BRIDATOEnrArboged
        {
            public BRIDATOEnrArbogedLost() { }
        }

        /// <summary>
        /// Synthetic folder that getListeDossier builds when the root reports lost documents;
        /// SupprimeDocument updates its count and label, and it is null after any getListeDossier
        /// call that found none.
        /// </summary>
        private BRIDATOEnrArbogedLost oarbodoclost;
        /// <summary>
        /// Flat list of branches (id, idParent, iType, data) that mirrors racine; the data of a
        /// branch is the very tree object, and branch lookups go by that object.
        /// </summary>
        public BRIDATOArbreWindev arbreWindev;
        /// <summary>
        /// Data object of the branch last resolved by getfromIndex; the three index getters cast it
        /// directly, so the caller must use the getter that matches the type code getfromIndex
        /// returned.
        /// </summary>
        private object monObjIndexEnCours;

        /// <summary>
        /// Creates only the branch list; metierGed, paramPDC, paramCrit and adresseencours stay
        /// null, so methods that read them fail with NullReferenceException on an instance built
        /// this way.
        /// </summary>
        public ProxyGed()
        {
            arbreWindev = new BRIDATOArbreWindev();
        }

        /// <summary>
        /// constructeur avec connexion à la base
        /// </summary>
        public ProxyGed(string psUser, string psPass, string psServeur, string psBase)
        {
            // A failed connection throws with the last error text, so an instance built by this
            // constructor always has its business objects and parameters in place.
            if (Connect(psUser, psPass, psServeur, psBase, false))
            {
                metierGed = new BRIDATOMetierGed(cnx);
                metieradresse = new BRIDATOMetierDossier(cnx);
                paramPDC = new BRIDATOGedParamPlanDeClassement();
                paramCrit = new BRIDATOGedParamPlanDeClassementCritere();
                // This filter object becomes the one shared by both parameter sets.
                paramPDC.filtreGed = new BRIDATOGedFiltre();
                // Points the filter of the default criteria parameters at the shared filter, so
                // the two following lines set filtreAvance and filtreSpecifique on
                // paramPDC.filtreGed as well.
                paramCrit.paramGed.filtreGed = paramPDC.filtreGed;
                paramCrit.paramGed.filtreGed.filtreAvance = new BRIDATOGedFiltreAvance();
                paramCrit.paramGed.filtreGed.filtreSpecifique = new BRIDATO.DiaClient.Gestion.GED.Filtre.BRIDATOGedFiltreSpecifique();
                arbreWindev = new BRIDATOArbreWindev();
                // From here paramCrit.paramGed is paramPDC itself; criteria loads and plain loads
                // then read the same flags and the same filter.
                paramCrit.paramGed = paramPDC;
                adresseencours = new BRIDATOEnrAdresse();
                // The same address object is shared, not copied, so later edits to adresseencours
                // fields are seen by metierGed.
                metierGed.adresseEnCours = adresseencours;
                // Genre and company are created empty so that reads such as
                // adresseencours.oGenre.sCode in getListeDossier reach an object instead of null.
                adresseencours.oGenre = new BRIDATOEnrGenre();
                adresseencours.oSociete = new BRIDATOEnrSociete();
                // Count suffixes are shown by default.
                baffichenbdoc = true;
            }
            else
            {
                throw new System.Exception(errDernierMessageErreur);
            }

        }

        /// <summary>
        /// Turns a filter into text: the object is binary-serialized into memory and the whole
        /// buffer is Base64-encoded, so it can be stored as a string and given back to DeSerialize.
        /// </summary>
        public static string Serialize(BRIDATOGedFiltre filtreGed)
        {
            MemoryStream MyStream = new MemoryStream();
            BinaryFormatter Formatter = new BinaryFormatter();

            Formatter.Serialize(MyStream, filtreGed);
            MyStream.Position = 0;

            var streamReader = new StreamReader(MyStream);
            // ToArray copies the whole buffer whatever the stream Position, so resetting Position
            // has no effect on the text returned.
            var text = Convert.ToBase64String(MyStream.ToArray());

            return text.ToString();
        }
        /// <summary>
        /// Inverse of Serialize; text that is not valid Base64 makes FromBase64String throw
        /// FormatException, and data holding another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static BRIDATOGedFiltre DeSerialize(string myStr)
        {

            Byte[] myByte = Convert.FromBase64String(myStr);

            MemoryStream MyStream = new MemoryStream(myByte);
            BinaryFormatter Formatter = new BinaryFormatter();
            return (BRIDATOGedFiltre)Formatter.Deserialize(MyStream);
        }

        /// <summary>
        /// adresse en cours
        /// </summary>
        public void SetAdrid()
        {
            // Needed only after adresseencours has been replaced by a new object, because
            // metierGed keeps its own reference.
            metierGed.adresseEnCours = adresseencours;
        }

        /// <summary>
        /// Libère les ressources
        /// </summary>
        public void Quit()
        {
            // Disconnects when a connection exists; a second call reaches Deconnect again because
            // cnx is not cleared.
            if (cnx != null) cnx.Deconnect();
        }

        #region filtres

        /// <summary>
        /// get la chaine sql pour filtrer sur l'arborescence
        /// </summary>
        public string getConditionSQLFiltreArbo(BRIDATO.DiaClient.Gestion.GED.Filtre.BRIDATOGedFiltrePlanDeClassement filtre)
        {
            // Builds the SQL condition through metierGed from the given plan filter, not from
            // paramPDC.
            return metierGed.getConditionSQlFromFiltrePDC(filtre);
        }

        /// <summary>
        /// recupère un le libelle du filtre en cours pour l'arbo
        /// </summary>
        /// <returns></returns>
        public string getLibelleFiltreArbo()
        {
            // Returns an empty label when no plan filter is set on the shared filter.
            if (paramPDC.filtreGed.filtrePlanDeClassement == null) return "";
            return metierGed.getLibelleFiltrePlanDeClassement(paramPDC.filtreGed.filtrePlanDeClassement);
        }

        /// <summary>
        /// recupère un le libelle du filtre en cours pour les document
        /// </summary>
        /// <returns></returns>
        public string getLibelleFiltreDocument()
        {
            // Returns an empty label when the shared filter is null.
            if (paramPDC.filtreGed == null) return "";
            return metierGed.getLibelleFiltreDocument(paramPDC.filtreGed);
        }

        /// <summary>
        /// Efface le tableaude critere de document
        /// </summary>
        public void DeleteTableauDocCrit()
        {
            // Resets to an empty array rather than null, so a later AjouteDocCrit can copy it into
            // a list.
            paramPDC.filtreGed.filtreAvance.filtreCritere.criteres = new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere[0];
        }

        /// <summary>
        /// ajoute un objet de type criteregedfiltresCriteresCond
        /// </summary>
        /// <param name="ocrit"></param>
        public void AjouteDocCrit(BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere ocrit)
        {
            // Arrays have a fixed size, so the criteria are copied into a list, the new one is
            // appended and a new array replaces the old one; order of calls is kept.
            var by = new System.Collections.Generic.List<BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere>(paramPDC.filtreGed.filtreAvance.filtreCritere.criteres);
            by.Add(ocrit);
            paramPDC.filtreGed.filtreAvance.filtreCritere.criteres = by.ToArray();
        }

        /// <summary>
        /// Efface le tableaude critere de document
        /// </summary>
        public void DeleteTableauArboCrit()
        {
            // Resets the plan-filter criteria to an empty array so AjouteArboCrit can copy it.
            paramPDC.filtreGed.filtrePlanDeClassement.criteres = new BRIDATO.DiaClient.Gestion.BRIDATOGedFiltreCriterePlanDeClassement.Critere[0];
        }

        /// <summary>
        /// ajoute un objet de type criterearbogedfiltresCriteres
        /// </summary>
        /// <param name="ocrit"></param>
        public void AjouteArboCrit(BRIDATOGedFiltreCriterePlanDeClassement.Critere ocrit)
        {
            // Same copy-append-replace as AjouteDocCrit, on the plan filter criteria.
            var by = new System.Collections.Generic.List<BRIDATOGedFiltreCriterePlanDeClassement.Critere>(paramPDC.filtreGed.filtrePlanDeClassement.criteres);
            by.Add(ocrit);
            paramPDC.filtreGed.filtrePlanDeClassement.criteres = by.ToArray();
        }

        #endregion filtres

        /// <summary>
        /// recupère l'arborescence pour l'écriture dans les arborescences spécifiques aux applis
        /// </summary>
        /// <returns></returns>
        public BRIDATOGedRacine getListeVueEcriture(long[] tabint)
        {
            // Loads the current dossier plan with criteria, then keeps only its root: fils and
            // filsInvisible are dropped before the branch list is rebuilt.
            paramPDC.bAvecCriteres = true;
            BRIDATOGedRacine planDeClassement = metierGed.recuperePlanDeClassementDossier(adresseencours.idId, paramPDC);
            planDeClassement.fils = null;
            planDeClassement.filsInvisible = null;
            arbreWindev.razArbre();
            // The root gets no parent and type code 2; later document branches are attached to id
            // "1", the id this class uses for the root branch elsewhere too.
            string sroot = arbreWindev.ajouteBranche("", "Documents", planDeClassement, 2, false);
            // Documents come from the given id array with the shared filter, not from the dossier
            // plan.
            planDeClassement.documents = metierGed.recupereDocuments(tabint, paramPDC.filtreGed, paramPDC.bAvecCriteres);
            if (planDeClassement.documents != null)
            {
                // The count is set from the array length after the root branch was added.
                planDeClassement.iNbDoc = planDeClassement.documents.Length;
                // With fils cleared, this adds only the root's documents, each as a document
                // branch under "1".
                transformeArborescenceEnPlat("1", planDeClassement);
            }
            // racine is replaced only when the load above did not throw.
            this.racine = planDeClassement;
            return planDeClassement;
        }

        /// <summary>
        /// recupère l'arborescence pour l'écriture dans les arborescences spécifiques aux applis
        /// </summary>
        /// <returns></returns>
        public BRIDATOGedRacine getListeDossieraPlat()
        {
            // Flat view: one root branch for the dossier plan, then every document of the whole
            // tree as a direct child of the root, with no folder branches.
            BRIDATOGedRacine planDeClassement;
            try
            {
                paramPDC.bAvecCriteres = true;
                planDeClassement = metierGed.recuperePlanDeClassementDossier(adresseencours.idId, paramPDC);
                arbreWindev.razArbre();
                string sroot = arbreWindev.ajouteBranche("", calculLibelleObjet(planDeClassement), planDeClassement, 2, false);
                transformeArborescenceEnPlat("1", planDeClassement);
                this.racine = planDeClassement;
            }
            catch
            {
                // On any failure an empty root is returned; racine keeps its previous value.
                planDeClassement = new BRIDATOGedRacine();
                // In archive mode the branch list is replaced by a single "Archive inaccessible"
                // branch; otherwise a message box is shown and the previous branches stay as they
                // were.
                if (paramPDC.bArchive)
                {
                    planDeClassement.sLibelle = "Archive inaccessible";
                    arbreWindev.razArbre();
                    transformeArborescenceEnArbre("", planDeClassement);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Erreur lors de la récuperation de la Ged");
                }
            }
            return planDeClassement;
        }

        /// <summary>
        /// Walks the tree depth first and adds documents only; each one goes under branch "1"
        /// whatever Idparent is, so a document filed in two folders gives two branches under the
        /// root.
        /// </summary>
        private void transformeArborescenceEnPlat(string Idparent, BRIDATOEnrArboged arboged)
        {
            if (arboged.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr doc in arboged.documents)
                {
                    arbreWindev.ajouteBranche("1", calculLibelleObjet(doc), doc, ProxyGed._TYPE_DOCARBO, true);
                }
            }
            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged arbogedfils in arboged.fils)
                {
                    transformeArborescenceEnPlat("1", arbogedfils);
                }
            }
        }

        /// <summary>
        /// Does nothing when documents are not loaded with the tree.
        /// </summary>
        public void Trie()
        {
            if (!paramPDC.bAvecDocuments) return;
            // The sort key is the document id turned into text, so ids 9 and 10 are compared as
            // the strings "9" and "10", not as numbers.
            arbreWindev.triBrancheDeType(ProxyGed._TYPE_DOCARBO, T => ((BRIDATOEnrDoc_arbo_adr)T.data).oDocument.idId.ToString());
        }

        /// <summary>
        /// recupère la suite de l'arborescence en détail pour l'objet indiqué
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrArboged getListeDossierComplet(long piarbogedid, string psgenre)
        {
            // Loads the full plan of a genre and, for a non-zero id, keeps only the subtree whose
            // idId is exactly that id; racine is not changed.
            BRIDATOEnrArboged planDeClassement = null;
            BRIDATOEnrArboged arched = metierGed.recuperePlanDeClassementComplet(psgenre);
            arbreWindev.razArbre();
            if (piarbogedid != 0)
            {
                // When the id is not in the plan this gives null, the branch list stays empty
                // after razArbre and null is returned.
                planDeClassement = GetArbofils(arched, piarbogedid);
            }
            else
            {
                planDeClassement = arched;
            }
            transformeArborescenceEnArbre("", planDeClassement);

            return planDeClassement;
        }

        /// <summary>
        /// Loads the full plan including plans specific to dossiers, replaces metierGed with a new
        /// instance and stores the tree in racine; adresseEnCours is not assigned to the new
        /// instance here, so call SetAdrid if later calls need it.
        /// </summary>
        public void getListeDossierCompletavecPdcPropresAuxDossiers()
        {
            metierGed = new BRIDATOMetierGed(cnx);
            BRIDATOEnrArboged planDeClassement = metierGed.recuperePlanDeClassementCompletavecPropresauDossiers();
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", planDeClassement);
            this.racine = planDeClassement;

        }

        /// <summary>
        /// Depth-first search on exact idId equality; returns the first match in pre-order, or null
        /// when the id is absent.
        /// </summary>
        private BRIDATOEnrArboged GetArbofils(BRIDATOEnrArboged Rootarboged, long piarbogedid)
        {
            if (Rootarboged.idId == piarbogedid)
            {
                return Rootarboged;
            }
            else if (Rootarboged.fils == null)
            {
                return null;
            }
            else
            {
                foreach (BRIDATOEnrArboged filsarbo in Rootarboged.fils)
                {
                    var retour = GetArbofils(filsarbo, piarbogedid);
                    if (retour != null)
                    {
                        return retour;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// recupère la totalité de l'arborescence pour l'écriture dans les arborescences spécifiques aux applis
        /// </summary>
        /// <returns></returns>
        public BRIDATOGedRacine getListeDossier()
        {
            // Builds the dossier tree, then adds extra top-level branches under "1" in this order:
            // lost documents, each email root, then the deposit folder.
            BRIDATOGedRacine planDeClassement;
            try
            {
                paramPDC.bAvecCriteres = true;
                planDeClassement = metierGed.recuperePlanDeClassementDossier(adresseencours.idId, paramPDC);
                arbreWindev.razArbre();
                transformeArborescenceEnArbre("", planDeClassement);
                // Cleared on every load so a lost-documents folder from a previous dossier is
                // never reused by SupprimeDocument.
                this.oarbodoclost = null;
                if (planDeClassement.iNbDocumentsPerdus > 0)
                {
                    this.oarbodoclost = new BRIDATOEnrArbogedLost();
                    this.oarbodoclost.documents = planDeClassement.documentsPerdus;
                    this.oarbodoclost.iNbDoc = planDeClassement.iNbDocumentsPerdus;
                    // The label needs a non-null genre code on the current address, since ToLower
                    // is called on it.
                    this.oarbodoclost.sLibelle = "Doc. classés sur rubriques non référencées pour le genre " + adresseencours.oGenre.sCode.ToLower();
                    arbreWindev.ajouteBranche("1", calculLibelleObjet(this.oarbodoclost), this.oarbodoclost, ProxyGed._TYPE_DOCLOST, false);
                }
                if (planDeClassement.dossiersEmails != null && planDeClassement.dossiersEmails.Count() > 0)
                {
                    foreach (BRIDATOGedRacineEmail pdcemail in planDeClassement.dossiersEmails)
                    {
                        arbreWindev.ajouteBranche("1", calculLibelleObjet(pdcemail), pdcemail, ProxyGed._TYPE_EMAIL, false);
                    }
                }
                // The deposit branch is added whenever the object exists, even with a count of
                // zero.
                if (planDeClassement.dossieridepot != null)
                {
                    arbreWindev.ajouteBranche("1", calculLibelleObjet(planDeClassement.dossieridepot), planDeClassement.dossieridepot, ProxyGed._TYPE_IDEPOT, false);
                }
                this.racine = planDeClassement;
            }
            catch
            {
                planDeClassement = new BRIDATOGedRacine();
                if (paramPDC.bArchive)
                {
                    planDeClassement.sLibelle = "Archive inaccessible";
                    arbreWindev.razArbre();
                    transformeArborescenceEnArbre("", planDeClassement);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Erreur lors de la récuperation de la Ged");
                }
            }
            return planDeClassement;
        }

        /// <summary>
        /// Adds the branch for one folder, then recurses into sub-folders, then adds its documents,
        /// so sub-folder branches are added before document branches under the same parent.
        /// </summary>
        private void transformeArborescenceEnArbre(string Idparent, BRIDATOEnrArboged arboged)
        {
            if (arboged == null) return;
            string sid;
            // Exact type tests: only an ACDiGedRacine or a BRIDATOArboiGed gets _TYPE_IGED; a
            // plain BRIDATOGedRacine root or any other subtype gets _TYPE_ARBOGED.
            if (arboged.GetType() == typeof(ACDiGedRacine))
            {
                arboged = ((BRIDATOGedRacine)arboged);
                sid = arbreWindev.ajouteBranche(Idparent, calculLibelleObjet(arboged), arboged, ProxyGed._TYPE_IGED, false);
            }
            else if (arboged.GetType() == typeof(BRIDATOArboiGed))
            {
                sid = arbreWindev.ajouteBranche(Idparent, calculLibelleObjet(arboged), arboged, ProxyGed._TYPE_IGED, false);
            }
            else
            {
                sid = arbreWindev.ajouteBranche(Idparent, calculLibelleObjet(arboged), arboged, ProxyGed._TYPE_ARBOGED, false);
            }

            // Children are added under sid, the id returned for this folder's own branch.
            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged arbogedfils in arboged.fils)
                {
                    transformeArborescenceEnArbre(sid, arbogedfils);
                }
            }
            // Without bAvecDocuments no document branch is built; getListeDocumentsBranche then
            // loads documents on demand.
            if (paramPDC.bAvecDocuments)
            {
                if (arboged.documents != null)
                {
                    // Root documents are added in reverse array order and the others in array
                    // order; for root documents [A, B, C] the branches are added as C, B, A.
                    if (Idparent == "")
                    {
                        for (int ix = arboged.documents.Length - 1; ix >= 0; ix--)
                        {
                            BRIDATOEnrDoc_arbo_adr doc = arboged.documents[ix];
                            arbreWindev.ajouteBranche(sid, calculLibelleObjet(doc), doc, ProxyGed._TYPE_DOCARBO, true);
                        }
                    }
                    else
                    {
                        foreach (BRIDATOEnrDoc_arbo_adr doc in arboged.documents)
                        {
                            arbreWindev.ajouteBranche(sid, calculLibelleObjet(doc), doc, ProxyGed._TYPE_DOCARBO, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// recupère la totalité de l'arborescence pour l'écriture dans les arborescences spécifiques aux applis
        /// </summary>
        /// <returns></returns>
        public BRIDATOGedPlanDeClassementCritere getListeDossierCrit()
        {
            // Loads the criteria plan of the current dossier; because paramCrit.paramGed is
            // paramPDC, setting bAvecCriteres here sets it on paramPDC too.
            BRIDATOGedPlanDeClassementCritere planDeClassement;
            try
            {
                paramCrit.paramGed.bAvecCriteres = true;
                planDeClassement = metierGed.recuperePlanDeClassementDossierCriteres(adresseencours.idId, paramCrit);
                arbreWindev.razArbre();
                transformeArborescenceEnArbreCritere("", planDeClassement);
                this.racine = planDeClassement;
            }
            catch
            {
                // Failure gives a placeholder node around an empty folder with empty criterion
                // code and value; racine keeps its previous value.
                planDeClassement = new BRIDATOGedPlanDeClassementCritere(new BRIDATOEnrArboged(), "", "");
                if (paramPDC.bArchive)
                {
                    planDeClassement.arboged.sLibelle = "Archive inaccessible";
                    arbreWindev.razArbre();
                    transformeArborescenceEnArbreCritere("", planDeClassement);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Erreur lors de la récuperation de la Ged");
                }
            }
            return planDeClassement;
        }

        /// <summary>
        /// Loads the full plan of one genre with a fresh metierGed and stores it in racine; no
        /// dossier address is involved.
        /// </summary>
        public void getListeDossierGenre(string psGenre)
        {
            metierGed = new BRIDATOMetierGed(cnx);
            BRIDATOEnrArboged planDeClassement = metierGed.recuperePlanDeClassementComplet(psGenre);
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", planDeClassement);
            this.racine = planDeClassement;

        }

        /// <summary>
        /// recupère l'arborescence sans les doc
        /// </summary>
        public void getListeDossierGenreSansDoc(string psGenre)
        {
            // Same as getListeDossierGenre but through the business call that leaves document
            // counts out, so labels carry no count suffix unless iNbDoc is set.
            metierGed = new BRIDATOMetierGed(cnx);
            BRIDATOEnrArboged planDeClassement = metierGed.recuperePlanDeClassementSansNbDoc(psGenre);
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", planDeClassement);
            this.racine = planDeClassement;

        }

        /// <summary>
        /// Same as the single-genre overload, for several genre codes at once.
        /// </summary>
        public void getListeDossierGenre(string[] sGenre)
        {
            metierGed = new BRIDATOMetierGed(cnx);
            BRIDATOEnrArboged planDeClassement = metierGed.recuperePlanDeClassementComplet(sGenre);
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", planDeClassement);
            this.racine = planDeClassement;
        }

        /// <summary>
        /// recupère la liste global de tous les documents d'un dossier
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrDoc_arbo_adr[] getListeDocuments()
        {
            // Any exception gives null, so null means a failure, while an empty dossier gives an
            // empty array.
            try
            {
                // When documents were loaded with the tree they are collected from the cached
                // racine; otherwise the business layer is queried with the current filter.
                if (paramPDC.bAvecDocuments)
                {
                    var alldoc = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(getdocPDC((BRIDATOEnrArboged)this.racine));
                    return alldoc.ToArray();
                }
                else
                {
                    return metierGed.recupereListeDocument(adresseencours.idId, paramPDC.filtreGed, paramPDC);
                }
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }

        #region recup document de l'arboged auquelle il est lié
        /// <summary>
        /// recup les documents dans le plan de classement et de maniere recursive
        /// </summary>
        /// <param name="planDeClassement"></param>
        /// <returns></returns>
        public BRIDATOEnrDoc_arbo_adr[] getdocPDC(BRIDATOEnrArboged planDeClassement)
        {
            // Pre-order: this folder's documents first, then each child's in turn; null document
            // arrays count as empty, and a document filed in two folders appears twice.
            var alldoc = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents ?? new BRIDATOEnrDoc_arbo_adr[0]);
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged arbogedfils in planDeClassement.fils)
                {
                    alldoc.AddRange(getdocPDC(arbogedfils).ToList());
                }
            }
            return alldoc.ToArray();
        }
        #endregion recup document de l'arboged auquelle il est lié

        #region compter les documents dans l'arborescence
        /// <summary>
        /// compte le nombre de doc dans le pdc en cours
        /// </summary>
        public long getNbdoc()
        {
            // Counts from racine, which must be a BRIDATOEnrArboged tree.
            return getNbdocPDC((BRIDATOEnrArboged)racine);
        }
        /// <summary>
        /// avant d'actionner cette fonction executer le filtre important avec le filtrepdc en placant "bFiltre" à true pour pouvoir avoir un compte exact du sous dossier en cours
        /// </summary>
        /// <returns></returns>
        public long getNbdocPDCencours()
        {
            // Needs a prior getfromIndex on a folder, lost, document or criteria branch; for
            // email, deposit or unknown branches arbogedencours is null.
            return getNbdocPDC(arbogedencours);
        }

        /// <summary>
        /// compte le nombre de doc dans le pdc en cours de maniere recursive
        /// avant d'actionner cette fonction executer le filtre important avec le filtrepdc en placant "bFiltre" à true pour pouvoir avoir un compte exact
        /// </summary>
        /// <param name="planDeClassement"></param>
        /// <returns></returns>
        public long getNbdocPDC(BRIDATOEnrArboged planDeClassement)
        {
            // Sums the stored iNbDoc of this node and of all descendants; for a root with 2, a
            // child with 3 and a grandchild with 1, the result is 6.
            long nb = planDeClassement.iNbDoc;
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged arbogedfils in planDeClassement.fils)
                {
                    nb = nb + getNbdocPDC(arbogedfils);
                }
            }
            return nb;
        }
        #endregion compter les documents dans l'arborescence

        /// <summary>
        /// recupere les criteres disponible pour un document
        /// </summary>
        /// <param name="odaaid"></param>
        /// <returns></returns>
        public BRIDATOEnrDoc_crit[] getcriteres(BRIDATOEnrDoc_arbo_adr odaaid)
        {
            // Never returns an empty array: a document without criteria gets one placeholder
            // criterion whose value is "AZURNON", and that placeholder is not stored on the
            // document.
            BRIDATOEnrDoc_crit[] ocrit;
            if (odaaid.criteres == null || odaaid.criteres.Count() == 0)
            {
                ocrit = new BRIDATOEnrDoc_crit[1];
                ocrit[0] = new BRIDATOEnrDoc_crit()
                {
                    sValeur = "AZURNON"
                };
            }
            else
            {
                ocrit = odaaid.criteres;
            }
            return ocrit;
        }

        /// <summary>
        /// Same walk as transformeArborescenceEnArbre for criteria nodes: every node gets
        /// _TYPE_PDCCRITERE, sub-nodes come before documents, and documents keep array order even
        /// at the root.
        /// </summary>
        private void transformeArborescenceEnArbreCritere(string Idparent, BRIDATOGedPlanDeClassementCritere pdc)
        {
            string sid = arbreWindev.ajouteBranche(Idparent, calculLibelleObjet(pdc), pdc, ProxyGed._TYPE_PDCCRITERE, false);
            if (pdc.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere pdcfils in pdc.fils)
                {
                    transformeArborescenceEnArbreCritere(sid, pdcfils);
                }
            }
            // Read through paramCrit.paramGed, which is paramPDC after the connecting constructor.
            if (paramCrit.paramGed.bAvecDocuments)
            {
                if (pdc.documents != null)
                {
                    foreach (BRIDATOEnrDoc_arbo_adr doc in pdc.documents)
                    {
                        arbreWindev.ajouteBranche(sid, calculLibelleObjet(doc), doc, ProxyGed._TYPE_DOCARBO, true);
                    }
                }
            }
        }

        /// <summary>
        /// Change le libelle d'une arboged
        /// </summary>
        /// <param name="arbogedid"></param>
        public void RenommeArboged(BRIDATOEnrArboged planDeClassement, string sid)
        {
            // Reloads the folder label from the business layer by id, writes it into the given
            // object and relabels the branches holding that object.
            if (racine == null) return;
            BRIDATOEnrArboged arbogeddle = trouveArboged(planDeClassement.idId, (BRIDATOEnrArboged)this.racine);
            BRIDATOEnrArboged retour = metierGed.recuperePlanDeClassement(planDeClassement.idId);
            planDeClassement.sLibelle = retour.sLibelle;
            arbreWindev.ChangeobjetBranche(planDeClassement, planDeClassement, calculLibelleObjet(planDeClassement));

            // GetBrancheParent returns the branch whose id is sid itself, so this reselects the
            // given branch after relabelling.
            if (sid != "")
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = GetBrancheParent(sid);
                SelectBranche(parentrow);
            }
        }

        private void ChangeArboged(BRIDATOEnrArboged oldarboged, BRIDATOEnrArboged newarboged)
        {
            if (oldarboged.idId == newarboged.idId)
            {
                oldarboged = newarboged;
            }
            else
            {
                if (oldarboged.fils != null)
                {
                    foreach (BRIDATOEnrArboged arbogedfils in oldarboged.fils)
                    {
                        ChangeArboged(arbogedfils, newarboged);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the current state of a link from the business layer, then updates every place in
        /// the cached tree where its document is filed.
        /// </summary>
        public void RenommeDocument(long piDaaId, string idBrancheParent = "")
        {
            if (racine == null) return;
            var doc = metierGed.getDocument(piDaaId, paramPDC.filtreGed, true);
            // A BRIDATOGedRacine root means a folder tree; any other racine is taken as a criteria
            // tree.
            if (racine is BRIDATOGedRacine)
            {
                RenommeDocumentDansPlanDeClassement((BRIDATOEnrArboged)racine, doc);
            }
            else
            {
                RenommeDocumentDansPlanDeClassementCritere((BRIDATOGedPlanDeClassementCritere)racine, doc);
            }

            // Reselects the given branch, since GetBrancheParent returns that branch itself.
            if (idBrancheParent != "")
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = GetBrancheParent(idBrancheParent);
                SelectBranche(parentrow);
            }

        }

        /// <summary>
        /// Recursive over the whole folder tree; every matching entry is updated, not only the
        /// first.
        /// </summary>
        private void RenommeDocumentDansPlanDeClassement(BRIDATOEnrArboged pdc, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (pdc.documents != null)
            {
                for (int ix = 0; ix < pdc.documents.Count(); ix++)
                {
                    // Matches on the document id, not the link id: if document 42 is filed through
                    // links 7 and 8, renaming through link 7 updates both entries.
                    if (pdc.documents[ix].oDocument.idId == odaaid.oDocument.idId)
                    {
                        // Chaque classement du document garde son enregistrement (son id et sa rubrique) : seul son document change.
                        pdc.documents[ix].oDocument = odaaid.oDocument;
                        // The branch is found by the entry object it holds, and its label becomes
                        // the new document name.
                        arbreWindev.ModifieLibelleBranche(pdc.documents[ix], calculLibelleObjet(odaaid));
                    }
                }
            }
            if (pdc.fils != null)
            {
                foreach (BRIDATOEnrArboged pdcenfants in pdc.fils)
                {
                    RenommeDocumentDansPlanDeClassement(pdcenfants, odaaid);
                }
            }
        }

        /// <summary>
        /// Same as the folder version for criteria trees, where one document can sit under several
        /// criterion values.
        /// </summary>
        private void RenommeDocumentDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere pdc, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (pdc.documents != null)
            {
                for (int ix = 0; ix < pdc.documents.Count(); ix++)
                {
                    if (pdc.documents[ix].oDocument.idId == odaaid.oDocument.idId)
                    {
                        // Chaque classement du document garde son enregistrement (son id et sa rubrique) : seul son document change.
                        pdc.documents[ix].oDocument = odaaid.oDocument;
                        arbreWindev.ModifieLibelleBranche(pdc.documents[ix], calculLibelleObjet(odaaid));
                    }
                }
            }
            if (pdc.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere pdcenfants in pdc.fils)
                {
                    RenommeDocumentDansPlanDeClassementCritere(pdcenfants, odaaid);
                }
            }
        }

        /// <summary>
        /// Removes one link from the cached tree: the link object is found by its id, then every
        /// node that includes its folder id drops it.
        /// </summary>
        public void SupprimeLien(long pidaaid, string idBrancheParent = "")
        {
            if (racine == null) return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATOEnrDoc_arbo_adr odaaid = trouveDocument(pidaaid, (BRIDATOEnrArboged)racine);
                supprimeLienDansPlanDeClassement((BRIDATOEnrArboged)racine, odaaid);
            }
            else
            {
                BRIDATOEnrDoc_arbo_adr odaaid = trouveDocument(pidaaid, (BRIDATOGedPlanDeClassementCritere)racine);
                supprimeLienDansPlanDeClassementCritere((BRIDATOGedPlanDeClassementCritere)racine, odaaid);
            }

            if (idBrancheParent != "")
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = GetBrancheParent(idBrancheParent);
                SelectBranche(parentrow);
            }
        }
        /// <summary>
        /// A null link ends the walk at once, so nothing changes when the link is not in the tree.
        /// </summary>
        private void supprimeLienDansPlanDeClassement(BRIDATOEnrArboged planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (odaaid == null) return;
            // Inclusion is tested with isArboGedIdInclue, so any node accepting the link's folder
            // id is updated, and the walk goes on into children after a match.
            if (planDeClassement.isArboGedIdInclue(odaaid.idArboged))
            {
                var litdoc = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                // The branch is removed only when this exact object was in the array.
                if (litdoc.Remove(odaaid))
                {
                    planDeClassement.documents = litdoc.ToArray();
                    arbreWindev.SupprimeBranche(odaaid);
                }
                // The count drops even when documents were not loaded, so labels follow the stored
                // counts: a folder at 3 becomes "label (2)", and one at 1 reaches 0 and its branch
                // removal is attempted.
                planDeClassement.iNbDoc--;
                if (planDeClassement.iNbDoc == 0)
                {
                    supprimeBranche(planDeClassement);
                }
                else
                {
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
                }
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged pdc in planDeClassement.fils)
                {
                    supprimeLienDansPlanDeClassement(pdc, odaaid);
                }
            }
        }
        /// <summary>
        /// Criteria-tree version of supprimeLienDansPlanDeClassement; the folder test goes through
        /// the node's arboged.
        /// </summary>
        private void supprimeLienDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (odaaid == null) return;
            if (planDeClassement.arboged.isArboGedIdInclue(odaaid.idArboged))
            {
                var litdoc = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                if (litdoc.Remove(odaaid))
                {
                    planDeClassement.documents = litdoc.ToArray();
                    arbreWindev.SupprimeBranche(odaaid);
                }
                planDeClassement.iNbDoc--;
                if (planDeClassement.iNbDoc == 0)
                {
                    supprimeBranche(planDeClassement);
                }
                else
                {
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
                }
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere pdc in planDeClassement.fils)
                {
                    supprimeLienDansPlanDeClassementCritere(pdc, odaaid);
                }
            }
        }

        /// <summary>
        /// Decrements the mail count of each email root whose boiteEmail equals the given box under
        /// ==, then relabels it; the branch is kept even at zero.
        /// </summary>
        public void SupprimeEmail(BRIDATOGedRacineEmail.BRIDATOGedRacineEmailBoite piboite)
        {
            if (racine == null) return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATOGedRacine racinevisible = (BRIDATOGedRacine)racine;
                if (racinevisible.dossiersEmails != null && racinevisible.dossiersEmails.Count() > 0)
                {
                    foreach (BRIDATOGedRacineEmail pboite in racinevisible.dossiersEmails)
                    {
                        if (pboite.boiteEmail == piboite)
                        {
                            pboite.iNbMails--;
                            arbreWindev.ModifieLibelleBranche(pboite, calculLibelleObjet(pboite));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decrements the deposit folder count and removes its branch at zero; the root must have a
        /// deposit folder.
        /// </summary>
        public void SupprimeDocumentpaniere(long pdocid)
        {
            if (racine == null) return;
            if (racine is BRIDATOGedRacine)
            {
                ((BRIDATOGedRacine)racine).dossieridepot.iNbDoc--;
                if (((BRIDATOGedRacine)racine).dossieridepot.iNbDoc == 0)
                {
                    supprimeBranche(((BRIDATOGedRacine)racine).dossieridepot);
                }
                else
                {
                    arbreWindev.ModifieLibelleBranche(((BRIDATOGedRacine)racine).dossieridepot, calculLibelleObjet(((BRIDATOGedRacine)racine).dossieridepot));
                }
            }
        }

        /// <summary>
        /// Replaces the deposit count with the value read for the current dossier, then removes the
        /// branch at zero or relabels it.
        /// </summary>
        public void refreshNbDocIdepot()
        {
            if (racine == null) return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATO.DiaClient.Metier.BRIDATOMetierIDepot metierIdepot = new BRIDATOMetierIDepot(cnx);
                ((BRIDATOGedRacine)racine).dossieridepot.iNbDoc = metierIdepot.recupNbDocdansDossier(adresseencours.idId);
                if (((BRIDATOGedRacine)racine).dossieridepot.iNbDoc == 0)
                {
                    supprimeBranche(((BRIDATOGedRacine)racine).dossieridepot);
                }
                else
                {
                    arbreWindev.ModifieLibelleBranche(((BRIDATOGedRacine)racine).dossieridepot, calculLibelleObjet(((BRIDATOGedRacine)racine).dossieridepot));
                }
            }
        }

        /// <summary>
        /// Removes a document from the cached folder tree, looking for its link first in the tree,
        /// then among the lost documents, then in the business layer.
        /// </summary>
        public void SupprimeDocument(long pidaaid)
        {
            if (racine == null) return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATOEnrDoc_arbo_adr odaaid;
                bool bTrouve;
                odaaid = trouveDocument(pidaaid, (BRIDATOEnrArboged)racine);
                if (odaaid == null && ((BRIDATOGedRacine)racine).documentsPerdus != null)
                {
                    foreach (BRIDATOEnrDoc_arbo_adr docperdu in ((BRIDATOGedRacine)racine).documentsPerdus)
                    {
                        if (docperdu.idId == pidaaid)
                        {
                            odaaid = docperdu;
                            break;
                        }
                    }
                }
                // A link unknown to the tree is fetched from the business layer and its folder
                // resolved through GetArboged; a null fetch ends the call with nothing changed.
                if (odaaid == null)
                {
                    odaaid = metierGed.getDocument(pidaaid, paramPDC.filtreGed, true);
                    if (odaaid == null) return;
                    odaaid.oArboged = this.GetArboged(odaaid.idArboged, "", "");
                }
                if (odaaid == null) return;
                // Makes sure the folder is set whichever way the link was found.
                if (odaaid.oArboged == null)
                {
                    odaaid.oArboged = this.GetArboged(odaaid.idArboged, "", "");
                }
                bTrouve = false;
                if (((BRIDATOGedRacine)racine).documentsPerdus != null)
                {
                    var litdocperdu = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(((BRIDATOGedRacine)racine).documentsPerdus);
                    for (int ix = 0; ix < ((BRIDATOGedRacine)racine).documentsPerdus.Count(); ix++)
                    {
                        // Lost documents are matched on the document id, then the found object is
                        // removed from the list copy.
                        if (((BRIDATOGedRacine)racine).documentsPerdus[ix].oDocument.idId == odaaid.oDocument.idId)
                        {
                            if (litdocperdu.Remove(odaaid))
                            {
                                bTrouve = true;
                                ((BRIDATOGedRacine)racine).documentsPerdus = litdocperdu.ToArray();
                                arbreWindev.SupprimeBranche(odaaid);
                            }
                        }
                    }
                }
                // A lost document only touches the lost folder: its count follows the root's lost
                // count, and its branch goes at zero; this path needs oarbodoclost set by
                // getListeDossier.
                if (bTrouve)
                {
                    ((BRIDATOGedRacine)racine).iNbDocumentsPerdus--;
                    this.oarbodoclost.iNbDoc = ((BRIDATOGedRacine)racine).iNbDocumentsPerdus;
                    if (((BRIDATOGedRacine)racine).iNbDocumentsPerdus == 0)
                    {
                        supprimeBranche(oarbodoclost);
                    }
                    else
                    {
                        arbreWindev.ModifieLibelleBranche(oarbodoclost, calculLibelleObjet(oarbodoclost));
                    }
                }
                else
                {
                    // Otherwise the document is removed from every folder that includes its folder
                    // id.
                    supprimeDocumentsDansPlanDeClassement((BRIDATOEnrArboged)racine, odaaid);
                }
            }
            else
            {
                // Criteria trees search by link id over every node; the business layer is the
                // fallback.
                BRIDATOEnrDoc_arbo_adr odaaid = trouveDocument(pidaaid, (BRIDATOGedPlanDeClassementCritere)racine);
                if (odaaid == null)
                {
                    odaaid = metierGed.getDocument(pidaaid, paramPDC.filtreGed, true);
                }
                supprimeDocumentsDansPlanDeClassementCritere((BRIDATOGedPlanDeClassementCritere)racine, odaaid);
            }
        }
        /// <summary>
        /// Walks the whole tree; each node that includes the link's folder id drops every entry of
        /// the same document and decrements its count once.
        /// </summary>
        private void supprimeDocumentsDansPlanDeClassement(BRIDATOEnrArboged planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (odaaid == null) return;
            if (planDeClassement.isArboGedIdInclue(odaaid.idArboged))
            {
                if (planDeClassement.documents != null)
                {
                    var litdoc = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                    for (int ix = 0; ix < planDeClassement.documents.Count(); ix++)
                    {
                        if (planDeClassement.documents[ix].oDocument.idId == odaaid.oDocument.idId)
                        {
                            if (litdoc.Remove(odaaid))
                            {
                                planDeClassement.documents = litdoc.ToArray();
                                arbreWindev.SupprimeBranche(odaaid);
                            }
                        }
                    }
                }
                planDeClassement.iNbDoc--;
                // The folder branch goes only when the count reaches zero, the folder id is
                // positive and it has no sub-folders; a root with id 0 or an empty parent of
                // sub-folders keeps its branch and is relabelled.
                if (planDeClassement.iNbDoc == 0 && planDeClassement.idId > 0 && (planDeClassement.fils == null || planDeClassement.fils.Length == 0))
                {
                    supprimeBranche(planDeClassement);
                }
                else
                {
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
                }
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged pdc in planDeClassement.fils)
                {
                    supprimeDocumentsDansPlanDeClassement(pdc, odaaid);
                }
            }
        }
        /// <summary>
        /// Same removal as the folder version, but a node also needs a criterion of the document
        /// whose code and value equal the node's.
        /// </summary>
        private void supprimeDocumentsDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (odaaid == null) return;
            // A document without criteria is given one placeholder criterion with empty value, and
            // a missing oCritged on the first criterion gets the code "<AUCUN>"; both stay on the
            // document object.
            if (odaaid.criteres == null || odaaid.criteres.Count() == 0)
            {
                odaaid.criteres = new BRIDATOEnrDoc_crit[1];
                odaaid.criteres[0] = new BRIDATOEnrDoc_crit();
                odaaid.criteres[0].sValeur = "";
            }
            if (odaaid.criteres[0].oCritged == null)
            {
                odaaid.criteres[0].oCritged = new BRIDATOEnrCritged();
                odaaid.criteres[0].oCritged.sCode = "<AUCUN>";
            }
            // Only the first criterion is given an oCritged, so any further criterion must already
            // have one for this filter to read its code.
            BRIDATOEnrDoc_crit[] tabdoccrit = odaaid.criteres.Where(T => T.oCritged.sCode == planDeClassement.sCodeCritere && T.sValeur == planDeClassement.sValeurCritere).ToArray();
            if (planDeClassement.arboged.isArboGedIdInclue(odaaid.idArboged) && tabdoccrit.Count() > 0)
            {
                if (planDeClassement.documents != null)
                {
                    var litdoc = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                    for (int ix = 0; ix < planDeClassement.documents.Count(); ix++)
                    {
                        if (planDeClassement.documents[ix].oDocument.idId == odaaid.oDocument.idId)
                        {
                            if (litdoc.Remove(odaaid))
                            {
                                planDeClassement.documents = litdoc.ToArray();
                                arbreWindev.SupprimeBranche(odaaid);
                            }
                        }
                    }
                }
                planDeClassement.iNbDoc--;
                // Same keep rules as the folder version, with the id read from the node's arboged.
                if (planDeClassement.iNbDoc == 0 && planDeClassement.arboged.idId > 0 && (planDeClassement.fils == null || planDeClassement.fils.Length == 0))
                {
                    supprimeBranche(planDeClassement);
                }
                else
                {
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
                }
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere pdc in planDeClassement.fils)
                {
                    supprimeDocumentsDansPlanDeClassementCritere(pdc, odaaid);
                }
            }
        }

        /// <summary>
        /// Removes the first branch found for the object, but only when it has no child branches,
        /// then moves up through its parents.
        /// </summary>
        private void supprimeBranche(object planDeClassement)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre[] tabbranches = arbreWindev.trouveBranches(planDeClassement);
            if (tabbranches.Count() > 0)
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = tabbranches[0];
                if (!arbreWindev.possedeFils(branche))
                {
                    arbreWindev.SupprimeBranche(branche);
                    supprimeBrancheparent(branche);
                }
            }
        }
        private void supprimeBrancheparent(BRIDATOArbreWindev.BRIDATOBrancheArbre branche)
        {
            // Stops at a top-level branch, whose idParent is null.
            if (branche.idParent == null) return;
            BRIDATOArbreWindev.BRIDATOBrancheArbre parent = arbreWindev.trouveBranche(branche.idParent);
            if (!arbreWindev.possedeFils(branche))
            {
                arbreWindev.SupprimeBranche(branche.data);
                supprimeBrancheparent(parent);
            }
        }


        /// <summary>
        /// Fetches a link with the current filter and adds it to the cached tree; a null fetch
        /// returns true with nothing added.
        /// </summary>
        public bool AjouteDocument(long pidaaid, string idBrancheParent = "")
        {
            if (racine == null) return false;
            bool retour = false;
            // doccree always ends up holding this call's fetch result, null included.
            if (doccree != null) doccree = null;
            BRIDATOEnrDoc_arbo_adr odaaid = metierGed.getDocument(pidaaid, paramPDC.filtreGed, true);
            doccree = odaaid;
            if (odaaid == null) return true;
            // The folder is resolved from the cached tree first, then from the business layer.
            odaaid.oArboged = this.GetArboged(odaaid.idArboged, "", "");

            if (racine is BRIDATOGedRacine)
            {
                retour = ajouteDocumentsDansPlanDeClassement((BRIDATOEnrArboged)racine, odaaid);
            }
            else
            {
                // For criteria trees success means one matching node per document criterion; this
                // call pads empty criteria to one placeholder first, so a document without
                // criteria needs exactly one node.
                int ajouterreussi = ajouteDocumentsDansPlanDeClassementCritere((BRIDATOGedPlanDeClassementCritere)racine, odaaid);
                int ajoutrechercher = 0;
                if (odaaid.criteres != null)
                {
                    ajoutrechercher = odaaid.criteres.Count();
                }
                // With criteria (A, v1) and (B, v2), two matching nodes give 2 == 2 and true; only
                // one matching node gives 1 != 2 and false.
                retour = ajoutrechercher == ajouterreussi ? true : false;
            }

            if (idBrancheParent != "")
            {
                // Selects the first branch of the new document under the given parent branch.
                BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = arbreWindev.trouvePremiereBranche(idBrancheParent, odaaid);
                SelectBranche(parentrow);
            }

            return retour;
        }
        /// <summary>
        /// Every node that includes the link's folder id gets the link appended, its count raised
        /// and, if needed, its missing branches created.
        /// </summary>
        private bool ajouteDocumentsDansPlanDeClassement(BRIDATOEnrArboged planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            bool retour = false;
            if (planDeClassement.isArboGedIdInclue(odaaid.idArboged))
            {
                retour = true;
                planDeClassement.iNbDoc++;
                if (planDeClassement.documents == null)
                {
                    planDeClassement.documents = new BRIDATOEnrDoc_arbo_adr[0];
                }
                var litdoc = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                litdoc.Add(odaaid);
                planDeClassement.documents = litdoc.ToArray();

                BRIDATOArbreWindev.BRIDATOBrancheArbre[] tabbranches = arbreWindev.trouveBranches(planDeClassement);
                // A folder with no branch, for example one left out earlier because it was empty,
                // is created together with any missing ancestors; otherwise only its label is
                // refreshed.
                if (tabbranches == null || tabbranches.Count() == 0)
                {
                    CreerBranchesParent(planDeClassement);
                }
                else
                {
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
                }
                // A folder may be shown by several branches, so the document branch is added under
                // each of them.
                if (paramPDC.bAvecDocuments)
                {
                    tabbranches = arbreWindev.trouveBranches(planDeClassement);
                    foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in tabbranches)
                    {
                        arbreWindev.ajouteBranche(branche.id, calculLibelleObjet(odaaid), odaaid, ProxyGed._TYPE_DOCARBO, true);
                    }
                }
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged pdc in planDeClassement.fils)
                {
                    retour = retour || ajouteDocumentsDansPlanDeClassement(pdc, odaaid);
                }
            }
            return retour;
        }

        /// <summary>
        /// Creates the missing branch chain for a folder, from the top down: the parent comes from
        /// the object itself, then the cached racine, then the business layer.
        /// </summary>
        public void CreerBranchesParent(BRIDATOEnrArboged planDeClassement)
        {
            if (planDeClassement == null) return;
            BRIDATOArbreWindev.BRIDATOBrancheArbre[] tabbranches = arbreWindev.trouveBranches(planDeClassement);
            if (tabbranches == null || tabbranches.Count() == 0)
            {
                BRIDATOEnrArboged oArboParent = planDeClassement.parent;
                if (oArboParent == null)
                {
                    oArboParent = trouveArboged(planDeClassement.idParent, (BRIDATOEnrArboged)this.racine);
                }
                if (oArboParent == null)
                {
                    oArboParent = metierGed.recuperePlanDeClassement(planDeClassement.idParent);
                }
                // Recursion ends at a folder that already has a branch or at a null parent.
                CreerBranchesParent(oArboParent);
                tabbranches = arbreWindev.trouveBranches(oArboParent);
                // The folder branch is added under each branch of its parent, with type
                // _TYPE_ARBOGED.
                foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in tabbranches)
                {
                    arbreWindev.ajouteBranche(branche.id, calculLibelleObjet(planDeClassement), planDeClassement, ProxyGed._TYPE_ARBOGED, false);
                }
            }

        }

        /// <summary>
        /// Criteria-tree version; the parent comes only from the node's parent field.
        /// </summary>
        private void CreerBranchesParent(BRIDATOGedPlanDeClassementCritere planDeClassement)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre[] tabbranches = arbreWindev.trouveBranches(planDeClassement);
            if (tabbranches == null || tabbranches.Count() == 0)
            {
                BRIDATOGedPlanDeClassementCritere oArboParent = planDeClassement.parent;
                CreerBranchesParent(oArboParent);
                tabbranches = arbreWindev.trouveBranches(oArboParent);
                foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in tabbranches)
                {
                    arbreWindev.ajouteBranche(branche.id, calculLibelleObjet(planDeClassement), planDeClassement, ProxyGed._TYPE_PDCCRITERE, false);
                }
            }
        }

        /// <summary>
        /// Returns how many nodes accepted the link, summed over the whole subtree.
        /// </summary>
        private int ajouteDocumentsDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            int ajouterreussi = 0;

            if (odaaid.criteres == null || odaaid.criteres.Count() == 0)
            {
                odaaid.criteres = new BRIDATOEnrDoc_crit[1];
                odaaid.criteres[0] = new BRIDATOEnrDoc_crit();
                odaaid.criteres[0].sValeur = "";
            }
            if (odaaid.criteres[0].oCritged == null)
            {
                odaaid.criteres[0].oCritged = new BRIDATOEnrCritged();
                odaaid.criteres[0].oCritged.sCode = "<AUCUN>";
            }
            // A node accepts the link only if some criterion of the document has the node's code
            // and value and the node's folder includes the link's folder id.
            BRIDATOEnrDoc_crit[] tabdoccrit = odaaid.criteres.Where(T => T.oCritged.sCode == planDeClassement.sCodeCritere && T.sValeur == planDeClassement.sValeurCritere).ToArray();

            if (planDeClassement.arboged.isArboGedIdInclue(odaaid.idArboged) && tabdoccrit.Count() > 0)
            {
                ajouterreussi++;
                planDeClassement.iNbDoc++;
                if (planDeClassement.documents == null)
                {
                    planDeClassement.documents = new BRIDATOEnrDoc_arbo_adr[0];
                }
                var litdoc = new System.Collections.Generic.List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                litdoc.Add(odaaid);
                planDeClassement.documents = litdoc.ToArray();

                BRIDATOArbreWindev.BRIDATOBrancheArbre[] tabbranches = arbreWindev.trouveBranches(planDeClassement);
                if (tabbranches == null || tabbranches.Count() == 0)
                {
                    CreerBranchesParent(planDeClassement);
                }
                else
                {
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
                }
                if (paramPDC.bAvecDocuments)
                {
                    tabbranches = arbreWindev.trouveBranches(planDeClassement);
                    foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in tabbranches)
                    {
                        arbreWindev.ajouteBranche(branche.id, calculLibelleObjet(odaaid), odaaid, ProxyGed._TYPE_DOCARBO, true);
                    }
                }
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere pdc in planDeClassement.fils)
                {
                    ajouterreussi += ajouteDocumentsDansPlanDeClassementCritere(pdc, odaaid);
                }
            }
            return ajouterreussi;
        }

        /// <summary>
        /// Email roots always show their mail count, zero included.
        /// </summary>
        private string calculLibelleObjet(BRIDATOGedRacineEmail pboite)
        {
            return pboite.sLibelle + " (" + pboite.iNbMails.ToString() + ")";
        }
        /// <summary>
        /// Deposit folders always show their count, zero included.
        /// </summary>
        private string calculLibelleObjet(BRIDATOGedRacineIDepot pidepot)
        {
            return pidepot.sLibelle + " (" + pidepot.iNbDoc.ToString() + ")";
        }

        /// <summary>
        /// A folder labelled "X" with iNbDoc 3 gives "X (3)"; with 0, or with baffichenbdoc off, it
        /// gives "X".
        /// </summary>
        private string calculLibelleObjet(BRIDATOEnrArboged planDeClassement)
        {
            if (planDeClassement.iNbDoc > 0 && baffichenbdoc)
            {
                return planDeClassement.sLibelle + " (" + planDeClassement.iNbDoc.ToString() + ")";
            }
            else
            {
                return planDeClassement.sLibelle;
            }
        }
        /// <summary>
        /// Criteria nodes use their folder's label with the node's own count.
        /// </summary>
        private string calculLibelleObjet(BRIDATOGedPlanDeClassementCritere planDeClassement)
        {
            if (planDeClassement.iNbDoc > 0 && baffichenbdoc)
            {
                return planDeClassement.arboged.sLibelle + " (" + planDeClassement.iNbDoc.ToString() + ")";
            }
            else
            {
                return planDeClassement.arboged.sLibelle;
            }
        }

        /// <summary>
        /// A document branch shows the document name.
        /// </summary>
        private string calculLibelleObjet(BRIDATOEnrDoc_arbo_adr document)
        {
            return document.oDocument.sNom;
        }

        /// <summary>
        /// Returns an empty string for an unknown branch id, and the stored parent id otherwise.
        /// </summary>
        public string GetIDParent(string sid)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = arbreWindev.trouveBranche(sid);
            if (parentrow == null) return "";
            return parentrow.idParent;
        }

        /// <summary>
        /// Returns the branch with this id itself, not its parent.
        /// </summary>
        public BRIDATOArbreWindev.BRIDATOBrancheArbre GetBrancheParent(string sid)
        {
            return arbreWindev.trouveBranche(sid);
        }
        /// <summary>
        /// Looks in the cached tree first; for criteria trees only a node with the given code and
        /// value counts; the business layer is the fallback.
        /// </summary>
        public BRIDATOEnrArboged GetArboged(long piarbogedid, string codecrit, string valcrit)
        {
            BRIDATOEnrArboged oarboged;
            if (racine is BRIDATOGedRacine)
            {
                oarboged = trouveArboged(piarbogedid, (BRIDATOEnrArboged)racine);
            }
            else
            {
                oarboged = trouveArboged(piarbogedid, ((BRIDATOGedPlanDeClassementCritere)racine), codecrit, valcrit);
            }

            if (oarboged == null)
            {
                oarboged = metierGed.recuperePlanDeClassement(piarbogedid);
            }
            return oarboged;
        }

        /// <summary>
        /// recupere un document à partir de son daaid
        /// </summary>
        /// <param name="pidaaid"></param>
        /// <returns></returns>
        public BRIDATOEnrDoc_arbo_adr GetDocArbo(long pidaaid)
        {
            // For criteria trees the default empty code and value search every node.
            if (racine is BRIDATOGedRacine)
            {
                return trouveDocument(pidaaid, (BRIDATOEnrArboged)racine);
            }
            else
            {
                return trouveDocument(pidaaid, (BRIDATOGedPlanDeClassementCritere)racine);
            }
        }

        /// <summary>
        /// For a document branch this gives its folder branch id, for other branches the id itself,
        /// and for an unknown id an empty string.
        /// </summary>
        public string GetParentfromfeuille(string sid)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = arbreWindev.trouveBranche(sid);
            if (parentrow == null) return "";
            if (parentrow.iType == _TYPE_DOCARBO)
            {
                return parentrow.idParent;
            }
            else return sid;
        }

        public void SelectBranche(string id)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = arbreWindev.trouveBranche(id);
            SelectBranche(parentrow);
        }

        /// <summary>
        /// Also records the branch as brancheencours, even when it is null.
        /// </summary>
        public void SelectBranche(BRIDATOArbreWindev.BRIDATOBrancheArbre branche)
        {
            arbreWindev.Selectbranche(branche);
            this.brancheencours = branche;
        }

        /// <summary>
        /// A document id of 0 makes GetBranche return a folder branch.
        /// </summary>
        public void SelectionneArboged(long piarbogedid, string idBrancheParent = "", string codecrit = "", string valcrit = "")
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = GetBranche(piarbogedid, 0, idBrancheParent, codecrit, valcrit);
            SelectBranche(parentrow);
        }

        public void SelectionneDocument(long piarbogedid, long pidaaid, string idBrancheParent = "", string codecrit = "", string valcrit = "")
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = GetBranche(piarbogedid, pidaaid, idBrancheParent, codecrit, valcrit);
            SelectBranche(parentrow);
        }

        /// <summary>
        /// Finds the branch to select: a given branch hint is first narrowed to its folder branch,
        /// then a document branch, then a folder branch.
        /// </summary>
        public BRIDATOArbreWindev.BRIDATOBrancheArbre GetBranche(long piarbogedid, long pidaaid, string idBrancheParent = "", string codecrit = "", string valcrit = "")
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = null;
            if (racine is BRIDATOGedRacine)
            {
                if (idBrancheParent != "")
                {
                    // The hint must be an existing branch id, since its data is read at once.
                    parentrow = arbreWindev.trouveBranche(GetParentfromfeuille(idBrancheParent));
                    // The hint is dropped when its folder is not the wanted one: a document branch
                    // "5" under folder branch "3" for folder 12 keeps the hint when folder 12 is
                    // asked and drops it for folder 13.
                    if (((BRIDATOEnrArboged)parentrow.data).idId != piarbogedid)
                    {
                        idBrancheParent = "";
                        parentrow = null;
                    }
                }

                // With a link id, the first branch of that document is used, within the kept hint
                // if any.
                if (pidaaid != 0)
                {
                    BRIDATOEnrDoc_arbo_adr doc = trouveDocument(pidaaid, (BRIDATOEnrArboged)this.racine);
                    if (idBrancheParent != "")
                    {
                        parentrow = arbreWindev.trouvePremiereBranche(idBrancheParent, doc);
                    }
                    else
                    {
                        parentrow = arbreWindev.trouvePremiereBranche(doc);
                    }
                }
                // Falls back to the folder: the hint branch if kept, else the first branch of the
                // folder found by inclusion.
                if (parentrow == null)
                {
                    BRIDATOEnrArboged treearched = trouveArboged(piarbogedid, (BRIDATOEnrArboged)this.racine);
                    if (idBrancheParent != "")
                    {
                        parentrow = arbreWindev.trouveBranche(idBrancheParent);
                    }
                    else
                    {
                        parentrow = arbreWindev.trouvePremiereBranche(treearched);
                    }
                }
            }
            else
            {
                // Criteria trees follow the same steps, with the folder id read through the node's
                // arboged.
                if (idBrancheParent != "")
                {
                    parentrow = arbreWindev.trouveBranche(GetParentfromfeuille(idBrancheParent));
                    if (((BRIDATOGedPlanDeClassementCritere)parentrow.data).arboged.idId != piarbogedid)
                    {
                        idBrancheParent = "";
                        parentrow = null;
                    }
                }
                if (pidaaid != 0)
                {
                    BRIDATOEnrDoc_arbo_adr doc = trouveDocument(pidaaid, ((BRIDATOGedPlanDeClassementCritere)this.racine), codecrit, valcrit);
                    if (idBrancheParent != "")
                    {
                        parentrow = arbreWindev.trouvePremiereBranche(idBrancheParent, doc);
                    }
                    else
                    {
                        parentrow = arbreWindev.trouvePremiereBranche(doc);
                    }
                }
                if (parentrow == null)
                {
                    if (idBrancheParent != "")
                    {
                        parentrow = arbreWindev.trouveBranche(idBrancheParent);
                    }
                    else
                    {
                        // Without a hint the node is found by folder id, code and value together.
                        BRIDATOGedPlanDeClassementCritere treeormd = trouvePDCCrit(piarbogedid, (BRIDATOGedPlanDeClassementCritere)this.racine, codecrit, valcrit);
                        parentrow = arbreWindev.trouvePremiereBranche(treeormd);
                    }
                }
            }
            return parentrow;
        }

        /// <summary>
        /// Returns the stored path of the resolved branch, or an empty string when none is found.
        /// </summary>
        public string GetCheminArbre(long piarbogedid, long pidaaid, string idBrancheParent = "")
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre parentrow = GetBranche(piarbogedid, pidaaid, idBrancheParent);
            if (parentrow != null)
            {
                return parentrow.sCheminBranche;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the first node in pre-order whose isArboGedIdInclue accepts the id, unlike
        /// GetArbofils, which needs idId equality; null when none does.
        /// </summary>
        public BRIDATOEnrArboged trouveArboged(long piarbogedid, BRIDATOEnrArboged arboged)
        {
            if (arboged.isArboGedIdInclue(piarbogedid))
            {
                return arboged;
            }
            else
            {
                if (arboged.fils != null)
                {
                    foreach (BRIDATOEnrArboged arbogedfils in arboged.fils)
                    {
                        var retour = trouveArboged(piarbogedid, arbogedfils);
                        if (retour != null)
                        {
                            return retour;
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// récupère l'id dans l'abr du document dans l'objet indiqué
        /// </summary>
        /// <param name="piDaaID"></param>
        /// <param name="idparent"></param>
        /// <returns></returns>
        public string recupIDfromdaaid(long piDaaID, string idparent)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre[] branchesparent = arbreWindev.trouveBranchesFils(idparent);
            bool ofind = false;
            // When the child lookup gives null the whole list is searched at once, and the flag
            // keeps it from being searched a second time.
            if (branchesparent == null)
            {
                ofind = true;
                branchesparent = arbreWindev.branches;
            }
            foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in branchesparent)
            {
                if (branche.data is BRIDATOEnrDoc_arbo_adr && ((BRIDATOEnrDoc_arbo_adr)branche.data).idId == piDaaID)
                {
                    return branche.id;
                }
            }
            if (!ofind)
            {
                branchesparent = arbreWindev.branches;
                foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in branchesparent)
                {
                    if (branche.data is BRIDATOEnrDoc_arbo_adr && ((BRIDATOEnrDoc_arbo_adr)branche.data).idId == piDaaID)
                    {
                        return branche.id;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Pre-order search by link id; the first match wins.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr trouveDocument(long piDaaId, BRIDATOEnrArboged arboged)
        {
            if (arboged.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr odaaid in arboged.documents)
                {
                    if (odaaid.idId == piDaaId)
                    {
                        return odaaid;
                    }
                }
            }
            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged arbogedfils in arboged.fils)
                {
                    var retour = trouveDocument(piDaaId, arbogedfils);
                    if (retour != null)
                    {
                        return retour;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Like the folder-tree trouveArboged, but a node also needs the given criterion code and
        /// value.
        /// </summary>
        public BRIDATOEnrArboged trouveArboged(long piarbogedid, BRIDATOGedPlanDeClassementCritere pdccrit, string codecrit, string valcrit)
        {
            if (pdccrit.sCodeCritere == codecrit && pdccrit.sValeurCritere == valcrit && pdccrit.arboged.isArboGedIdInclue(piarbogedid))
            {
                return pdccrit.arboged;
            }
            else
            {
                if (pdccrit.fils != null)
                {
                    foreach (BRIDATOGedPlanDeClassementCritere pdcfils in pdccrit.fils)
                    {
                        var retour = trouveArboged(piarbogedid, pdcfils, codecrit, valcrit);
                        if (retour != null)
                        {
                            return retour;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Same test as the criteria trouveArboged, but returns the criteria node instead of its
        /// folder.
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere trouvePDCCrit(long piarbogedid, BRIDATOGedPlanDeClassementCritere pdccrit, string codecrit, string valcrit)
        {
            if (pdccrit.sCodeCritere == codecrit && pdccrit.sValeurCritere == valcrit && pdccrit.arboged.isArboGedIdInclue(piarbogedid))
            {
                return pdccrit;
            }
            else
            {
                if (pdccrit.fils != null)
                {
                    foreach (BRIDATOGedPlanDeClassementCritere pdcfils in pdccrit.fils)
                    {
                        var retour = trouvePDCCrit(piarbogedid, pdcfils, codecrit, valcrit);
                        if (retour != null)
                        {
                            return retour;
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// With both code and value empty every node is searched; with either one set, only nodes
        /// matching both exactly are; children are always visited.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr trouveDocument(long piDaaId, BRIDATOGedPlanDeClassementCritere pdccrit, string codecrit = "", string valcrit = "")
        {
            if (codecrit == "" && valcrit == "" && pdccrit.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr odaaid in pdccrit.documents)
                {
                    if (odaaid.idId == piDaaId)
                    {
                        return odaaid;
                    }
                }
            }
            else if (pdccrit.sCodeCritere == codecrit && pdccrit.sValeurCritere == valcrit && pdccrit.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr odaaid in pdccrit.documents)
                {
                    if (odaaid.idId == piDaaId)
                    {
                        return odaaid;
                    }
                }
            }
            if (pdccrit.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere pdcfils in pdccrit.fils)
                {
                    var retour = trouveDocument(piDaaId, pdcfils, codecrit, valcrit);
                    if (retour != null)
                    {
                        return retour;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// recupere la liste de documents pour la branche selectionnée
        /// </summary>
        /// <param name="idBranche">id de la branche</param>
        /// <returns>liste de documents</returns>
        public BRIDATOEnrDoc_arbo_adr[] getListeDocumentsBranche(string idBranche)
        {
            // Returns the documents of one branch, or null when there are none; documents loaded
            // with the tree are returned as is, otherwise they are fetched now and cached on the
            // node.
            Trace("Methode getListeDocumentsBranche de la branche : " + idBranche);
            BRIDATOEnrArboged oArbo = null;
            BRIDATOEnrDoc_arbo_adr[] liste_documents = null;

            try
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = arbreWindev.trouveBranche(idBranche);
                if (branche == null)
                {
                    return null;
                }
                // First pass: return cached documents when present and non-empty, or stop for
                // branch types that never list documents, such as document, email, deposit and
                // _TYPE_IGED branches.
                switch (branche.iType)
                {
                    case _TYPE_ARBOGED:
                        //la branche est arboged
                        oArbo = (BRIDATOEnrArboged)branche.data;
                        if (paramPDC.bAvecDocuments && oArbo.documents != null)
                        {
                            liste_documents = oArbo.documents;
                            if (liste_documents.Length == 0)
                            {
                                return null;
                            }
                            return liste_documents;
                        }
                        break;
                    case _TYPE_DOCARBO:
                        //la branche est docarbo inutile d'aller plus loin
                        return liste_documents;

                    case _TYPE_PDCCRITERE:
                        //branche est un critere
                        oArbo = ((BRIDATOGedPlanDeClassementCritere)branche.data).arboged;
                        // A criteria node with an empty code never lists documents.
                        if (((BRIDATOGedPlanDeClassementCritere)branche.data).sCodeCritere == "")
                        {
                            //on ne peut pas afficher les documents car sans critere
                            return null;
                        }
                        if (paramPDC.bAvecDocuments && ((BRIDATOGedPlanDeClassementCritere)branche.data).documents != null)
                        {
                            liste_documents = ((BRIDATOGedPlanDeClassementCritere)branche.data).documents;
                            if (liste_documents.Length == 0)
                            {
                                return null;
                            }
                            return liste_documents;
                        }
                        break;
                    case _TYPE_DOCLOST:
                        //branche est un dossier invisible
                        oArbo = (BRIDATOEnrArboged)branche.data;
                        if (paramPDC.bAvecDocuments && oArbo.documents != null)
                        {
                            liste_documents = oArbo.documents;
                            if (liste_documents.Length == 0)
                            {
                                return null;

                            }
                            return oArbo.documents;
                        }
                        break;
                    default:
                        //inutle d'aller plus loin
                        return liste_documents;
                }
                // Only folder, lost and criteria branches reach this second pass, so its default
                // case handles criteria nodes.
                switch (branche.iType)
                {
                    case _TYPE_ARBOGED:
                        //recuperation des doc pour l'arboged
                        liste_documents = metierGed.recupereListeDocument(adresseencours.idId, oArbo, paramPDC.filtreGed, true, paramPDC.bArchive);
                        ((BRIDATOEnrArboged)branche.data).documents = liste_documents;

                        break;
                    case _TYPE_DOCLOST:
                        // Lost documents are cached both on the branch object and on the root, so
                        // that SupprimeDocument can find them.
                        liste_documents = metierGed.recupereListeDocumentPerdus(adresseencours.idId, paramPDC);
                        ((BRIDATOEnrArboged)branche.data).documents = liste_documents;
                        ((BRIDATOGedRacine)racine).documentsPerdus = liste_documents;
                        break;

                    default:
                        //recuperation des doc pour les critere donc pas de genre
                        liste_documents = metierGed.recupereListeDocument(adresseencours.idId, (BRIDATOGedPlanDeClassementCritere)branche.data, paramPDC.filtreGed, true, paramPDC.bArchive);
                        ((BRIDATOGedPlanDeClassementCritere)branche.data).documents = liste_documents;
                        break;
                }
            }
            catch (System.Exception ex)
            {
            }

            //Ajouter l'arboged dans les documents
            if (liste_documents != null && oArbo != null)
            {
                // Only freshly fetched lists reach this point, since cached ones were returned
                // earlier; an exception is ignored and any list already assigned is still handled
                // here.
                metierGed.affecteArbogedAuxDocuments(liste_documents, oArbo);
            }

            if (liste_documents == null || liste_documents.Length == 0)
            {
                return null;
            }
            else
                return liste_documents;

        }

        /// <summary>
        /// Resolves a branch id into a type code and sets the selection state; the id must exist,
        /// because the branch data is read at once.
        /// </summary>
        public int getfromIndex(string psindex)
        {
            var arbobranche = arbreWindev.trouveBranche(psindex);
            this.brancheencours = arbobranche;
            this.monObjIndexEnCours = arbobranche.data;
            // The lost-folder subtype is tested before the general folder test, which would
            // otherwise match it too.
            if (this.monObjIndexEnCours is BRIDATOEnrArbogedLost)
            {
                this.arbogedencours = (BRIDATOEnrArboged)this.monObjIndexEnCours;
                return ProxyGed._TYPE_DOCLOST;
            }
            else if (this.monObjIndexEnCours is BRIDATOEnrDoc_arbo_adr)
            {
                // For a document branch, the selected folder is its parent's object, or the folder
                // of a parent criteria node.
                object parentobjet = arbreWindev.GetObjetParent(psindex);
                if (parentobjet is BRIDATOEnrArboged)
                {
                    this.arbogedencours = (BRIDATOEnrArboged)parentobjet;
                }
                else
                {
                    this.arbogedencours = ((BRIDATOGedPlanDeClassementCritere)parentobjet).arboged;
                }
                return ProxyGed._TYPE_DOCARBO;
            }
            else if (this.monObjIndexEnCours is BRIDATOEnrArboged && arbobranche.iType == ProxyGed._TYPE_IGED)
            {
                // Branch "1" holds the ACDiGedRacine root, whose arboiged is taken; other
                // _TYPE_IGED branches hold the BRIDATOArboiGed itself.
                if (psindex == "1")
                {
                    this.arboigedencours = ((ACDiGedRacine)this.monObjIndexEnCours).arboiged;
                }
                else
                {
                    this.arboigedencours = (BRIDATOArboiGed)this.monObjIndexEnCours;
                }
                return ProxyGed._TYPE_IGED;
            }
            else if (this.monObjIndexEnCours is BRIDATOEnrArboged)
            {
                this.arbogedencours = (BRIDATOEnrArboged)this.monObjIndexEnCours;
                return ProxyGed._TYPE_ARBOGED;
            }
            else if (this.monObjIndexEnCours is BRIDATOGedPlanDeClassementCritere)
            {
                this.arbogedencours = ((BRIDATOGedPlanDeClassementCritere)this.monObjIndexEnCours).arboged;
                return ProxyGed._TYPE_PDCCRITERE;
            }
            else if (this.monObjIndexEnCours is BRIDATOGedRacineEmail)
            {
                this.arbogedencours = null;
                return ProxyGed._TYPE_EMAIL;
            }
            else if (this.monObjIndexEnCours is BRIDATOGedRacineIDepot)
            {
                this.arbogedencours = null;
                return ProxyGed._TYPE_IDEPOT;
            }
            else
            {
                // Unknown data types give 0 and clear both selected folders.
                arbobranche = null;
                this.arbogedencours = null;
                this.arboigedencours = null;
                return 0;
            }
        }


        /// <summary>
        /// Valid only after getfromIndex returned _TYPE_DOCARBO; otherwise the cast throws.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr getDocumentIndex()
        {
            return (BRIDATOEnrDoc_arbo_adr)this.monObjIndexEnCours;
        }
        /// <summary>
        /// Valid after getfromIndex returned _TYPE_ARBOGED, _TYPE_DOCLOST or _TYPE_IGED, whose data
        /// all passed the BRIDATOEnrArboged test.
        /// </summary>
        public BRIDATOEnrArboged getArbogedIndex()
        {
            return (BRIDATOEnrArboged)this.monObjIndexEnCours;
        }
        /// <summary>
        /// Valid only after getfromIndex returned _TYPE_PDCCRITERE.
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere getArbogedCritereIndex()
        {
            return (BRIDATOGedPlanDeClassementCritere)this.monObjIndexEnCours;
        }

        /// <summary>
        /// recupere l'id de l'arboged à partir du libelle uniquement dans la racine de l'arbo
        /// </summary>
        /// <param name="slibelle"></param>
        /// <param name="iadrid"></param>
        /// <returns></returns>
        public long getArbogedIdFromLibelle(string slibelle, long iadrid)
        {
            // Delegated to metierGed.
            return metierGed.getArbogedIdFromLibelle(slibelle, iadrid);
        }



        /// <summary>
        /// recupère la totalité de l'arborescence des dossiers pour gerer les dossiers visibles dans GED\GED avec racine gestion de ged iged
        /// </summary>
        /// <returns></returns>
        public BRIDATOGedRacine getPlanDeClassementDossieriGed(long iadrid)
        {
            // The ACDiGedRacine root and any BRIDATOArboiGed children get _TYPE_IGED from the
            // exact type tests, and other nodes get _TYPE_ARBOGED.
            ACDiGedRacine planDeClassement = metierGed.recuperePlanDeClassementDossieriGed(iadrid, paramPDC);
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", planDeClassement);
            this.racine = planDeClassement;
            return planDeClassement;
        }

        /// <summary>
        /// recupère la totalité de l'arborescence des dossiers pour gerer les dossiers visibles dans GED\GED avec racine gestion de ged iged
        /// </summary>
        /// <returns></returns>
        public BRIDATOGedRacine getPlanDeClassementVueiGed(long idvue)
        {
            ACDiGedRacine planDeClassement = metierGed.recuperePlanDeClassementiGed(idvue);
            // When the view is not found, the branch list keeps its old content and racine becomes
            // null, so edit methods then return at once.
            if (planDeClassement != null)
            {
                arbreWindev.razArbre();
                transformeArborescenceEnArbre("", planDeClassement);
            }
            this.racine = planDeClassement;

            return planDeClassement;
        }

        /// <summary>
        /// crée une vue ged pour l'agenda pub
        /// </summary>
        /// <param name="nomvue"></param>
        /// <returns></returns>
        public long creerVue(string nomvue)
        {
            // Delegated to metierGed.
            return metierGed.creeVue(nomvue);
        }
        /// <summary>
        /// Créee une vue et affecte les genre code donné à cette vue
        /// </summary>
        /// <param name="nomvue"></param>
        /// <param name="genrecode"></param>
        /// <returns>retourn l'id de la vue</returns>
        public long creerVueAutomatique(string nomvue, string genrecode)
        {
            // A null or empty name or genre code gives 0 without calling the business layer.
            if (!string.IsNullOrEmpty(nomvue) && !string.IsNullOrEmpty(genrecode))
            {
                return metierGed.creeVueAutomatique(nomvue, genrecode);
            }
            else return 0;
        }
        /// <summary>
        /// créee les affectation de genre à cette vue
        /// </summary>
        /// <param name="idvue"></param>
        /// <param name="genrescodes"></param>
        /// <returns></returns>
        public bool affecteGenresVue(long idvue, string[] genrescodes)
        {
            // Delegated to metierGed.
            return metierGed.affecteGenresVue(idvue, genrescodes);
        }

        /// <summary>
        /// crée un nouveau plan de classement iged racine si idarboigedparent=0 sinon l'ajoute dans l'arborescence
        /// </summary>
        /// <param name="nom"></param>
        /// <param name="idarboigedparent"></param>
        /// <returns></returns>
        public long creePlanDeClassementiGed(string nom, long idvue, long idarboigedparent = 0)
        {
            // The parent id is turned into text and used as a branch id, so parent 12 looks up
            // branch "12", which must exist; the folder id then comes from that branch's data, and
            // the branch is selected.
            if (idarboigedparent != 0)
            {
                var col = GetBrancheParent(idarboigedparent.ToString());
                BRIDATOEnrArboged oarboged = (BRIDATOEnrArboged)col.data;
                SelectBranche(col);
                return metierGed.creePlanDeClassementiGed(nom, idvue, oarboged.idId);
            }
            else return metierGed.creePlanDeClassementiGed(nom, idvue, idarboigedparent);
        }
        /// <summary>
        /// supprime un plan de classement et ses fils ged 
        /// </summary>
        /// <param name="arboigedid"></param>
        /// <returns></returns>
        public bool supprimePlanDeClassementiGed(long arboigedid)
        {
            // Only the business layer is called; the cached tree and branches are left as they are
            // until a reload.
            return metierGed.supprimePlanDeClassementiGed(arboigedid);
        }
        /// <summary>
        /// supprime une vue
        /// </summary>
        /// <param name="idvue"></param>
        /// <returns></returns>
        public bool supprimeVue(long idvue)
        {
            // Delegated to metierGed; cached state is left as it is.
            return metierGed.supprimeVue(idvue);
        }
        /// <summary>
        /// renomme un plan de classement ged 
        /// </summary>
        /// <param name="arboigedid"></param>
        /// <param name="nom"></param>
        /// <returns></returns>
        public bool renommePlanDeClassementiGed(long arboigedid, string nom)
        {
            // Delegated to metierGed; branch labels are not refreshed here.
            return metierGed.renommePlanDeClassementiGed(arboigedid, nom);
        }
        /// <summary>
        /// affecte un plan de classement ged à une racine
        /// </summary>
        /// <param name="arboigedid"></param>
        /// <param name="arbogedid"></param>
        /// <returns></returns>
        public bool affectePlanDeClassementiGed(long idvue, long arboigedid, long arbogedid, bool avecfils)
        {
            // Delegated to metierGed; the branch list is not changed.
            return metierGed.affectePlanDeClassementiGed(idvue, arboigedid, arbogedid, avecfils);
        }

        /// <summary>
        /// supprime une affectation d'un plan de classement ged à une racine
        /// </summary>
        /// <param name="arboigedid"></param>
        /// <param name="arbogedid"></param>
        /// <returns></returns>
        public bool supprimerAffectationPlanDeClassementiGed(long arboigedid, long arbogedid)
        {
            // Delegated to metierGed; cached state is left as it is.
            return metierGed.supprimerAffectationPlanDeClassementiGed(arboigedid, arbogedid);
        }
    }
}
