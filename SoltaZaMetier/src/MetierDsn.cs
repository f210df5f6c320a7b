using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Metier
{
    /// <summary>
    /// Métier DSN : génération, contrôle et validation des fichiers DSN, calcul des versements OPS
    /// et requêtes sur les déclarations d'un dossier. Toutes les données passent par
    /// MetierAccesDonnees, qui doit être renseigné avant tout appel.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class MetierDsn : IMetierDsn
    {
        #region Attributs

        /// <summary>
        /// Programme appelant.
        /// </summary>
        private string progAppelant;

        #endregion

        #region Proprietés

        /// <summary>
        /// A null or empty value reads back as "BridatoPaie". Its first letter starts the software
        /// version written in S10.G00.00.003.
        /// </summary>
        public string ProgAppelant
        {
            get => string.IsNullOrEmpty(progAppelant) ? "BridatoPaie" : progAppelant;
            set => progAppelant = value;
        }

        /// <summary>
        /// Accès aux données.
        /// </summary>
        public IMetierPaieAccesDonnees MetierAccesDonnees { get; set; }

        /// <summary>
        /// Version de la bibliothèque, écrite avec la première lettre du programme appelant dans
        /// S10.G00.00.003.
        /// </summary>
        private static string VersionProgramme
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        #endregion

        #region Génération

        /// <summary>
        /// Writes the declaration's file in repertoireSortie and returns the file name (without
        /// the folder). The database is only read.
        /// </summary>
        public string GenererDsn(Dsn dsn, string repertoireSortie, bool envoiReel)
        {
            VerifierDeclarations(new[] { dsn });
            return GenerateurDsn.GenererFichier(MetierAccesDonnees, dsn, repertoireSortie, envoiReel, ProgAppelant, VersionProgramme);
        }

        /// <summary>
        /// Writes one file per declaration, or one per phase and filing point, and returns the
        /// file names separated by ';'.
        /// </summary>
        public string GenererDsns(Dsn[] dsns, string repertoireSortie, bool envoiReel, bool unFichierParDecl)
        {
            VerifierDeclarations(dsns);
            return GenerateurDsn.GenererFichiers(MetierAccesDonnees, dsns, repertoireSortie, envoiReel, ProgAppelant, VersionProgramme, false, unFichierParDecl);
        }

        /// <summary>
        /// The generator reads every block of a declaration from the dossier by its id: a
        /// declaration the dossier does not hold is refused rather than written as an empty file.
        /// </summary>
        private void VerifierDeclarations(IEnumerable<Dsn> dsns)
        {
            foreach (Dsn dsn in dsns)
            {
                if (dsn == null || MetierAccesDonnees.ContexteDossier.TableDsn.SelectUnEnregistrement(dsn.Id) == null)
                {
                    throw new Exception(string.Format("Aucune déclaration du mois {0} dans le dossier : la DSN ne peut pas être générée.", dsn?.DateMois));
                }
            }
        }

        #endregion

        #region Contrôle

        /// <summary>
        /// Runs the DSN controller on the file; the results are stored against the declarations
        /// the file holds (RESULTAT_CTRL).
        /// </summary>
        public void ControlerFichier(string fichierAControler, bool autoriseMajControleur)
        {
            new ControleDSN(this, autoriseMajControleur).ControleFichier(fichierAControler);
        }

        public void ControlerFichiers(string[] fichiersAControler, bool autoriseMajControleur)
        {
            foreach (string fichier in fichiersAControler)
            {
                ControlerFichier(fichier, autoriseMajControleur);
            }
        }

        /// <summary>
        /// Generates the declaration as a test file in repTemporaire, controls it, then deletes
        /// the file.
        /// </summary>
        public void ControlerDsn(long idDsn, string repTemporaire, bool autoriseMajControleur)
        {
            Dsn dsn = MetierAccesDonnees.RecupDsn(idDsn);
            if (dsn == null)
            {
                throw new Exception(string.Format("La déclaration {0} n'existe pas.", idDsn));
            }

            string fichier = Path.Combine(repTemporaire, GenererDsn(dsn, repTemporaire, false));
            try
            {
                ControlerFichier(fichier, autoriseMajControleur);
            }
            finally
            {
                File.Delete(fichier);
            }
        }

        /// <summary>
        /// Number of the controller version used for a phase: V26R01 gives 2601 for phase 3, the
        /// only phase the controller checks.
        /// </summary>
        public int VersionControleur(int phase)
        {
            if (phase != 3)
            {
                throw new Exception(string.Format("La phase {0} n'est pas gérée !", phase));
            }
            return int.Parse(new string(ControleDSN.controleurVersion.Where(char.IsDigit).ToArray()));
        }

        #endregion

        #region Versements OPS

        /// <summary>
        /// Payments of the year to the fund identified by identifiantOps, for the establishment's
        /// declarations dated that year (the last version of each, cancelled ones left out), one
        /// line per payment in date order: "mois;dateDeb;dateFin;entite;montant;modePaiement;
        /// datePaiement", lines separated by CRLF. The amount is the entered one when set, with
        /// two decimals and a dot.
        /// </summary>
        public string ListePaiementOps(long etabId, string identifiantOps, int annee)
        {
            var contexte = MetierAccesDonnees.ContexteDossier;
            contexte.TableDsn.recupAll();
            var dsns = contexte.TableDsn.enregistrements
                .Where(d => d.idLiee == 0 && d.idEta == etabId && d.dDateMois.StartsWith(annee.ToString("0000")))
                .Select(d => contexte.TableDsn.TrouverDerniereDeclarationLiee(d))
                .Where(d => d.sType.ToTypeDsn() != TypeDsn.TdAnnule)
                .ToList();
            var caisses = contexte.TableDeclarationCaisse.SelectEnrsParDsnId(dsns.Select(d => d.idId))
                .Where(dc => dc.sOpsId == identifiantOps).ToList();

            var lignes = new StringBuilder();
            foreach (var v in contexte.TableVersementOps.SelectEnrsParDeclarationCaisseId(caisses.Select(dc => dc.idId))
                .Where(v => !v.bExclure)
                .Select(v => new { v, dsn = dsns.First(d => d.idId == caisses.First(dc => dc.idId == v.idDc).idDsn) })
                .OrderBy(x => x.dsn.dDateMois).ThenBy(x => x.v.dDateDeb).ThenBy(x => x.v.idId))
            {
                lignes.Append(string.Join(";", v.dsn.dDateMois.Substring(0, 6), v.v.dDateDeb, v.v.dDateFin, v.v.sEntite,
                    (v.v.rMontantSaisi ?? v.v.rMontantCalc).ToString("0.00", CultureInfo.InvariantCulture), v.v.sModePaiment, v.v.dDatePaiment)).Append("\r\n");
            }
            return lignes.ToString();
        }

        /// <summary>
        /// Recomputes the OPS payments of one fund declaration (VERSEMENT_OPS and
        /// COMPOSANT_VERSEMENT).
        /// </summary>
        public void CalculerVersementsOpsDeclarationCaisse(DeclarationCaisse declCaisse)
        {
            new CalculateurVersementsCaisse(MetierAccesDonnees).Calculer(MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse.EntiteToEnr(declCaisse));
        }

        /// <summary>
        /// Ends the declaration: the payments of all its funds are computed (for the consolidated
        /// establishment etabIdVLU when not 0), then the declaration is stamped as generated, with
        /// today's date.
        /// </summary>
        public void TerminerDeclaration(long dsnId, int etabIdVLU)
        {
            var contexte = MetierAccesDonnees.ContexteDossier;
            BRIDATOEnrDsn dsn = contexte.TableDsn.SelectUnEnregistrement(dsnId);
            if (dsn == null)
            {
                throw new Exception(string.Format("La déclaration {0} n'existe pas.", dsnId));
            }

            new CalculateurVersementsCaisse(MetierAccesDonnees).Calculer(contexte.TableDeclarationCaisse.SelectEnrsParDsnId(dsnId).ToList(), etabIdVLU);

            dsn = contexte.TableDsn.SelectUnEnregistrement(dsnId);
            dsn.iEtat = (int)EtatDsn.EdGeneree;
            dsn.dDateGen = DateTime.Today.ToString("yyyyMMdd");
            contexte.TableDsn.SauvegardeEnregistrement(dsn);
        }

        #endregion

        #region Validation

        /// <summary>
        /// Reads a sent file and returns its payments (S21.G00.20) per payment key, with the
        /// current user as collaborator.
        /// </summary>
        public ValidationVersementOps[] ValiderFichierDsn(string nomfichier, bool pValidationVersementAuto)
        {
            return new ValidationFichierDsn(nomfichier, Environment.UserName, pValidationVersementAuto,
                MetierAccesDonnees.ContexteCommunStd.TableBlocDsn.enregistrements).Executer();
        }

        #endregion

        #region Requêtes

        /// <summary>
        /// True when a phase 3 declaration of the establishment has been generated (state 20 or
        /// beyond).
        /// </summary>
        public bool PresenceDsnPhase3Generees(long etabId)
        {
            return MetierAccesDonnees.ContexteDossier.TableDsn.SelectEnrsParEtablissementId(etabId)
                .Any(d => d.iPhase == 3 && d.iEtat >= (int)EtatDsn.EdGeneree);
        }

        /// <summary>
        /// Filing point of the establishment's latest declaration dated on or before the month
        /// (AAAAMM); "01" (net-entreprises) when it has none.
        /// </summary>
        public string PointDepotParDefaut(long etablissementId, string dateMois)
        {
            var derniere = MetierAccesDonnees.ContexteDossier.TableDsn.SelectEnrsParEtablissementId(etablissementId)
                .Where(d => !string.IsNullOrEmpty(d.sDepot) && string.CompareOrdinal(d.dDateMois.Substring(0, Math.Min(6, d.dDateMois.Length)), dateMois) <= 0)
                .OrderByDescending(d => d.dDateMois).ThenByDescending(d => d.idId)
                .FirstOrDefault();
            return derniere == null ? "01" : derniere.sDepot;
        }

        /// <summary>
        /// Latest monthly declaration (last version of its chain, not cancelled) that declares the
        /// contract and is dated on or before dateLimite (AAAAMM); null when there is none.
        /// </summary>
        public Dsn TrouverDsnMensuellePrecedente(long idContrat, string dateLimite)
        {
            var contexte = MetierAccesDonnees.ContexteDossier;
            var idsDsn = contexte.TableDeclarationContrat.SelectEnrsParContratId(idContrat).Select(dc => dc.idDsn).ToList();
            contexte.TableDsn.recupAll();
            return BRIDATOTableDsn.EnrToEntite(contexte.TableDsn.enregistrements
                .Where(d => d.idLiee == 0 && d.sNature.ToNatureDsn() == NatureDsn.NdMensuelle)
                .Select(d => contexte.TableDsn.TrouverDerniereDeclarationLiee(d))
                .Where(d => idsDsn.Contains(d.idId) && d.sType.ToTypeDsn() != TypeDsn.TdAnnule
                    && string.CompareOrdinal(d.dDateMois.Substring(0, 6), dateLimite) <= 0)
                .OrderByDescending(d => d.dDateMois)
                .FirstOrDefault());
        }

        #endregion
    }
}
