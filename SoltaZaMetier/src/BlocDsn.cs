using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SoltaZa.Contexte.Commun.Standard;

namespace SoltaZa.Metier {
    /// <summary>
    /// Classe pour la définition de la structure d'un bloc DSN
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class BlocDsn {
        /// <summary>
        /// Définition des blocs DSN
        /// </summary>
        public const string BlocEnvoi = "S10.G00.00";
        public const string BlocEmetteur = "S10.G00.01";
        public const string BlocContactEmetteur = "S10.G00.02";
        public const string BlocDestinataireCre = "S10.G00.03";
        public const string BlocDeclaration = "S20.G00.05";
        public const string BlocContactDeclare = "S20.G00.07";
        public const string BlocDestinataireNeant = "S20.G00.08";
        public const string BlocEntreprise = "S21.G00.06";
        public const string BlocEtablissement = "S21.G00.11";
        public const string BlocCoordsBancairesSpec = "S21.G00.12";
        public const string BlocCpltOeth = "S21.G00.13";
        public const string BlocAdhesionPrevoyance = "S21.G00.15";
        public const string BlocChangementAdhesionPrevoyance = "S21.G00.16";
        public const string BlocVersementOps = "S21.G00.20";
        public const string BlocBordereauCotisation = "S21.G00.22";
        public const string BlocCotisationAgregee = "S21.G00.23";
        public const string BlocIndividu = "S21.G00.30";
        public const string BlocChangementIndividu = "S21.G00.31";
        public const string BlocPenibilite = "S21.G00.34";
        public const string BlocContrat = "S21.G00.40";
        public const string BridatoBlocLigneService = "S21.G93.40";
        public const string BlocChangementContrat = "S21.G00.41";
        public const string BlocAffectactionFiscale = "S21.G00.42";
        public const string BlocAssujettissementFiscal = "S21.G00.44";
        public const string BlocDonneesPreceDecl = "S21.G00.45";
        public const string BlocArretTravail = "S21.G00.60";
        public const string BlocFinContrat = "S21.G00.62";
        public const string BlocPreavis = "S21.G00.63";
        public const string BlocSuspension = "S21.G00.65";
        public const string BlocTempsPartielThera = "S21.G00.66";
        public const string BlocPrevoyance = "S21.G00.70";
        public const string BlocChangementPrevoyance = "S21.G00.72";
        public const string BlocRetraiteCompl = "S21.G00.71";
        public const string BlocVersement = "S21.G00.50";
        public const string BlocRemuneration = "S21.G00.51";
        public const string BlocActivite = "S21.G00.53";
        public const string BlocPrime = "S21.G00.52";
        public const string BlocRevenuBrut = "S21.G00.54";
        public const string BlocComposantVersement = "S21.G00.55";
        public const string BlocRegularisationPas = "S21.G00.56";
        public const string BlocEltRevenuNet = "S21.G00.58";
        public const string BlocAffilRetraiteATort = "S21.G00.72";
        public const string BlocBaseAssujettie = "S21.G00.78";
        public const string BlocCompBaseAssujettie = "S21.G00.79";
        public const string BlocCotisationIndiv = "S21.G00.81";
        public const string BlocCotisationEtablissement = "S21.G00.82";
        public const string BlocPerAffilRetraiteATort = "S21.G00.83";
        public const string BlocBaseAssujRetraiteATort = "S21.G00.84";
        public const string BlocLieuTravail = "S21.G00.85";
        public const string BlocAnciennete = "S21.G00.86";
        public const string BlocBaseAssujRegVieillATort = "S21.G00.95";
        public const string BlocBeneficaireHonoraire = "S89.G00.32";
        public const string BlocAvantageHonoraire = "S89.G00.33";
        public const string BlocIndemniteHonoraire = "S89.G00.35";
        public const string BlocRemunerationHonoraire = "S89.G00.43";
        public const string BlocActionsGratuites = "S89.G00.87";
        public const string BlocStocksOptions = "S89.G00.88";
        public const string BlocBspce = "S89.G00.89";
        public const string BlocTotalEnvoi = "S90.G00.90";

        /// <summary>
        /// Liste des champs du bloc
        /// </summary>
        readonly IEnumerable<BRIDATOEnrBloc_dsn> listeEnr;

        /// <summary>
        /// définition du bloc dsn
        /// </summary>
        public readonly string Bloc;

        /// <summary>
        /// Ligne début de la définition du bloc
        /// </summary>
        public int LigneDeb {
            // ligneDeb is the 0-based index of the block's first line, and the +1 turns it into a
            // 1-based line number. ligneFin is the exclusive 0-based end, which equals the 1-based
            // number of the last line. For example, indexes 3 to 5 give LigneDeb 4 and LigneFin 6.
            get { return this.ligneDeb + 1; }
        }

        /// <summary>
        /// Ligne de fin de la définition du bloc
        /// </summary>
        public int LigneFin {
            get { return this.ligneFin; }
        }

        private readonly int ligneDeb;
        private int ligneFin;

        /// <summary>
        /// Renvoie les rubriques de la DSN, objet formaté suivant la définition
        /// </summary>
        public Dictionary<string, string> Rubriques {
            get { return this.rubriques; }
        }
        private Dictionary<string, string> rubriques;

        /// <summary>
        /// Tableau des blocs subordonnés qui constituent le bloc DSN
        /// </summary>
        public readonly List<BlocDsn> BlocEnfants;

        /// <summary>
        /// Renvoie le bloc parent de ce bloc
        /// </summary>
        public BlocDsn BlocParent {
            get {
                // The parent is held weakly, so this returns null for the root block or once the
                // parent has been collected.
                if(this.refBlocParent == null || !this.refBlocParent.IsAlive) {
                    return null;
                }
                return (BlocDsn)this.refBlocParent.Target;
            }
        }

        /// <summary>
        /// A weak reference avoids a strong parent–child cycle. The tree is kept alive only from
        /// the root.
        /// </summary>
        private readonly WeakReference refBlocParent;

        /// <summary>
        /// Détection si un bloc est un bloc subordonné du bloc actuel
        /// </summary>
        /// <returns>La valeur détectée</returns>
        private bool EstBlocEnfant(string blocATester) {
            // First throws when the identifier has no definition, so an unknown block in the file
            // stops the read.
            BRIDATOEnrBloc_dsn b = this.listeEnr.First(e => e.sIdentifiant == blocATester);
            if(b == null) {
                throw new Exception(string.Format("Bloc {0} introuvable", blocATester));
            }
            // A line is a child only when its definition names this block as its parent.
            return (b.sParent == this.Bloc);
        }

        /// <summary>
        /// Méthode permettant de lire le contenu d'un fichier
        /// </summary>
        private void LireFichier(string[] fichier) {
            this.rubriques = new Dictionary<string, string>();
            // Consumes consecutive lines of this block. Each line must be at least 10 characters
            // long and contain a comma. The key is the text before the first comma, for example
            // "S21.G00.30.001". A key that repeats ends this occurrence, so the next occurrence of
            // the same block starts as a sibling.
            while (this.ligneFin < fichier.Length && this.Bloc == fichier[this.ligneFin].Substring(0, 10)&& !this.rubriques.ContainsKey(fichier[this.ligneFin].Substring(0, fichier[this.ligneFin].IndexOf(",")))) {
                // The value is everything after the first comma, with all apostrophes removed.
                this.rubriques.Add(fichier[this.ligneFin].Substring(0, fichier[this.ligneFin].IndexOf(",")), fichier[this.ligneFin].Substring(fichier[this.ligneFin].IndexOf(",") + 1).Replace("'", ""));
                this.ligneFin++;
            }
            // Each child reads its own lines and moves ligneFin forward through the ref parameter.
            // The loop stops at the first line that is not a child, so the caller can go on from
            // there.
            while (this.ligneFin < fichier.Length && this.EstBlocEnfant(fichier[this.ligneFin].Substring(0, 10))) {
                this.BlocEnfants.Add(new BlocDsn(fichier, ref this.ligneFin, this, this.listeEnr));
            }
        }

        /// <summary>
        /// Constructeur de bloc à partir d'un fichier
        /// </summary>
        public BlocDsn(string nomFichier, IEnumerable<BRIDATOEnrBloc_dsn> lEnr) {
            this.listeEnr = lEnr;
            this.refBlocParent = null;
            this.BlocEnfants = new List<BlocDsn>();
            this.ligneDeb = 0;
            this.ligneFin = 0;
            // The whole file is loaded. The root is the block of the first line, and the rest of
            // the tree hangs below it.
            var fichier = File.ReadAllLines(nomFichier);
            this.Bloc = fichier[0].Substring(0, 10);
            this.LireFichier(fichier);
        }

        /// <summary>
        /// Constructeur de bloc subordonné
        /// </summary>
        private BlocDsn(string[] fichier, ref int ligneD, BlocDsn parent, IEnumerable<BRIDATOEnrBloc_dsn> lEnr) {
            this.listeEnr = lEnr;
            this.refBlocParent = new WeakReference(parent);
            this.BlocEnfants = new List<BlocDsn>();
            this.ligneDeb = ligneD;
            this.ligneFin = this.ligneDeb;
            this.Bloc = fichier[ligneD].Substring(0, 10);
            this.LireFichier(fichier);
            // Passes the end of this block back to the caller, so it resumes right after it.
            ligneD = this.ligneFin;
        }

        /// <summary>
        /// Méthode permettant de trouver le bloc correspondant à une ligne
        /// </summary>
        /// <returns>Le bloc trouvé</returns>
        public BlocDsn TrouverBlocLigne(int ligne) {
            // ligne is a 1-based line number. Lines outside this block's range return null.
            if(ligne < this.LigneDeb || ligne > this.LigneFin) {
                return null;
            }
            if(this.BlocEnfants.Count() == 0) {
                return this;
            }
            // Returns the deepest block that holds the line. If no child holds it, the line
            // belongs to this block's own rubriques.
            foreach (var b in BlocEnfants) {
                var bloc = b.TrouverBlocLigne(ligne);
                if (bloc != null) {
                    return bloc;
                }
            }
            return this;
        }

        /// <summary>
        /// Méthode permettant de retrouver la valeur d'une ligne
        /// </summary>
        /// <returns>La valeur trouvée</returns>
        public string TrouverValeurLigne(int ligne) {
            var bloc = this.TrouverBlocLigne(ligne);
            if(bloc == null) {
                return "";
            }
            return bloc.Rubriques.ElementAt(ligne - bloc.LigneDeb).Value;
        }

        /// <summary>
        /// Méthode permettant de retrouver le libellé d'une ligne de fichier
        /// </summary>
        /// <returns>Le libellé trouvé</returns>
        public string TrouverRubriqueLigne(int ligne) {
            var bloc = this.TrouverBlocLigne(ligne);
            if(bloc == null) {
                return "";
            }
            return bloc.Rubriques.ElementAt(ligne - bloc.LigneDeb).Key;
        }

        /// <summary>
        /// Méthode permettant de retrouver une rubrique à partir du nom de la rubrique
        /// </summary>
        /// <returns>La valeur trouvée</returns>
        public string TrouverRubrique(string s) {
            // Keys hold the full identifier, so s is only the suffix after the block id, for
            // example ".001".
            if (this.Rubriques.ContainsKey(this.Bloc + s)) {
                return this.Rubriques[this.Bloc + s];
            }
            return string.Empty;
        }
    }
}
