/*
 * Runs the external DSN checker on a declaration file and turns its outcome into stored control
 * results for each declaration of the file, matched by order number. ControleFichier parses the
 * file into a BlocDsn tree to get the norm version and its phase, finds the checker through the
 * registry, writes its parameter file and calls it in a loop driven by its exit code, where an
 * update request triggers a reinstall and another run. Results come from the XML report, from one
 * message per declaration, or from the internal checks alone. ListePourValeurDsn narrows records
 * by a DSN value through reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Bridato.UtilsDivers;
using BRIDATO.SQL;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Entites.Dossier;
using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Standard;
using Microsoft.Win32;

namespace SoltaZa.Metier
{
    internal partial class ControleDSN
    {
        /// <summary>
        /// Only for the two natures tested below: each notice not of type "90" that belongs to an
        /// included contract of this declaration with one of the listed nature and rupture codes
        /// gets its own type 1 result, with the notice as target and S21.G00.63.001 as segment.
        /// </summary>
        private void AjouterControlePreavis(BRIDATOEnrDsn dsn)
        {
            if (!dsn.sNature.ToNatureDsn().In(NatureDsn.DSN_AT, NatureDsn.DSN_STC)) return;
            List<BRIDATOEnrDeclaration_contrat> contrats =
                metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContrat.enregistrements.Where(
                    dc =>  dc.idDsn == dsn.idId &&  dc.bInclure
                        && dc.sNature.In("01", "07", "08", "09")
                        && dc.sMotifRupture.In("038", "039")).ToList();
            if (contrats.Count() == 0) return;
            foreach (BRIDATOEnrPreavis preavis in
                metierDsn.MetierAccesDonnees.ContexteDossier.TablePreavis.enregistrements.Where(
                    p => p.sType != "90" && contrats.Any(ct => ct.idCt == p.idCt)))
                metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(
                    new BRIDATOEnrResultat_ctrl
                    {
                        idCible = preavis.idId, idId = 0, iTypeMsg = 1, idDsn = dsn.idId,
                        sMsg =
                            "Un CDI avec un motif de rupture de contrat correspondant à un départ à la retraite, ne doit posséder qu'un préavis avec le motif \"90- pas de clause de préavis applicable\".",
                        sSegment = "S21.G00.63.001"
                    });
        }

        /// <summary>
        /// Keeps the items whose value for controle.Segment, converted to DSN text by
        /// ConvertisseurDsn, equals val. Records are first turned into entities through their
        /// table's EnrToEntite so the RubriqueDsn attributes can be read. When no property carries
        /// the segment, the search moves to linked records; when that finds nothing either, the
        /// list comes back with only nulls removed, so a filter that cannot be applied never
        /// empties the list.
        /// </summary>
        private IEnumerable<T> ListePourValeurDsn<T>(IEnumerable<T> listeOrg, DsnControle controle, string val, Dsn dsn)
        {
            // Drops null items; an empty result is returned right away, which also keeps First
            // below from throwing.
            IEnumerable<T> listeRetournee = listeOrg.Where(o => o is object);
            if (listeRetournee.Count() == 0)
                return listeRetournee;
            // The recursive call passes IEnumerable<object>, so the real type is then taken from
            // the first item and assumed for all of them.
            Type t = (typeof(T) == typeof(object)) ? listeRetournee.First().GetType() : typeof(T);
            // Only a direct subclass of BRIDATOEnr counts as a record here; a deeper subclass is
            // handled as a plain object.
            bool isBRIDATOEnr = t.BaseType == typeof(BRIDATOEnr);
            Type test = t;

            MethodInfo methodeEnrToEntite = null;
            UsageDsn usage = controle.TrouverUsage(dsn);
            BRIDATOEnrData_type[] dataTypes = metierDsn.MetierAccesDonnees.ContexteCommunStd.TableDataType.enregistrements;
            if (isBRIDATOEnr)
            {
                // Each record names its table type; that table's static EnrToEntite converts a
                // record to an entity, and the properties are then searched on the entity's type.
                Type type = (Type)test.GetMethod("getTypeBRIDATOTable").Invoke(listeRetournee.First(), null);

                methodeEnrToEntite = type.GetMethod("EnrToEntite");
                test = methodeEnrToEntite.Invoke(null, new object[] { listeRetournee.First() }).GetType();
            }
            PropertyInfo prop = null;
            // The first public property with a RubriqueDsn attribute for this segment whose
            // options include Enumere is used.
            foreach (PropertyInfo p in test.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                if (p.GetCustomAttributes(typeof(RubriqueDsnAttribute), true).Cast<RubriqueDsnAttribute>()
                        .Where(rdattr => rdattr.Rubrique == controle.Segment && rdattr.Options.Contient(RubriqueDsnOption.Enumere)).Count() > 0)
                {
                    prop = p;
                    break;
                }
            if (prop != null)
            {
                // If a property matched but no item has the value, the result is empty, unlike the
                // fallback below. Record items are converted again for each comparison.
                if (methodeEnrToEntite == null)
                    return

                        listeRetournee.Where(obj =>

                                ConvertisseurDsn.Convertir(prop.GetValue(obj, null), prop.PropertyType, controle, usage, dataTypes) == val).ToList()
                            ;
                else
                    return listeRetournee.Where(obj =>

                            ConvertisseurDsn.Convertir(prop.GetValue(methodeEnrToEntite.Invoke(null, new object[] { obj }), null),
                                prop.PropertyType, controle, usage, dataTypes) == val).ToList();
            }

            // Fallback for records: each property whose type is a record is filtered recursively,
            // and the items kept are those whose linked record, compared by reference, is among
            // the matches. The first property giving any match decides.
            if (isBRIDATOEnr)
            {
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (p.PropertyType.BaseType == typeof(BRIDATOEnr))
                    {
                        IEnumerable<object> listeObjLie = ListePourValeurDsn(listeRetournee.Select(s => p.GetValue(s, null)), controle, val, dsn);
                        if (listeObjLie.Count() > 0)
                            return listeRetournee.Where(obj => listeObjLie.Any(s => s == p.GetValue(obj, null))).ToList();
                    }
                }
            }
            return listeRetournee;
        }

        /// <summary>
        /// autoriserMaj decides whether a missing or outdated checker may be installed, or only
        /// reported.
        /// </summary>
        public ControleDSN(IMetierDsn metierDsn, bool autoriserMaj)
        {
            this.metierDsn = metierDsn;
            this.autoriserMaj = autoriserMaj;
        }
        /// <summary>
        /// Every order number (S20.G00.05.004) in the file whose declaration is stored loses its
        /// old results and gets this single message with no segment; order numbers without a stored
        /// declaration are skipped.
        /// </summary>
        private void ViderResultatEtAjouterUneErreur(string fichierDsn, string erreur, int typeMsg = 0)
        {
            foreach (var ligne in UtilsDsn.ConvertirFichierEnTableau(fichierDsn).Where(kvp => kvp.Key == "S20.G00.05.004"))
            {
                BRIDATOEnrDsn d = metierDsn.MetierAccesDonnees.ContexteDossier.TableDsn.enregistrements.FirstOrDefault(d => d.sNumOrdre == ligne.Value);
                if (d != null)
                {
                    metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.DeleteParDsnId(d.idId);
                    metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(new BRIDATOEnrResultat_ctrl() { idCible = 0, idId = 0, iTypeMsg = typeMsg, idDsn = d.idId, sMsg = erreur, sSegment = "" });
                }
            }
        }

        /// <summary>
        /// Looks in the 64-bit registry view first, then the 32-bit one, and within each view tries
        /// the locations in list order; the first non-empty InstallLocation wins, together with the
        /// view it was found in.
        /// </summary>
        public static (string directory, RegistryView view) RecupererCheminControle()
        {
            foreach (var registryView in new[] {RegistryView.Registry64, RegistryView.Registry32})
            foreach (var (registryHive, location) in controleurRegistryLocations)
            {
                RegistryHive hive = registryHive;
                // Each location is a format string completed with the checker version.
                string key = string.Format(location, controleurVersion);

                try
                {
                    using var baseKey = RegistryKey.OpenBaseKey(hive, registryView);
                    using var uninstallKey = baseKey.OpenSubKey(key, false);

                    if (uninstallKey?.GetValue("InstallLocation") is string dir &&
                        !String.IsNullOrEmpty(dir))
                        return (dir, registryView);
                }
                catch (System.Security.SecurityException)
                {
                    // ignore this and try next DSN location
                }
                catch (UnauthorizedAccessException)
                {
                    // Ignore access errors and try next DSN location
                }
            }

            // With nothing found, an empty directory is returned, and the caller then builds a
            // path made of the file name alone.
            return (string.Empty, RegistryView.Default);
        }

        private void InstalleControleDSN(ref string exeControle, RegistryView view)
        {
            string repTemp = null;
            // Any view other than the 32-bit one asks for the setup with "-X64" before ".exe":
            // "DSN-CTL-v.exe" becomes "DSN-CTL-v-X64.exe".
            string nomSetup = view == RegistryView.Registry32
                ? ""
                : "-X64";
            // TelechargerFichier fills repTemp with the downloaded file's path, and the .exe
            // extension is added before the file is launched.
            BridatoFichier.TelechargerFichier("https://dsn-ctl.fr/" + Path.GetFileName(exeControle.Replace(".exe",nomSetup+".exe")),
                                            ref repTemp);             // récup
            File.Move(repTemp, repTemp + ".exe");
            // A path without a directory means no install location was known: the setup runs
            // silently into its default folder and the registry is read again to rebuild the path.
            if (String.IsNullOrEmpty(Path.GetDirectoryName(exeControle)))
            {
                BridatoFichier.ExecuterAttendre(repTemp + ".exe", "/VERYSILENT /SUPPRESSMSGBOXES", "");     //maj
                exeControle = Path.Combine(RecupererCheminControle().directory, "DSN-CTL-" + controleurVersion + ".exe");
                return;
            }
            try
            {
                // Otherwise the setup installs into the existing folder, passed in UNC form; any
                // failure is rethrown with that folder in the message, and callers keep only the
                // message in errrInstall.
                BridatoFichier.ExecuterAttendre(repTemp + ".exe", "/DIR=\"" +
                                                BridatoFichier.GetUncFileName(Path.GetDirectoryName(exeControle)) + "\" /VERYSILENT /SUPPRESSMSGBOXES", "");   //maj
            }
            catch (Exception)
            {
                throw new Exception("Mise à jour impossible dans le répertoire : " + Path.GetDirectoryName(exeControle));
            }
        }
        /// <summary>
        /// The early returns for an unknown norm version or for a missing checker without update
        /// rights skip the final deletion of the report files.
        /// </summary>
        public void ControleFichier(string fichierDsn)
        {
            metierDsn.MetierAccesDonnees.RazContextes();
            // Parses the whole file into a block tree whose root is the block of the first line;
            // its rubric S10.G00.00.006 gives the norm version, and a missing rubric makes the
            // indexer throw.
            lignesDsnDuFichier = new BlocDsn(fichierDsn,
                metierDsn.MetierAccesDonnees.ContexteCommunStd.TableBlocDsn.enregistrements);
            string errrInstall = string.Empty;
            string exeControle = string.Empty;
            var versionDsn = metierDsn.MetierAccesDonnees.ContexteCommunStd.TableListeDsn.enregistrements.FirstOrDefault(
                t => t.sDatatype == "DSN_Version" && t.sValeur == lignesDsnDuFichier.Rubriques["S10.G00.00.006"]);
            if (versionDsn == null)
            {
                ViderResultatEtAjouterUneErreur(fichierDsn, "Version de la norme DSN inconnue : " + lignesDsnDuFichier.Rubriques["S10.G00.00.006"]);
                return;
            }
            // The phase of the version selects which control definitions are used to label the
            // report's anomalies.
            int numPhase = versionDsn.iPhase;


            var controleDsnLocation = RecupererCheminControle();
            // No separator is inserted, so the registry value serves as a prefix as it stands;
            // with no location the path is just the file name.
            exeControle = $"{controleDsnLocation.directory}DSN-CTL-{controleurVersion}.exe";
            if (!File.Exists(exeControle))
            {
                if (autoriserMaj)
                {
                    try
                    {
                        // An install failure does not stop the run: its message is kept in
                        // errrInstall and reported later if the checker still asks for an update.
                        InstalleControleDSN(ref exeControle, controleDsnLocation.view);
                    }
                    catch(Exception e)
                    {
                        errrInstall = e.Message;
                    }
                }
                else
                {
                    ViderResultatEtAjouterUneErreur(fichierDsn, "Le contrôleur n'est pas installé dans l'emplacement indiqué :" + exeControle);
                    return;
                }
            }

            FileInfo fInfoDsn = new FileInfo(fichierDsn);
            const string strFichierParam = "paramDsn.txt";

            // The parameter file sits next to the DSN file and sends both the report and the log
            // to that folder, with only the XML report turned on; it is written in code page 1252
            // without its trailing newline.
            var txtParam = new StringBuilder();
            txtParam.AppendLine("MAX_ANO=300");
            txtParam.AppendLine("REP_BILAN=" + fInfoDsn.DirectoryName);
            txtParam.AppendLine("BILAN_CSV=0");
            txtParam.AppendLine("BILAN_XML=1");
            txtParam.AppendLine("BILAN_TXT=0");
            txtParam.AppendLine("REP_LOG="+ fInfoDsn.DirectoryName);
            txtParam.AppendLine("DSN=" + fichierDsn);
            txtParam.AppendLine("LICENCE=LICENCE_KEY_PLACEHOLDER");
            txtParam.AppendLine("EX_ANO=V497");
            File.WriteAllText(Path.Combine(fInfoDsn.DirectoryName, strFichierParam), txtParam.ToString().Trim(), Encoding.GetEncoding(1252));


            var commandArgs = "/###CTLP " + Path.Combine(fInfoDsn.DirectoryName, strFichierParam);
            // For "decl.dsn" the reports are expected as "decl_BILAN.XML" and, when the checker is
            // out of date, "decl_BILAN-OBSOLETE.XML".
            var bilanXmlFilename = Path.Combine(fInfoDsn.DirectoryName, Path.GetFileNameWithoutExtension(fInfoDsn.Name) +
                                   "_BILAN.XML");
            var bilanObsoleteXmlFilename = Path.Combine(fInfoDsn.DirectoryName, Path.GetFileNameWithoutExtension(fInfoDsn.Name) +
                                           "_BILAN-OBSOLETE.XML");
            // iAppelDsnCtl counts update attempts. Every final case sets it past maxNbAppelsMaj to
            // leave the loop, and only the update case adds one, so the checker runs at most
            // maxNbAppelsMaj + 1 times and is reinstalled inside the loop at most maxNbAppelsMaj
            // times.
            int iAppelDsnCtl = 0;
            var fi = new FileInfo(exeControle);
            while (iAppelDsnCtl <= maxNbAppelsMaj)
            {
                int iRet = BridatoFichier.ExecuterAttendre(exeControle, commandArgs, fi.DirectoryName);

                switch (iRet)
                {
                    // Exit code 0 brings no report to read: each stored declaration of the file
                    // gets its results replaced by the internal checks alone.
                    case 0:
                        foreach (var ligne in
                                UtilsDsn.ConvertirFichierEnTableau(fichierDsn).Where(kvp => kvp.Key == "S20.G00.05.004"))
                        {
                            BRIDATOEnrDsn d = metierDsn.MetierAccesDonnees.ContexteDossier.TableDsn.enregistrements.FirstOrDefault(
                                d => d.sNumOrdre == ligne.Value);
                            if (d != null)
                            {
                                metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.DeleteParDsnId(d.idId);
                                AjouterControlesBridato(d);
                            }
                        }
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                        continue;
                    // Codes 1 to 29 mean a report exists; the control definitions of the version's
                    // phase are loaded first because TraiteXmldsnctl takes the anomaly labels from
                    // listeDsnControle.
                    case int n when n >0 && n < 30:
                        if (!File.Exists(bilanXmlFilename))
                        {
                            ViderResultatEtAjouterUneErreur(fichierDsn, "Le fichier \"" + bilanXmlFilename + "\" n'existe pas. Impossible de le contrôler.");
                        }
                        else
                        {
                            listeDsnControle = metierDsn.MetierAccesDonnees.RecupDsnControles().Where(dc => dc.Phase == numPhase);
                            TraiteXmldsnctl(bilanXmlFilename);
                        }
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                        break;
                        case 31:
                        case 91:        // mise à jour obligatoire
                            // Without update rights the run ends: the obsolete report, if written,
                            // is still parsed and the refusal message is added to each declaration
                            // as type 0.
                            if (!autoriserMaj)
                            {
                                string msg =
                                    $"Mise à jour automatique du contrôleur DSN interdite.\r\nLe contrôleur DSN n'est pas à jour, il convient d'installer la dernière version.";
                                if (!File.Exists(bilanObsoleteXmlFilename))
                                    ViderResultatEtAjouterUneErreur(fichierDsn, msg);
                                else
                                {
                                    listeDsnControle = metierDsn.MetierAccesDonnees.RecupDsnControles().Where(dc => dc.Phase == numPhase);
                                    TraiteXmldsnctl(bilanObsoleteXmlFilename, new String[] { msg});
                                }
                                iAppelDsnCtl = maxNbAppelsMaj + 1;
                                continue;
                            }
                            else if (iAppelDsnCtl == maxNbAppelsMaj)
                            {
                                // Last allowed attempt: same handling, but the message is type 1
                                // and carries the last install error, if any.
                                string msg =
                                    ($"Mise à jour du contrôleur DSN impossible.\r\n" + errrInstall).Trim();
                                if (!File.Exists(bilanObsoleteXmlFilename))
                                    ViderResultatEtAjouterUneErreur(fichierDsn, msg, 1);
                                else
                                {
                                    listeDsnControle = metierDsn.MetierAccesDonnees.RecupDsnControles().Where(dc => dc.Phase == numPhase);
                                    TraiteXmldsnctl(bilanObsoleteXmlFilename, new String[] { msg }, 1);
                                }
                                iAppelDsnCtl = maxNbAppelsMaj + 1;
                                continue;
                            }
                            try
                            {
                                // Reinstall, then run the checker again; a failure is kept for the
                                // message of the last attempt.
                                InstalleControleDSN(ref exeControle , controleDsnLocation.view);
                            }
                            catch (Exception e)
                            {
                                errrInstall = e.Message;
                            }
                            iAppelDsnCtl++;
                            continue;
                        // Codes 30 and 32 to 99 each end the run with one fixed message per
                        // declaration; 32 and 35 share the same text.
                        case 30:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Nom de fichier absent");
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                        continue;
                        case 32:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Fichier vide, invalide ou inaccessible");
                            iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        case 33:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Fichier compressé invalide");
                            iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        case 34:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Fichier compressé de taille excessive");
                            iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        case 35:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Fichier vide, invalide ou inaccessible");
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        case 36:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Erreur écriture bilan txt");
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        case 37:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Erreur écriture bilan csv");
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        case 38:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Erreur écriture bilan xml");
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        case 40:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Clé d'autorisation absente ou invalide");
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        case 99:
                        ViderResultatEtAjouterUneErreur(fichierDsn, "Fin anormale du contrôle");
                        iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                        // Any other code, negative ones and 39 included, ends the run with the
                        // code in the message.
                        default:
                        ViderResultatEtAjouterUneErreur(fichierDsn, $"Retour du contrôleur inconnu : {iRet}");
                    iAppelDsnCtl = maxNbAppelsMaj + 1;
                            continue;
                }
            }
            //Nettoyage
            if (File.Exists(bilanXmlFilename))
                File.Delete(bilanXmlFilename);
            // Both reports are deleted after the loop, whichever case ended it, so the next run
            // does not find a stale report.
            if (File.Exists(bilanObsoleteXmlFilename))
                File.Delete(bilanObsoleteXmlFilename);
        }
    }
}
