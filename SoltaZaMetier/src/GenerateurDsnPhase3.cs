/*
 * Builds a phase 3 DSN text file from one or more declarations, writes it to a folder and returns
 * the file name. GenererFichier resets the data contexts and loads the phase 3 control table. It
 * then appends lines of the form rubric,'value' to one StringBuilder: the S10 header once, the
 * S20, S21 and S89 blocks of each declaration in turn, and the S90 totals last. Most blocks are
 * built by reflection. CreerBlocDictionnary reads properties tagged with RubriqueDsnAttribute,
 * converts them with ConvertisseurDsn and keeps them per VerifierUsage, and DicoToTampon writes
 * them sorted by rubric. The file is created only by the final write.
 */
using Bridato.UtilsDivers;
using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Autres;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SoltaZa.Metier
{
    /// <summary>
    /// The class holds no fields. Each helper gets the buffer or dictionary it fills as a
    /// parameter. During a run, the only shared state is the buffer, the control list and the
    /// data-type table, all created inside GenererFichier and captured by its lambdas.
    /// </summary>
    static class GenerateurDsnPhase3
    {

        /// <summary>
        /// Decides whether a rubric line may be emitted for a given usage and converted value.
        /// </summary>
        private static bool VerifierUsage(UsageDsn usage, string valeur, bool ignorerFacultatif = false)
        {
            // Obligatoire rubrics are always written, even when the value is empty; Reserve ones
            // only when a value exists; Facultatif ones only when a value exists and the caller
            // has not asked to skip optional rubrics. Interdit and any other usage are never
            // written.
            return usage == UsageDsn.Obligatoire
                || (usage == UsageDsn.Reserve && !string.IsNullOrEmpty(valeur))
                || (usage == UsageDsn.Facultatif && !ignorerFacultatif && !string.IsNullOrEmpty(valeur));
        }

        /// <summary>
        /// Writes a block's rubrics in ordinal key order, so rubric numbers come out ascending
        /// whatever order they were gathered in. Each line has the form rubric,'value'.
        /// </summary>
        private static void DicoToTampon(StringBuilder s, Dictionary<string, string> dico)
        {
            // Keys share the fixed "Sxx.Gxx.xx.xxx" width, so ordinal string order matches numeric
            // rubric order (".002" sorts before ".010").
            foreach (var kvp in dico.OrderBy(o => o.Key))
            {
                // The value is placed between single quotes exactly as converted. For example, key
                // S20.G00.05.001 with value 01 gives the line S20.G00.05.001,'01'. An empty
                // dictionary writes nothing, which is how a block with nothing to emit leaves no
                // trace.
                s.AppendLine(kvp.Key + ",'" + kvp.Value + "'");
            }
        }

        /// <summary>
        /// Writes one body rubric straight to the buffer. A null value becomes an empty string, so
        /// the line appears only if the rubric is Obligatoire for this declaration.
        /// </summary>
        private static void AjouterLigne(StringBuilder s, Dsn dsn, DsnControle controle, object valeur, BRIDATOEnrData_type[] dataTypes = null)
        {
            // GetType cannot be called on null, so the null case skips conversion. The declaration
            // is passed to the converter along with the control, so conversion can depend on the
            // declaration as well as on the rubric.
            string sVal = valeur == null ? string.Empty : ConvertisseurDsn.Convertir(valeur, valeur.GetType(), controle, dsn, dataTypes);

            // The usage is looked up per declaration through TrouverUsage. The same rubric can
            // therefore be written for one declaration and left out for another declaration in the
            // same file.
            if (VerifierUsage(UtilsDsn.TrouverUsage(controle, dsn), sVal))
            {
                // Unlike the block helpers, this writes straight to the buffer in call order.
                // Callers must make these calls in ascending rubric order themselves, as the
                // S20.G00.05 and S21.G00.23 sequences do.
                s.AppendLine(controle.Segment + ",'" + sVal + "'");
            }
        }

        /// <summary>
        /// Overwrites or adds one rubric in a block under construction, subject to the usage rule.
        /// The value must not be null, since its runtime type is read.
        /// </summary>
        private static void MajLigneDictionnary(Dictionary<string, string> dico, Dsn dsn, DsnControle controle, object valeur, BRIDATOEnrData_type[] dataTypes = null)
        {
            // Unlike AjouterLigne, there is no null branch, and the runtime type of the value is
            // what the converter receives.
            string sVal = ConvertisseurDsn.Convertir(valeur, valeur.GetType(), controle, dsn, dataTypes);

            // When the usage check fails, the dictionary is left as it was. An earlier value from
            // reflection then stays in place rather than being removed.
            if (VerifierUsage(UtilsDsn.TrouverUsage(controle, dsn), sVal))
            {
                // The indexer replaces any value already gathered by reflection. Callers rely on
                // this to override a rubric, such as S21.G00.40.019 with a work-site code, after
                // CreerBlocDictionnary has run.
                dico[controle.Segment] = sVal;
            }
        }

        /// <summary>
        /// Fills a rubric with a default only if the block does not already hold it. The value is
        /// converted as Obligatoire, so it is kept even when it is zero.
        /// </summary>
        private static void AjouterLigneDefautDictionnary(Dictionary<string, string> dico, DsnControle controle, object valeur, BRIDATOEnrData_type[] dataTypes = null)
        {
            // Any existing entry wins, including an empty string kept for an Obligatoire rubric,
            // so a default never replaces a value the block already produced.
            if (dico.ContainsKey(controle.Segment))
            {
                return;
            }

            // No VerifierUsage check runs here, so the default is stored whatever the rubric's
            // usage is for the current declaration. The control must not be null, since its
            // Segment is read above.
            dico[controle.Segment] = ConvertisseurDsn.Convertir(valeur, valeur.GetType(), controle, UsageDsn.Obligatoire, dataTypes);
        }

        /// <summary>
        /// Collects every property tagged with an Id rubric of the given block across the supplied
        /// entities, converts it, and keeps it per the usage rule. Null entities are skipped, so
        /// optional lookups may be passed unchecked.
        /// </summary>
        private static Dictionary<string, string> CreerBlocDictionnary(IEnumerable<DsnControle> dsnControles, Dsn dsn, string bloc, object[] entites, bool ignorerFacultatif = false, BRIDATOEnrData_type[] dataTypes = null)
        {
            // Block codes have exactly ten characters, such as "S21.G00.11"; any other length is
            // rejected before reflection runs.
            if (bloc.Length != 10)
            {
                // The check runs before any entity is inspected, so a wrong block code fails even
                // when every entity is null.
                throw new ArgumentException("Un bloc dsn contient 10 caractères (exemple : S21.G00.11)", "bloc");
            }

            // Keys are full rubric codes. Because DicoToTampon sorts them when writing, the order
            // of the entities and of their properties does not affect the order of the output
            // lines.
            var resultat = new Dictionary<string, string>();

            // The order of the entities matters only for which property first hits a duplicate key
            // or an Interdit rubric, since either one stops the scan.
            foreach (var obj in entites.Where(o => o != null))
            {
                // Only public properties are read through GetProperties. A property tagged for
                // other blocks simply yields no match below, so one entity class can feed several
                // blocks.
                foreach (var prop in obj.GetType().GetProperties())
                {
                    // Inherited attributes are included because the inherit flag is true. An
                    // attribute matches only when its Bloc equals the requested code exactly and
                    // its options include Id.
                    var dsnId = from dsnAttBloc in prop.GetCustomAttributes(typeof(RubriqueDsnAttribute), true).Cast<RubriqueDsnAttribute>()
                                where dsnAttBloc.Bloc == bloc
                                    && dsnAttBloc.Options.Contient(RubriqueDsnOption.Id)
                                select dsnAttBloc;

                    // A property may carry only one Id rubric for a given block; two would compete
                    // for the same slot.
                    if (dsnId.Count() > 1)
                    {
                        // Throwing here aborts the whole file generation, since nothing in
                        // GenererFichier catches it.
                        throw new Exception(string.Format("la propriété {0} de la classe {1} possèdent plusieurs attribut dsn portant sur le bloc {2}", prop.PropertyType, obj.GetType(), bloc));
                    }

                    var rubriqueDsnAtt = dsnId.FirstOrDefault();

                    // Properties without an Id rubric for this block are not part of it and are
                    // skipped.
                    if (rubriqueDsnAtt == null)
                    {
                        continue;
                    }

                    // The control is matched on the full rubric code, for example S21.G00.11.001.
                    // If the list held two controls with the same segment, the first would win.
                    var controleAssocie = dsnControles.FirstOrDefault(dc => dc.Segment == rubriqueDsnAtt.Rubrique);

                    // Rubrics absent from the phase 3 control table are silently ignored.
                    if (controleAssocie == null)
                    {
                        continue;
                    }

                    // The usage depends on the declaration, so a rubric can be Obligatoire for one
                    // nature or type and Interdit for another.
                    var usageDsn = UtilsDsn.TrouverUsage(controleAssocie, dsn);


                    string valeur;

                    // The declared property type, not the runtime type, is passed to the
                    // converter. A null property value can therefore still be converted here,
                    // which MajLigneDictionnary cannot do.
                    if (dataTypes != null)
                        valeur = ConvertisseurDsn.Convertir(prop.GetValue(obj, null), prop.PropertyType, controleAssocie, dsn, dataTypes);
                    else
                        valeur = ConvertisseurDsn.Convertir(prop.GetValue(obj, null), prop.PropertyType, controleAssocie, dsn, null);

                    // For example, a Facultatif rubric whose converted value is empty is neither
                    // added nor Interdit, so the scan moves on. An Obligatoire rubric is added
                    // even when its value is empty.
                    if (VerifierUsage(usageDsn, valeur, ignorerFacultatif))
                    {
                        // Dictionary.Add throws if two entities supply the same rubric, so the
                        // entities passed together must not overlap on a rubric.
                        resultat.Add(rubriqueDsnAtt.Rubrique, valeur);
                    }
                    else if (usageDsn == UsageDsn.Interdit)
                    {
                        // An Interdit rubric that could not be written makes the whole block
                        // empty, dropping the lines already gathered for it, so the caller writes
                        // nothing for this block.
                        return new Dictionary<string, string>();
                    }

                }
            }

            // The result is empty when no entity carries a kept rubric. Callers that write it then
            // add no line for the block.
            return resultat;
        }

        /// <summary>
        /// Merges a freshly built block into an existing one, with later values replacing earlier
        /// ones.
        /// </summary>
        private static void MajBlocDictionnary(Dictionary<string, string> dico, IEnumerable<DsnControle> dsnControles, Dsn dsn, string bloc, object[] entites)
        {
            // Each call rebuilds the block from the given entities alone. An Interdit rubric in
            // the new build yields an empty set, which adds nothing but also leaves the existing
            // entries in place.
            foreach (var kvp in CreerBlocDictionnary(dsnControles, dsn, bloc, entites))
            {
                // Rubrics that are absent from the new build keep their earlier values. Only the
                // keys present in both are replaced.
                dico[kvp.Key] = kvp.Value;
            }
        }

        /// <summary>
        /// Builds a body block and writes it at once, sorted by rubric. Optional rubrics are never
        /// skipped on request here, because false is passed for ignorerFacultatif.
        /// </summary>
        private static void AjouterBloc(IEnumerable<DsnControle> dsnControles, Dsn dsn, StringBuilder s, string bloc, object[] entites, BRIDATOEnrData_type[] dataTypes = null)
        {
            // Because the dictionary is sorted before writing, the block's lines come out in
            // rubric order whatever the entity order was.
            DicoToTampon(s, CreerBlocDictionnary(dsnControles, dsn, bloc, entites, false, dataTypes));
        }

        /// <summary>
        /// Header rubrics (S10, S90) use the monthly usage directly, since no declaration exists
        /// yet. A rubric missing from the control table writes nothing.
        /// </summary>
        private static void AjouterLigneEntete(StringBuilder s, DsnControle controle, object valeur, BRIDATOEnrData_type[] dataTypes = null)
        {
            // A rubric absent from the phase 3 control table writes no line and raises no error.
            if (controle == null) { return; }

            // The monthly usage is given to the converter directly, because a header line is not
            // tied to a single declaration.
            string sVal = valeur == null ? string.Empty : ConvertisseurDsn.Convertir(valeur, valeur.GetType(), controle, controle.UsageMensuelle, dataTypes);

            // The monthly usage also decides whether the line is written, so the header follows
            // the same Obligatoire, Reserve and Facultatif rule as the body.
            if (VerifierUsage(controle.UsageMensuelle, sVal))
            {
                // Header lines go straight to the buffer in call order, so the S10 calls below are
                // made in ascending rubric order.
                s.AppendLine(controle.Segment + ",'" + sVal + "'");
            }
        }

        /// <summary>
        /// Header counterpart of CreerBlocDictionnary, ruled by UsageMensuelle instead of the
        /// per-declaration usage.
        /// </summary>
        private static Dictionary<string, string> CreerBlocDictionnaryEnTete(IEnumerable<DsnControle> dsnControles, string bloc, object[] entites)
        {
            // The same ten-character rule as the body variant applies, checked before any
            // reflection.
            if (bloc.Length != 10)
            {
                throw new ArgumentException("Un bloc dsn contient 10 caractères (exemple : S21.G00.11)", "bloc");
            }

            var resultat = new Dictionary<string, string>();

            // Null entities are skipped here too, so the current firm or employee may be passed
            // without a prior check.
            foreach (var obj in entites.Where(o => o != null))
            {
                foreach (var prop in obj.GetType().GetProperties())
                {
                    // Matching follows the body variant exactly: inherited attributes, the same
                    // block code and the Id option.
                    var dsnId = from dsnAttBloc in prop.GetCustomAttributes(typeof(RubriqueDsnAttribute), true).Cast<RubriqueDsnAttribute>()
                                where dsnAttBloc.Bloc == bloc
                                    && dsnAttBloc.Options.Contient(RubriqueDsnOption.Id)
                                select dsnAttBloc;

                    // Two Id rubrics for the same block on one property abort the file, as in the
                    // body variant.
                    if (dsnId.Count() > 1)
                    {
                        throw new Exception(string.Format("la propriété {0} de la classe {1} possèdent plusieurs attribut dsn portant sur le bloc {2}", prop.PropertyType, obj.GetType(), bloc));
                    }

                    var rubriqueDsnAtt = dsnId.FirstOrDefault();

                    if (rubriqueDsnAtt == null)
                    {
                        continue;
                    }

                    // Properties whose rubric is not a phase 3 control are left out, as in the
                    // body variant.
                    var controleAssocie = dsnControles.FirstOrDefault(dc => dc.Segment == rubriqueDsnAtt.Rubrique);

                    if (controleAssocie == null)
                    {
                        continue;
                    }

                    // Every declaration in the file shares this usage, since the header is written
                    // once for all of them.
                    var usageDsn = controleAssocie.UsageMensuelle;

                    // No data-type table is passed here, while body conversions receive the table
                    // loaded at the start of GenererFichier.
                    string valeur = ConvertisseurDsn.Convertir(prop.GetValue(obj, null), prop.PropertyType, controleAssocie, usageDsn, null);

                    // Optional header rubrics are never skipped on request, because the default
                    // false applies to ignorerFacultatif.
                    if (VerifierUsage(usageDsn, valeur))
                    {
                        // Add throws if two entities supply the same header rubric.
                        resultat.Add(rubriqueDsnAtt.Rubrique, valeur);
                    }
                    else if (controleAssocie.UsageMensuelle == UsageDsn.Interdit)
                    {
                        // Same rule as the body variant: one Interdit rubric that could not be
                        // written empties the whole header block.
                        return new Dictionary<string, string>();
                    }

                }
            }

            // An empty result means AjouterBlocEnTete writes nothing for this block.
            return resultat;
        }

        /// <summary>
        /// Writes a header block built from entity properties, sorted by rubric, using monthly
        /// usages.
        /// </summary>
        private static void AjouterBlocEnTete(IEnumerable<DsnControle> dsnControles, StringBuilder s, string bloc, object[] entites)
        {
            // The S10 blocks built this way keep rubric order even when their entity lists
            // properties in another order.
            DicoToTampon(s, CreerBlocDictionnaryEnTete(dsnControles, bloc, entites));
        }

        /// <summary>
        /// Writes every declaration into one file and returns the file name. Historique
        /// declarations are refused. All declarations share one S10 header and one S90 total block.
        /// </summary>
        public static string GenererFichier(IMetierPaieAccesDonnees metierAccesDonnees, IEnumerable<Dsn> dsns, string repertoire, bool envoiReel, string depot, bool enteteFixe, string programme, string versionProgramme)
        {
            #region 0 Initialisation

            // The check runs before the contexts are reset or any name is chosen. A single
            // Historique declaration stops the whole call, even though the period switch below
            // still lists that nature.
            if (dsns.Any(d => d.NatureEnum == NatureDsn.Historique))
            {
                throw new Exception("Il n'est pas possible de générer une DSN de nature historique en phase 3.");
            }

            // The whole file is built in memory and written once at the end, so an exception
            // thrown before the final write leaves no output file from this call.
            var tampon = new StringBuilder();

            // Contexts are reset first so that tables read below reflect current storage rather
            // than a previous run.
            metierAccesDonnees.RazContextes();

            #region 0.9 ChargerContexte
            // Only phase 3 controls are used, so rubrics outside phase 3 are skipped by the block
            // builders.
            var dsnControles = metierAccesDonnees.RecupDsnControles().Where(dc => dc.Phase == 3).ToList();
            // This data-type table goes to every body conversion, both through the lambdas below
            // and through the direct AjouterBloc calls that target the employee buffers.
            var dataTypes = metierAccesDonnees.ContexteCommunStd.TableDataType.enregistrements;

            #endregion

            // Each header call looks up its control by segment. A missing control reaches
            // AjouterLigneEntete as null and writes nothing.
            Action<string, object> ajouterLigneEntete =
                (rubrique, valeur) => AjouterLigneEntete(tampon, dsnControles.FirstOrDefault(d => d.Segment == rubrique), valeur, dataTypes);

            // Every existence check and the final write go through this helper, so the counter
            // probe and the saved file always refer to the same folder.
            Func<string, string> chemin = fichier => Path.Combine(repertoire, fichier);

            // 1 - Composition du nom du fichier de sortie
            string suffixeType;
            // The code stays empty for monthly files and when the employees of an event-driven
            // file have different codes.
            string codeCollaborateur = string.Empty;

            // One Normale declaration makes the whole file monthly ("M_"); otherwise it is
            // event-driven ("E_").
            if (dsns.Any(d => SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(d.Nature) == NatureDsn.Normale))
            {
                // With the monthly prefix, the per-employee code is not looked up and the contract
                // table is not loaded on this path.
                suffixeType = "M_";
            }
            else
            {
                // This prefix is chosen only when no declaration has the Normale nature.
                suffixeType = "E_";

                // The contract table is loaded here, on the event-driven path only. Later code
                // filters its records for each declaration.
                metierAccesDonnees.ContexteDossier.TableDeclarationContrat.recupAll();

                // on rajoute le code collaborateur s'il est unique
                var collaboequiv = metierAccesDonnees.ContexteDossier.TableDeclarationSalarie.enregistrements.Where(dc => dsns.Any(d => d.Id == dc.idDsn)).ToList();

                // If every selected employee row has the same code, that code goes into the name.
                // This also holds when there is only one row. With no rows, Count is 0 and GroupBy
                // gives 0 groups, so nothing is added.
                if (collaboequiv.Count() == 1 || collaboequiv.GroupBy(s => s.sCode).Count() == 1)
                {
                    // Whether there is one row or one shared code, the first row's code is used,
                    // followed by an underscore before the date.
                    codeCollaborateur = collaboequiv.First().sCode + "_";
                }
            }

            // {0} is left for the counter. For example, DOSS_20240115M_P3_RG_{0}.dsn becomes
            // _1.dsn, then _2.dsn if _1 exists. A deposit of "01" gives _RG; any other value gives
            // _RA.
            string nomFichier = metierAccesDonnees.CodeDossierEnCours + "_" + codeCollaborateur + DateTime.Now.ToString("yyyyMMdd") + suffixeType + "P3" + (depot == "01" ? "_RG" : "_RA") + "_{0}.dsn";
            // Counting starts at 1, so the first file of the day for a given prefix ends in
            // _1.dsn.
            int compteur = 1;
            // The lowest free counter is chosen so existing files in the folder are never
            // overwritten.
            while (File.Exists(chemin(string.Format(nomFichier, compteur))))
            {
                compteur++;
            }
            // The counter is fixed once here. A file created by another process between the check
            // and the write would be overwritten.
            nomFichier = string.Format(nomFichier, compteur);

            #endregion

            #region S10.G00.00 Données de contrôle d'une déclaration 

            ajouterLigneEntete("S10.G00.00.001", "PaieExpert");
            ajouterLigneEntete("S10.G00.00.002", "Bridato-Groupe");
            // With an empty programme name, the version alone is written. Otherwise the name's
            // first character comes before the version, so programme Xyz with version 1.0 gives
            // X1.0.
            if (string.IsNullOrEmpty(programme))
                ajouterLigneEntete("S10.G00.00.003", versionProgramme);
            else
                ajouterLigneEntete("S10.G00.00.003", programme.First().ToString() + versionProgramme);
            // A real send writes 02 and a test send writes 01.
            ajouterLigneEntete("S10.G00.00.005", envoiReel ? "02" : "01");
            ajouterLigneEntete("S10.G00.00.006", "P26V01");
            // The deposit value is written as given. The same value chose the _RG or _RA part of
            // the file name above.
            ajouterLigneEntete("S10.G00.00.007", depot);
            // "02" is written only when every declaration is an annulation or replacement; a
            // single other type gives "01".
            ajouterLigneEntete("S10.G00.00.008", dsns.All(dsn => dsn.TypeEnum == TypeDsn.AnnulationMens || dsn.TypeEnum == TypeDsn.RemplacementMens) ? "02" : "01");
            #endregion

            #region S10.G00.01 Informations sur le logiciel déclaratif et le cabinet de rattachement éventuel

            // With enteteFixe off, S10.G00.01/02 come from the current firm and employee; with it
            // on, fixed values are written.
            if (!enteteFixe)
            {
                // The current firm is the only source. Its properties tagged for S10.G00.01 are
                // read by reflection, under their monthly usages.
                AjouterBlocEnTete(dsnControles, tampon, "S10.G00.01", new object[] { metierAccesDonnees.CabinetEnCours });
            }
            else
            {
                // Fixed values are written line by line in ascending rubric order and still pass
                // through the header usage check.
                ajouterLigneEntete("S10.G00.01.001", "123456782");
                ajouterLigneEntete("S10.G00.01.002", "00010");
                ajouterLigneEntete("S10.G00.01.003", "BRIDATO-GROUPE");
                ajouterLigneEntete("S10.G00.01.004", "1 rue de l'Exemple");
                ajouterLigneEntete("S10.G00.01.005", "00000");
                ajouterLigneEntete("S10.G00.01.006", "VILLE EXEMPLE");
            }
            #endregion

            #region S10.G00.02 Adresse d'envoi de la déclaration

            if (!enteteFixe)
            {
                // The current employee is the only source for this block, read by reflection as
                // for the firm above.
                AjouterBlocEnTete(dsnControles, tampon, "S10.G00.02", new object[] { metierAccesDonnees.CollaborateurEnCours });
            }
            else
            {
                // As with S10.G00.01, the fixed lines keep rubric order and go through the header
                // usage check.
                ajouterLigneEntete("S10.G00.02.001", "01");
                ajouterLigneEntete("S10.G00.02.002", "BRIDATO GROUPE");
                ajouterLigneEntete("S10.G00.02.003", "01");
                ajouterLigneEntete("S10.G00.02.004", "contact@editeur.example");
                ajouterLigneEntete("S10.G00.02.005", "0101010101");
            }

            #endregion

            // Blocks are appended in this loop's order; the standard expects segments in sequence,
            // so moving a region changes the file's validity.
            foreach (Dsn dsn in dsns)
            {
                #region fonction interne

                // Utilisé pour des blocs sans obligation sauf quand une rubrique est obligatoire
                Action<string, object[]> ajouterBloc =
                    (rubrique, obj) => AjouterBloc(dsnControles, dsn, tampon, rubrique, obj, dataTypes);

                // Utilisé pour des blocs sans obligation sauf quand une rubrique est obligatoire
                Func<string, object[], Dictionary<string, string>> creerBlocDictionnary =
                    (bloc, obj) => CreerBlocDictionnary(dsnControles, dsn, bloc, obj, false, dataTypes);

                // Utilisé pour les rubriques dont l'usage ne se modifie pas (Obligatoire peut rester obligatoire
                // quel que soit l'usage du bloc associé)
                Action<string, object> ajouterLigne =
                    (rubrique, obj) => AjouterLigne(tampon, dsn, dsnControles.FirstOrDefault(dc => dc.Segment == rubrique), obj, dataTypes);

                // Replaces or adds one rubric in a block under construction, under the current
                // declaration's usage. Its value must not be null.
                Action<Dictionary<string, string>, string, object> majDictionnaryToutesRubriques =
                    (dico, rubrique, valeur) => MajLigneDictionnary(dico, dsn, dsnControles.FirstOrDefault(dc => dc.Segment == rubrique), valeur, dataTypes);

                // Sets a default only when the block lacks the rubric. It is used for zero amounts
                // such as S21.G00.50.006 and S21.G00.81.004.
                Action<Dictionary<string, string>, string, object> ajouterDictionnaryLigneDefaut = (dico, rubrique, valeur) => AjouterLigneDefautDictionnary(dico, dsnControles.FirstOrDefault(dc => dc.Segment == rubrique), valeur, dataTypes);

                #endregion

                #region S20.G00.05 Données de cadrage de la déclaration

                // The period is set by every branch that does not throw, and later sections read
                // its Debut and Fin values.
                Bridato.UtilsDivers.Periode periodeDsn;

                // The period sets the date used to select addresses, contract ends and year rules
                // below. Sick-leave natures take it from the leave linked to the declaration, and
                // First throws if none exists.
                switch (dsn.NatureEnum)
                {
                    // Month natures all take a calendar month built from the declaration month's
                    // year and month.
                    case NatureDsn.Normale:
                    case NatureDsn.Correctrice:
                    case NatureDsn.Historique:
                    case NatureDsn.FinContrat:
                    case NatureDsn.Daj:
                        // Month natures need DateMoisDate; a null value throws here.
                        periodeDsn = new Bridato.UtilsDivers.Periode(dsn.DateMoisDate.Value.Year, dsn.DateMoisDate.Value.Month);
                        // For example, a DateMoisDate in March 2024 gives the period of March
                        // 2024.
                        break;

                    case NatureDsn.ArretTravail:
                        // First throws if no sick-leave record is linked to this declaration.
                        var arret = metierAccesDonnees.ContexteDossier.TableDeclarationArretTravail.enregistrements.First(d => d.idDsn == dsn.Id);
                        // For an ArretTravail the period is a single day, the last day worked.
                        periodeDsn = new Bridato.UtilsDivers.Periode(DateTimeExtension.Parse(arret.dDateDjtp, "yyyyMMdd"), DateTimeExtension.Parse(arret.dDateDjtp, "yyyyMMdd"));
                        break;

                    case NatureDsn.Reprise:
                        var arretReprise = metierAccesDonnees.ContexteDossier.TableDeclarationArretTravail.enregistrements.First(d => d.idDsn == dsn.Id);
                        // For a Reprise the period runs from the last day worked to the leave's
                        // end date, both read as yyyyMMdd.
                        periodeDsn = new Bridato.UtilsDivers.Periode(DateTimeExtension.Parse(arretReprise.dDateDjtp, "yyyyMMdd"), DateTimeExtension.Parse(arretReprise.dDateFin, "yyyyMMdd"));
                        break;
                        
                    default:
                        // Any other nature aborts the whole file, and declarations before it in
                        // the loop are not saved either.
                        throw new Exception(string.Format("Nature dsn non reconnue : {0}", dsn.NatureEnum));
                }

                // The cadrage rubrics are written one by one in ascending order, each under the
                // declaration's own usage.
                ajouterLigne("S20.G00.05.001", dsn.Nature);
                ajouterLigne("S20.G00.05.002", dsn.TypeDsn);
                // Fraction and order number are turned into strings before conversion, so the
                // converter receives their text form.
                ajouterLigne("S20.G00.05.003", dsn.Fraction.ToString());
                ajouterLigne("S20.G00.05.004", dsn.NumOrdre.ToString());
                // The declaration month is written as stored on the declaration.
                ajouterLigne("S20.G00.05.005", dsn.DateMois);

                // A value of 0 means no linked declaration. Otherwise S20.G00.05.006 is the linked
                // declaration's date, turned from yyyyMMdd into ddMMyyyy, followed by its order
                // number. For example, 20240131 with number 2 gives 310120242.
                if (dsn.DsnLieeId != 0)
                {
                    // First throws if the linked declaration id is not in the declaration table.
                    var dsnLiee = metierAccesDonnees.ContexteDossier.TableDsn.enregistrements.First(d => d.idId == dsn.DsnLieeId);

                    // The Substring calls need a date of at least eight characters in yyyyMMdd
                    // form.
                    ajouterLigne("S20.G00.05.006", dsnLiee.dDateConst.Substring(6, 2) + dsnLiee.dDateConst.Substring(4, 2) + dsnLiee.dDateConst.Substring(0, 4) + dsnLiee.sNumOrdre.ToString());
                }

                ajouterLigne("S20.G00.05.007", dsn.DateConst);
                ajouterLigne("S20.G00.05.008", dsn.Champ);
                ajouterLigne("S20.G00.05.009", dsn.IdMetier);
                // The fixed value 01 is written for every declaration.
                ajouterLigne("S20.G00.05.010", "01");
                ajouterLigne("S20.G00.05.011", dsn.EvtDeclencheur);
                ajouterLigne("S20.G00.05.012", dsn.DernierSiretConnu);
                #endregion

                #region S20.G00.07 Adresse de contact

                // Each contact is its own S20.G00.07 block, ordered by contact type.
                foreach (var contact in metierAccesDonnees.ContexteDossier.TableContactDsn.enregistrements.Where(c => c.idDsn == dsn.Id).OrderBy(c => c.sType))
                {
                    ajouterBloc("S20.G00.07", new object[] { BRIDATOTableContact_dsn.EnrToEntite(contact) });
                }

                #endregion

                #region S20.G00.08 Coordonnées du tiers déclaré-récupérateur

                // Each recipient linked to this declaration is written as a separate S20.G00.08
                // block.
                foreach (var dest in metierAccesDonnees.ContexteDossier.TableDeclarationDestinataire.enregistrements.Where(d => d.idDsn == dsn.Id))
                {
                    ajouterBloc("S20.G00.08", new object[] { BRIDATOTableDeclaration_destinataire.EnrToEntite(dest) });
                }

                #endregion

                #region S21.G00.06 Identification et adresse de l'entreprise/association

                // The first company entity is used for every declaration, and First throws if the
                // table is empty.
                Entreprise entreprise = metierAccesDonnees.ContexteDossier.TableEntreprise.Entites.First();

                // Only addresses that start on or before the period end qualify; the latest of
                // them is used below.
                var adressesEtablissement = metierAccesDonnees.ContexteDossier.TableEtablissementAdresse.enregistrements.Where(ea => DateTimeExtension.Comparer(DateTimeExtension.Parse(ea.dDateDeb, "yyyyMMdd"), periodeDsn.Fin) <= 0).OrderByDescending(ea => ea.dDateDeb);

                // The company's own establishment must exist, since its id is read on the next
                // line.
                var etablissementEnt = metierAccesDonnees.ContexteDossier.TableEtablissement.enregistrements.FirstOrDefault(e => e.idId == entreprise.EtablissementId);

                // This is the latest qualifying address of the company's own establishment, and it
                // may be null.
                var adresseEtablissement = adressesEtablissement.Where(ea => ea.idEta == etablissementEnt.idId).OrderByDescending(ea => ea.dDateDeb).FirstOrDefault();

                Dictionary<string, string> dicoEntreprise;

                if (dsn.NatureEnum == NatureDsn.Normale)
                {
                    // The year's record is added only for Normale. When it is missing, the null
                    // entity is skipped.
                    var millesimeEntreprise = metierAccesDonnees.ContexteDossier.TableEntrepriseMillesime.enregistrements.FirstOrDefault(em => periodeDsn.Debut.Value.Year == em.iMillesime);
                    // All of these entities feed one block, so two of them supplying the same
                    // rubric would make Add throw.
                    dicoEntreprise = creerBlocDictionnary("S21.G00.06", new object[] { entreprise, BRIDATOTableEtablissement.EnrToEntite(etablissementEnt), BRIDATOTableEtablissement_adresse.EnrToEntite(adresseEtablissement), BRIDATOTableEntreprise_millesime.EnrToEntite(millesimeEntreprise) });
                }
                else
                {
                    // Natures other than Normale build the block without the year record.
                    dicoEntreprise = creerBlocDictionnary("S21.G00.06", new object[] { entreprise, BRIDATOTableEtablissement.EnrToEntite(etablissementEnt), BRIDATOTableEtablissement_adresse.EnrToEntite(adresseEtablissement) });
                }

                // The company block is written before S21.G00.13 and S21.G00.11, which keeps the
                // segment order.
                DicoToTampon(tampon, dicoEntreprise);

                if (dsn.NatureEnum == NatureDsn.Normale)
                {
                    // S21.G00.13 lines are written only for Normale, one block for each record
                    // linked to the declaration.
                    foreach (var coth in metierAccesDonnees.ContexteDossier.TableCpltOeth.enregistrements.Where(co => co.idDsn == dsn.Id))
                    {
                        ajouterBloc("S21.G00.13", new object[] { BRIDATOTableCplt_oeth.EnrToEntite(coth) });
                    }
                }

                #endregion

                #region S21.G00.11 Coordonnées de l'établissement déclarant
                // These are the included contracts of the declaration. The list is reused to
                // select payments, employees and each employee's contracts, so an excluded
                // contract disappears from all of those.
                var enrDeclContratTous = metierAccesDonnees.ContexteDossier.TableDeclarationContrat.enregistrements.Where(dc => dc.idDsn == dsn.Id && dc.bInclure).ToList();
                // The declaring establishment may differ from the company's own establishment.
                var etabDeclaration = metierAccesDonnees.ContexteDossier.TableEtablissement.enregistrements.FirstOrDefault(e => e.idId == dsn.EtablissementId);

                // The company address is reused when the declaring establishment is the company's
                // own.
                var adresseEtablissementDeclare = dsn.EtablissementId == entreprise.EtablissementId ? adresseEtablissement : adressesEtablissement.Where(ea => ea.idEta == etabDeclaration.idId).OrderByDescending(ea => ea.dDateDeb).FirstOrDefault();

                Dictionary<string, string> dicoEtablissement;

                if (dsn.NatureEnum == NatureDsn.Normale)
                {
                    // The period record must match the year and month of the period start and the
                    // declaring establishment. FirstOrDefault gives null when none matches.
                    var periodeEtabDeclaration = metierAccesDonnees.ContexteDossier.TableEtablissementPeriode.enregistrements.Where(ep => periodeDsn.Debut.Value.Year == ep.dDateMois.Parse("yyyyMMdd").Value.Year && periodeDsn.Debut.Value.Month == ep.dDateMois.Parse("yyyyMMdd").Value.Month && ep.idEta == dsn.EtablissementId).FirstOrDefault();
                    dicoEtablissement = creerBlocDictionnary("S21.G00.11", new object[] { BRIDATOTableEtablissement.EnrToEntite(etabDeclaration), BRIDATOTableEtablissement_adresse.EnrToEntite(adresseEtablissementDeclare), BRIDATOTableEtablissement_periode.EnrToEntite(periodeEtabDeclaration) });
                }
                else
                {
                    dicoEtablissement = creerBlocDictionnary("S21.G00.11", new object[] { BRIDATOTableEtablissement.EnrToEntite(etabDeclaration), BRIDATOTableEtablissement_adresse.EnrToEntite(adresseEtablissementDeclare) });
                }

                if (dsn.TypeEnum == TypeDsn.AnnulationMens || dsn.TypeEnum == TypeDsn.RemplacementMens)
                {
                    // The exit-request rubric is forced in only for annulation or replacement
                    // declarations, and Add throws if the block already contains it.
                    if (etabDeclaration.sDemandeSortieDsn != "")
                    {
                        // The raw stored value is added without conversion or usage check.
                        dicoEtablissement.Add("S21.G00.11.024", etabDeclaration.sDemandeSortieDsn);
                    }
                }

                // Because writing sorts the keys, the forced .024 rubric takes its place in rubric
                // order.
                DicoToTampon(tampon, dicoEtablissement);

                if (dsn.NatureEnum.In(NatureDsn.Normale, NatureDsn.Daj))
                {
                    #region S21.G00.12 Coordonnées bancaires spécifiques

                    // Bank details are written for Normale and Daj only, each record as its own
                    // block.
                    foreach (var cbs in metierAccesDonnees.ContexteDossier.TableCoordsBancairesSpec.enregistrements.Where(cb => cb.idDsn == dsn.Id))
                    {
                        ajouterBloc("S21.G00.12", new object[] { BRIDATOTableCoords_bancaires_spec.EnrToEntite(cbs) });
                    }
                }

                #endregion

                #endregion

                #region S21.G00.15 Caisses concernées et S21.G00.16 Modalités du service complémentaire

                // The funds and their contract links are computed once per declaration and shared
                // by every later section.
                var caissesDsnEc = metierAccesDonnees.ContexteDossier.TableDeclarationCaisse.enregistrements.Where(dc => dc.idDsn == dsn.Id).ToList();

                // These are the contract-fund links of this declaration's funds only, so links to
                // other declarations are excluded.
                var contratCaissesDsnEc = metierAccesDonnees.ContexteDossier.TableDeclarationContratCaisse.enregistrements.Where(dcc => caissesDsnEc.Any(dc => dc.idId == dcc.idDc)).ToList();

                // Provident funds and adhesion changes are left out for the
                // constituent-establishment change event.
                if (dsn.EvtDeclencheur != EvtDeclExtension.EnChaine(EvtDecl.ModifEtabConsti))
                {
                    // Only funds whose type converts to Presevoyance are considered here.
                    foreach (var caissePrev in caissesDsnEc.Where(dcc => TypeCaisseExtension.ToTypeCaisse(dcc.sType) == TypeCaisse.Presevoyance))
                    {
                        foreach (var contratCaiss in contratCaissesDsnEc.Where(c => c.idDc == caissePrev.idId))
                        {
                            // The link and its fund feed one block, and each adhesion change
                            // follows its own contract link.
                            ajouterBloc("S21.G00.15", new object[] { BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCaiss), BRIDATOTableDeclaration_caisse.EnrToEntite(caissePrev) });

                            foreach (var chgtAdhesion in metierAccesDonnees.ContexteDossier.TableChangementAdhesion.enregistrements.Where(ca => ca.idDcc == contratCaiss.idId))
                            {
                                ajouterBloc("S21.G00.16", new object[] { BRIDATOTableChangement_adhesion.EnrToEntite(chgtAdhesion) });
                            }
                        }
                    }
                }
                #endregion

                #region S21.G00.20 Versements OPS 
                // Contributions are filtered only on their exclusion flag. The tie to this
                // declaration comes from matching idDcc against its contract-fund links below.
                var cotisationsEtabEc = metierAccesDonnees.ContexteDossier.TableCotisationEtablissement.enregistrements.Where(c => !c.bExclure).ToList();

                foreach (var caisseEc in caissesDsnEc)
                {
                    foreach (var contratCaisseEc in contratCaissesDsnEc.Where(c => c.idDc == caisseEc.idId))
                    {
                        foreach (var cotisationEtabEc in cotisationsEtabEc.Where(c => c.idDcc == contratCaisseEc.idId))
                        {
                            // Each establishment contribution gives one S21.G00.82 block, built
                            // from the contribution, its contract link and its fund.
                            var dico = creerBlocDictionnary("S21.G00.82", new object[] { BRIDATOTableCotisation_etablissement.EnrToEntite(cotisationEtabEc), BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCaisseEc), BRIDATOTableDeclaration_caisse.EnrToEntite(caisseEc) });
                            // For S21.G00.82.005, Presevoyance funds use the contract's technical
                            // id and other funds use their OPS id. This value overrides what the
                            // reflection step produced.
                            dico["S21.G00.82.005"] = caisseEc.sType.ToTypeCaisse() == TypeCaisse.Presevoyance ? contratCaisseEc.sIdTech : caisseEc.sOpsId;
                            // Because writing sorts the keys, the forced .005 value keeps rubric
                            // order.
                            DicoToTampon(tampon, dico);
                        }
                    }
                }

                // These are the non-excluded payments made to a fund of this declaration.
                foreach (var versement in metierAccesDonnees.ContexteDossier.TableVersementOps.enregistrements.Where(v => !v.bExclure && caissesDsnEc.Any(dc => dc.idId == v.idDc)))
                {
                    var versemementEntite = BRIDATOTableVersement_ops.EnrToEntite(versement);

                    // The components are read once and used both for the amount and for the
                    // S21.G00.55 lines.
                    var compVersements = BRIDATOTableComposant_versement.EnrsToEntites(metierAccesDonnees.ContexteDossier.TableComposantVersement.enregistrements.Where(c => c.idVo == versemementEntite.Id));

                    if (compVersements.Any())
                    {
                        // Once components exist, mode "06" forces a zero amount; otherwise the
                        // amount is their sum, floored at zero.
                        if (versemementEntite.ModePaiment == "06")
                        {
                            versemementEntite.MontantSaisiEnr = 0;
                        }
                        else
                        {
                            // For example, components of 100 and -150 sum to -50, so the amount
                            // becomes 0.
                            versemementEntite.MontantSaisiEnr = Math.Max(0, compVersements.Sum(c => c.Montant));
                        }
                    }

                    // The bank and fund lookups use FirstOrDefault. A missing bank yields no
                    // entity data for its rubrics, rather than an exception from this lookup.
                    ajouterBloc("S21.G00.20", new object[]{versemementEntite,
                    BRIDATOTableBanque.EnrToEntite(metierAccesDonnees.ContexteDossier.TableBanque.enregistrements.FirstOrDefault(bqe=> bqe.idId == versement.idBqe)),
                    BRIDATOTableDeclaration_caisse.EnrToEntite(caissesDsnEc.FirstOrDefault(dc=>dc.idId==versement.idDc))});

                    foreach (var compVersement in compVersements)
                    {
                        // Each component follows its payment block, so S21.G00.55 lines sit under
                        // the S21.G00.20 block they belong to.
                        ajouterBloc("S21.G00.55", new object[] { compVersement });
                    }
                }
                #endregion

                #region S21.G00.22 Bordereau de cotisations et S21.G00.23 Composants de cotisation

                const string rubriqueMontantTotalCotisations = "S21.G00.22.005";

                // These are the bordereaux tied to one of this declaration's contract-fund links.
                foreach (var bdx in metierAccesDonnees.ContexteDossier.TableBordereauCotisation.enregistrements.Where(b => contratCaissesDsnEc.Any(c => c.idId == b.idDcc)))
                {
                    var contratCaisseBdx = contratCaissesDsnEc.FirstOrDefault(dcc => dcc.idId == bdx.idDcc);

                    if (contratCaisseBdx != null)
                    {
                        // The list is made concrete so the same contributions feed both the total
                        // and the component lines.
                        var cotisations = BRIDATOTableCotisation_agregee.EnrsToEntites(metierAccesDonnees.ContexteDossier.TableCotisationAgregee.enregistrements.Where(c => c.idBc == bdx.idId)).ToList();

                        var dico = creerBlocDictionnary("S21.G00.22", new object[] { BRIDATOTableBordereau_cotisation.EnrToEntite(bdx), BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCaisseBdx), BRIDATOTableDeclaration_caisse.EnrToEntite(caissesDsnEc.FirstOrDefault(dc => dc.idId == contratCaisseBdx.idDc)) });

                        // The bordereau total is always replaced by the rounded sum of its
                        // aggregated contributions. Math.Round uses banker's rounding, so 10.5
                        // becomes 10.
                        dico[rubriqueMontantTotalCotisations] = ConvertisseurDsn.Convertir(Math.Round(cotisations.Sum(c => c.CotMontant)), typeof(double), dsnControles.FirstOrDefault(dc => dc.Segment == rubriqueMontantTotalCotisations), dsn, dataTypes);

                        // The bordereau is written before its components, which follow as direct
                        // lines.
                        DicoToTampon(tampon, dico);


                        foreach (var cotis in cotisations)
                        {
                            // The contribution code is matched against the code table to choose
                            // its format.
                            var code = metierAccesDonnees.ContexteCommunStd.TableCodeTypeDsn.enregistrements.FirstOrDefault(ctp => ctp.sCode == cotis.Code);

                            // A code unknown to the table is handled in Normal format.
                            if (code == null)
                            {
                                code = new BRIDATOEnrCode_type_pers()
                                {
                                    sCode = cotis.Code,
                                    sFormat = FormatCtp.Normal.EnChaine()
                                };
                            }

                            // The format decides which S21.G00.23 rubrics are written and which
                            // amount rules them.
                            switch (code.sFormat.ToFormatCtp())
                            {
                                case FormatCtp.SansAssiette:
                                    // A zero amount writes nothing at all for this component.
                                    if (cotis.CotMontant != 0)
                                    {
                                        ajouterLigne("S21.G00.23.001", cotis.Code);
                                        ajouterLigne("S21.G00.23.002", cotis.AssQual);
                                        // For SansAssiette codes the amount is written with its
                                        // sign reversed, and only when it is non-zero.
                                        ajouterLigne("S21.G00.23.005", -cotis.CotMontant);
                                        ajouterLigne("S21.G00.23.006", cotis.Insee);
                                    }
                                    break;

                                case FormatCtp.StdSansTauxIndex:
                                    // This format writes the amount in .004 and no INSEE code, and
                                    // it is skipped when the amount is zero.
                                    if (cotis.CotMontant != 0)
                                    {
                                        ajouterLigne("S21.G00.23.001", cotis.Code);
                                        ajouterLigne("S21.G00.23.002", cotis.AssQual);
                                        ajouterLigne("S21.G00.23.004", cotis.CotMontant);
                                    }
                                    break;

                                default:
                                    // In the Normal format the component is written only if the
                                    // base is non-zero, and the rate only if it is non-zero.
                                    if (cotis.AssMontant != 0)
                                    {
                                        // Lines are written in rubric order, and .003 is left out
                                        // when the rate is zero.
                                        ajouterLigne("S21.G00.23.001", cotis.Code);
                                        ajouterLigne("S21.G00.23.002", cotis.AssQual);
                                        if (cotis.TauxDeclare != 0)
                                        {
                                            ajouterLigne("S21.G00.23.003", cotis.TauxDeclare);
                                        }
                                        ajouterLigne("S21.G00.23.004", cotis.AssMontant);
                                        ajouterLigne("S21.G00.23.006", cotis.Insee);
                                    }
                                    break;
                            }
                        }
                    }
                }
                #endregion

                #region S21.G00.30 Identification des salariés

                #region Caisses de retraite
                // Both Retraite and Protection funds give summary lines here.
                var caissesRetraite = caissesDsnEc.Where(c => TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.Retraite || TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.Protection).ToList();

                if (caissesRetraite.Count() > 0)
                {
                    // These are the payments of this declaration for included contracts only.
                    var versementsValidesRetraite = metierAccesDonnees.ContexteDossier.TableVersement.enregistrements.Where(v => v.idDsn == dsn.Id && enrDeclContratTous.Any(dc => dc.idCt == v.idCt)).ToList();
                    // Bases are kept only when they are not excluded, have idAp equal to 0 and
                    // belong to one of those payments.
                    var basesAssValidesRetraite = metierAccesDonnees.ContexteDossier.TableBaseAssujettie.enregistrements.Where(b => !b.bExclure && b.idAp == 0 && versementsValidesRetraite.Any(v => v.idId == b.idVer)).ToList();
                    // Contributions are kept when they are not excluded, are linked to a
                    // contract-fund and use one of the bases above.
                    var cotisationsProportionelRetraite = metierAccesDonnees.ContexteDossier.TableCotisationProportionnelle.enregistrements.Where(c => !c.bExclure && c.idDcc != 0 && basesAssValidesRetraite.Any(b => b.idId == c.idBa)).ToList();

                    // Each fund, then each of its contract links, gets one S21.G00.22 run per
                    // attachment-month group.
                    foreach (var caisse in caissesRetraite)
                    {
                        foreach (var contrat in contratCaissesDsnEc.Where(c => c.idDc == caisse.idId))
                        {
                            // Contributions are grouped by the yyyyMM of the attachment start and
                            // end. The group runs from the first day of the start month to the
                            // last day of the end month; for example, 202401;202403 gives 20240101
                            // to 20240331.
                            foreach (var grouping in cotisationsProportionelRetraite.Where(c => c.idDcc == contrat.idId).GroupBy(c => { var baseAss = basesAssValidesRetraite.First(b => b.idId == c.idBa); return baseAss.dDateDebRatt.Substring(0, 6) + ";" + baseAss.dDateFinRatt.Substring(0, 6); }))
                            {
                                var infos = grouping.Key.Split(';');
                                string dd = infos[1] + "01";
                                // The end date is the end month's first day plus one month minus
                                // one day. For example, 20240301 gives 20240331.
                                string df = (dd.Parse("yyyyMMdd").Value.AddMonths(1).AddDays(-1)).ToString("yyyyMMdd");
                                dd = infos[0] + "01";

                                // These S21.G00.22 lines are written directly in rubric order, not
                                // through a dictionary.
                                ajouterLigne("S21.G00.22.001", caisse.sOpsId);
                                ajouterLigne("S21.G00.22.002", contrat.sEntite);
                                ajouterLigne("S21.G00.22.003", dd);
                                ajouterLigne("S21.G00.22.004", df);
                                // The entered amount is used when present, otherwise the
                                // calculated one. For example, an entered 10 and a null entry with
                                // 12.5 calculated sum to 22.5.
                                ajouterLigne("S21.G00.22.005", grouping.Sum(c => c.rCotMontantSaisi.HasValue ? c.rCotMontantSaisi.Value : c.rCotMontantCalc));

                            }
                        }
                    }

                }
                #endregion

                #region S21.G00.44 Assujettissements fiscaux
                // Only non-excluded fiscal records of this declaration are written.
                foreach (var af in metierAccesDonnees.ContexteDossier.TableAssujettissementFiscal.enregistrements.Where(af => af.idDsn == dsn.Id && !af.bExclure))
                {
                    // Each fiscal record is its own S21.G00.44 block.
                    var dico = creerBlocDictionnary("S21.G00.44", new object[] { BRIDATOTableAssujettissement_fiscal.EnrToEntite(af) });

                    // These strings are matched with Contains against the record's code.
                    string[] codesRubLieAssImpS = { "002", "004", "006", "008", "010", "014" };
                    // A zero amount gets a "0.00" value only if the rubric is optional or reserved
                    // and absent. A calculated zero qualifies only when the code contains none of
                    // the listed strings. An explicitly entered zero always qualifies.
                    if (af.rMontantSaisi == 0 || (!af.rMontantSaisi.HasValue && af.rMontantCalc == 0 && !codesRubLieAssImpS.Any(af.sCode.Contains)))
                    {
                        // Only the usage of .002 is checked. Obligatoire or Interdit usages leave
                        // the block unchanged.
                        var usageRubLieAssImpS = UtilsDsn.TrouverUsage(dsnControles.FirstOrDefault(dc => dc.Segment == "S21.G00.44.002"), dsn);

                        if (usageRubLieAssImpS == UsageDsn.Reserve || usageRubLieAssImpS == UsageDsn.Facultatif)
                        {
                            if (dico.All(kvp => kvp.Key != "S21.G00.44.002"))
                            {
                                // Attention la valeur ne doit pas être vide (Rq : Dans le fichier de contrôle, seg S21.G00.44.002 d'usage = 4 soit facultatif => Indique bien si renseigné) 

                                dico.Add("S21.G00.44.002", "0.00");
                            }
                        }
                    }

                    // Because writing sorts the keys, the added .002 line keeps rubric order.
                    DicoToTampon(tampon, dico);
                }

                #endregion

                // The sites gathered for all employees of this declaration are written once, as
                // S21.G00.85 blocks, after them.
                var lieux = new List<BRIDATOEnrLieu_travail>();

                #region S21.G00.40 Contrat, S21.G00.41 Modifications d'un contrat, S21.G00.45

                IEnumerable<BRIDATOEnrDeclaration_salarie> salariesTotalSal;

                // A DAJ with event 07 lists every employee of the declaration; otherwise only
                // employees with an included contract are listed.
                if (SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(dsn.Nature) == NatureDsn.Daj
                    && dsn.EvtDeclencheur == 7.ToString("00"))
                {
                    // 7.ToString("00") gives "07", which is compared with the declaration's event
                    // code.
                    salariesTotalSal = metierAccesDonnees.ContexteDossier.TableDeclarationSalarie.enregistrements.Where(s => s.idDsn == dsn.Id);

                }
                else
                {
                    // An employee appears only if at least one of their included contracts belongs
                    // to this declaration.
                    salariesTotalSal = metierAccesDonnees.ContexteDossier.TableDeclarationSalarie.enregistrements.Where(s => s.idDsn == dsn.Id && enrDeclContratTous.Any(dc => dc.idSal == s.idSal));
                }

                // Each employee's blocks are written in segment order: identification, changes,
                // hardship, contracts, then the pay and seniority buffers.
                foreach (var declSal in salariesTotalSal)
                {
                    #region S21.G00.30 Identification des salariés
                    // The employee record alone feeds S21.G00.30.
                    ajouterBloc("S21.G00.30", new object[] { BRIDATOTableDeclaration_salarie.EnrToEntite(declSal) });
                    #endregion

                    #region S21.G00.31 Modification des données d'un salarié
                    // Employee changes of this declaration follow the employee's identification
                    // block.
                    foreach (var declModifSal in metierAccesDonnees.ContexteDossier.TableDeclarationModifSalarie.enregistrements.Where(dms => dms.idDsn == dsn.Id && dms.idSal == declSal.idSal))
                    {
                        ajouterBloc("S21.G00.31", new object[] { BRIDATOTableDeclaration_modif_salarie.EnrToEntite(declModifSal) });
                    }
                    #endregion

                    // Only included contracts are kept, so an excluded contract writes nothing for
                    // this employee.
                    var contratsSalarieEc = enrDeclContratTous.Where(dc => dc.idSal == declSal.idSal).ToList();

                    // Service lines are loaded only for Normale. The null value on other natures
                    // turns off the per-line blocks and the contract-number rule below.
                    var lieuxEtabUtilTable = (dsn.NatureEnum == NatureDsn.Normale) ? metierAccesDonnees.ContexteDossier.TableLigneService.SelectEntitesParDeclarationContratId(contratsSalarieEc.Select(dc => dc.idId).ToList()) : null;

                    // Hardship blocks are written before the contracts and carry the contract
                    // entity they refer to.
                    foreach (var penibilite in metierAccesDonnees.ContexteDossier.TablePenibilite.enregistrements.Where(p => contratsSalarieEc.Any(c => c.idId == p.idDc)))
                    {
                        ajouterBloc("S21.G00.34", new object[] { BRIDATOTablePenibilite.EnrToEntite(penibilite), BRIDATOTableDeclaration_contrat.EnrToEntite(contratsSalarieEc.FirstOrDefault(c => c.idId == penibilite.idDc)) });
                    }
                    // Pay and seniority lines are held in separate buffers so they follow all of
                    // the employee's contracts, seniority last.
                    StringBuilder tamponSal = new StringBuilder();

                    // This buffer collects the S21.G00.86 blocks, so they are written after the
                    // pay buffer.
                    StringBuilder tamponForfaitJour = new StringBuilder();


                    // For each contract, its blocks go straight to the main buffer, while its pay
                    // and seniority blocks go to the two side buffers.
                    foreach (var declContrat in contratsSalarieEc)
                    {
                        // The contract entity is built once and fed to many blocks below, and its
                        // Periode is used for the sick-leave overlap check.
                        var declContratEntite = BRIDATOTableDeclaration_contrat.EnrToEntite(declContrat);

                        // The contract blocks are left out both for the constituent-establishment
                        // change event and for a DAJ with the VerrouLiquiMens event.
                        if (!(dsn.EvtDeclencheur == EvtDeclExtension.EnChaine(EvtDecl.ModifEtabConsti)
                            || (dsn.Nature == NatureDsnExtension.EnChaine(NatureDsn.Daj) && dsn.EvtDeclencheur == EvtDeclExtension.EnChaine(EvtDecl.VerrouLiquiMens))))
                        {
                            // non générer pour modif etab constituant
                            // non générer pour RS car le contrat ne change pas
                            var contrat = creerBlocDictionnary("S21.G00.40", new object[] { declContratEntite });


                            #region  declContrat.idLt != 0
                            // For the workplace, a direct site comes first, then the user
                            // establishment's site, then the head SIRET. Every site used is
                            // remembered once for S21.G00.85.
                            if (declContrat.idLt != 0)
                            {
                                // The direct work site is looked up by id. If it is not found,
                                // .019 keeps the value from reflection.
                                var leSalLieuItem = metierAccesDonnees.ContexteDossier.TableLieuTravail.enregistrements.FirstOrDefault(l => l.idId == declContrat.idLt);

                                if (leSalLieuItem != null)
                                {
                                    // The site code overrides whatever .019 held from the contract
                                    // entity.
                                    majDictionnaryToutesRubriques(contrat, "S21.G00.40.019", leSalLieuItem.sCode);

                                    // A site already listed is not added again, so each one is
                                    // written once for S21.G00.85.
                                    if (!lieux.Contains(leSalLieuItem))
                                    {
                                        lieux.Add(leSalLieuItem);
                                    }
                                }
                            }
                            #endregion

                            #region  declContrat.idLtEtabUtil != 0
                            else if (declContrat.idLtEtabUtil != 0)
                            {
                                // The user-establishment site is used for .019 only when the
                                // contract has no direct site.
                                var leSalLieuItem = metierAccesDonnees.ContexteDossier.TableLieuTravail.enregistrements.FirstOrDefault(l => l.idId == declContrat.idLtEtabUtil);

                                if (leSalLieuItem != null)
                                {
                                    // The user-establishment site code replaces the .019 value
                                    // from the contract entity.
                                    majDictionnaryToutesRubriques(contrat, "S21.G00.40.019", leSalLieuItem.sCode);

                                    if (!lieux.Contains(leSalLieuItem))
                                    {
                                        lieux.Add(leSalLieuItem);
                                    }
                                }
                            }
                            #endregion
                            #region aucun
                            else
                            {
                                // Sinon : Siret Siege
                                majDictionnaryToutesRubriques(contrat, "S21.G00.40.019", entreprise.Siren + etabDeclaration.sNic);
                            }
                            #endregion

                            #region declContrat.idLtEtabUtil != 0 
                            // This check is separate from the chain above, so .046 is filled even
                            // when .019 came from a direct site.
                            if (declContrat.idLtEtabUtil != 0)
                            {
                                var leSalLtEtab = metierAccesDonnees.ContexteDossier.TableLieuTravail.enregistrements.FirstOrDefault(l => l.idId == declContrat.idLtEtabUtil);

                                if (leSalLtEtab != null)
                                {
                                    // .046 receives the same user-establishment site code that
                                    // .019 may also have received.
                                    majDictionnaryToutesRubriques(contrat, "S21.G00.40.046", leSalLtEtab.sCode);

                                    if (!lieux.Contains(leSalLtEtab))
                                    {
                                        lieux.Add(leSalLtEtab);
                                    }
                                }
                            }
                            #endregion

                            // The contract block is written once all site overrides are in place.
                            DicoToTampon(tampon, contrat);

                            #region  dsn.NatureEnum == NatureDsn.Normale
                            if (dsn.NatureEnum == NatureDsn.Normale)
                            {
                                // Only contract changes of this declaration and of this contract
                                // are written, each after the contract block.
                                foreach (var declModifContrat in metierAccesDonnees.ContexteDossier.TableDeclarationModifContrat.enregistrements.Where(dmc => dmc.idDsn == dsn.Id && dmc.idCt == declContrat.idCt))
                                {
                                    // Each contract change is its own S21.G00.41 block.
                                    var declModifCtEntite = creerBlocDictionnary("S21.G00.41", new object[] { BRIDATOTableDeclaration_modif_contrat.EnrToEntite(declModifContrat) });

                                    if (declModifContrat.idLt != 0)
                                    {
                                        var leSalLieuItemUtil = metierAccesDonnees.ContexteDossier.TableLieuTravail.enregistrements.FirstOrDefault(l => l.idId == declModifContrat.idLt);

                                        if (leSalLieuItemUtil != null)
                                        {
                                            // The change's site code replaces .013, and that site
                                            // joins the S21.G00.85 list.
                                            majDictionnaryToutesRubriques(declModifCtEntite, "S21.G00.41.013", leSalLieuItemUtil.sCode);

                                            if (!lieux.Contains(leSalLieuItemUtil))
                                            {
                                                lieux.Add(leSalLieuItemUtil);
                                            }
                                        }
                                    }

                                    // Because writing sorts the keys, the overridden .013 line
                                    // keeps rubric order.
                                    DicoToTampon(tampon, declModifCtEntite);
                                }
                            }
                            #endregion

                            #region  dsn.NatureEnum == NatureDsn.FinContrat
                            if (dsn.NatureEnum == NatureDsn.FinContrat)
                            {
                                foreach (var declDonneesPreceDecl in metierAccesDonnees.ContexteDossier.TableDonneesPreceDecl.enregistrements.Where(d => declContrat.idId == d.idDc))
                                {
                                    // Earlier-declaration data is written for FinContrat only,
                                    // with the contract entity supplying its shared rubrics.
                                    ajouterBloc("S21.G00.45", new object[] { BRIDATOTableDonnees_prece_decl.EnrToEntite(declDonneesPreceDecl), BRIDATOTableDeclaration_contrat.EnrToEntite(declContrat) });
                                }
                            }
                            #endregion

                            #region Arret de travail

                            // Leaves are matched on the employee, not the contract, so an employee
                            // with two contracts can see the same leave under each one.
                            IEnumerable<BRIDATOEnrDeclaration_arret_travail> declArrets = metierAccesDonnees.ContexteDossier.TableDeclarationArretTravail.enregistrements.Where(d => d.idDsn == dsn.Id && d.idSal == declContrat.idSal).ToList();

                            if (dsn.NatureEnum != NatureDsn.ArretTravail && dsn.NatureEnum != NatureDsn.Reprise)
                            {
                                // Outside sick-leave natures, only leaves that overlap the
                                // contract are kept, using the actual end date or else the planned
                                // end date.
                                declArrets = declArrets.Where(d => !string.IsNullOrEmpty(d.dDateFin) && declContratEntite.Periode.Chevaucher(DateTimeExtension.Parse(d.dDateDjtp, "yyyyMMdd"), DateTimeExtension.Parse(d.dDateFin, "yyyyMMdd"))
                                || string.IsNullOrEmpty(d.dDateFin) && declContratEntite.Periode.Chevaucher(DateTimeExtension.Parse(d.dDateDjtp, "yyyyMMdd"), DateTimeExtension.Parse(d.dDateFinPrev, "yyyyMMdd")));
                            }

                            // Each leave gets one S21.G00.60 block, followed by its non-excluded
                            // therapeutic part-time blocks.
                            foreach (var declArret in declArrets)
                            {
                                var banqueArret = metierAccesDonnees.ContexteDossier.TableBanque.enregistrements.FirstOrDefault(b => b.idId == declArret.idBqe);

                                if (banqueArret == null)
                                {
                                    // Without a matching bank, only the leave entity feeds the
                                    // block.
                                    ajouterBloc("S21.G00.60", new object[] { BRIDATOTableDeclaration_arret_travail.EnrToEntite(declArret) });
                                }
                                else
                                {
                                    ajouterBloc("S21.G00.60", new object[] { BRIDATOTableDeclaration_arret_travail.EnrToEntite(declArret), BRIDATOTableBanque.EnrToEntite(banqueArret) });
                                }

                                foreach (var tpth in metierAccesDonnees.ContexteDossier.TableTempsPartielThera.enregistrements.Where(tp => tp.idDat == declArret.idId && !tp.bExclure))
                                {
                                    // Each therapeutic part-time record follows the leave it
                                    // belongs to.
                                    ajouterBloc("S21.G00.66", new object[] { BRIDATOTableTemps_partiel_thera.EnrToEntite(tpth) });
                                }
                            }
                            #endregion

                            #region Fin de contrat
                            // A contract without an end date gives no end block.
                            var dateFin = declContrat.dDateFin.Parse("yyyyMMdd");

                            // The end block is written only when the contract ends on or before
                            // the period end.
                            if (dateFin != null && dateFin.HasValue && DateTimeExtension.Comparer(dateFin, periodeDsn.Fin) <= 0)
                            {
                                // The end block is built from the contract entity.
                                var dicoFinContrat = creerBlocDictionnary("S21.G00.62", new object[] { declContratEntite });

                                // End reason "026" forces zero amounts in three rubrics when they
                                // are optional or reserved and absent.
                                if (dicoFinContrat.Any(kvp => kvp.Key == "S21.G00.62.002" && kvp.Value == "026"))
                                {
                                    // Each of the three rubrics is checked against its own usage,
                                    // so one can get a zero while another is left out.
                                    var usageRubLieAssImpS = UtilsDsn.TrouverUsage(dsnControles.FirstOrDefault(dc => dc.Segment == "S21.G00.62.010"), dsn);

                                    if (usageRubLieAssImpS == UsageDsn.Reserve || usageRubLieAssImpS == UsageDsn.Facultatif)
                                    {
                                        if (dicoFinContrat.All(kvp => kvp.Key != "S21.G00.62.010"))
                                        {
                                            dicoFinContrat.Add("S21.G00.62.010", "0.00");
                                        }
                                    }

                                    usageRubLieAssImpS = UtilsDsn.TrouverUsage(dsnControles.FirstOrDefault(dc => dc.Segment == "S21.G00.62.011"), dsn);

                                    if (usageRubLieAssImpS == UsageDsn.Reserve || usageRubLieAssImpS == UsageDsn.Facultatif)
                                    {
                                        if (dicoFinContrat.All(kvp => kvp.Key != "S21.G00.62.011"))
                                        {
                                            dicoFinContrat.Add("S21.G00.62.011", "0.00");
                                        }
                                    }

                                    usageRubLieAssImpS = UtilsDsn.TrouverUsage(dsnControles.FirstOrDefault(dc => dc.Segment == "S21.G00.62.013"), dsn);

                                    if (usageRubLieAssImpS == UsageDsn.Reserve || usageRubLieAssImpS == UsageDsn.Facultatif)
                                    {
                                        if (dicoFinContrat.All(kvp => kvp.Key != "S21.G00.62.013"))
                                        {
                                            dicoFinContrat.Add("S21.G00.62.013", "0.00");
                                        }
                                    }
                                }

                                // Because writing sorts the keys, the added zero lines keep rubric
                                // order.
                                DicoToTampon(tampon, dicoFinContrat);

                                //Préavis
                                foreach (var preavis in metierAccesDonnees.ContexteDossier.TablePreavis.Entites.Where(p => p.ContratId == declContrat.idCt && p.DsnId == dsn.Id))
                                {
                                    // Only notices for this contract and this declaration are
                                    // written, after the end block.
                                    ajouterBloc("S21.G00.63", new object[] { preavis });
                                }
                            }

                            foreach (var suspensionTravail in metierAccesDonnees.ContexteDossier.TableDeclarationSuspensionTravail.enregistrements.Where(s => s.idCt == declContrat.idCt && s.idDsn == dsn.Id))
                            {
                                // Work suspensions of this contract in this declaration are
                                // written whether or not the contract has ended.
                                ajouterBloc("S21.G00.65", new object[] { BRIDATOTableDeclaration_suspension_travail.EnrToEntite(suspensionTravail) });

                            }

                            #endregion

                            if (dsn.EvtDeclencheur != EvtDeclExtension.EnChaine(EvtDecl.ModifEtabConsti))
                            {
                                #region Affiliation retraite

                                // Provident affiliations go into S21.G00.70 only when their
                                // contract link and a Presevoyance fund are found.
                                foreach (var affiliation in metierAccesDonnees.ContexteDossier.TableAffiliationPrev.enregistrements.Where(aff => aff.idDc == declContrat.idId))
                                {
                                    var contratCaisseEc = contratCaissesDsnEc.FirstOrDefault(dcc => dcc.idId == affiliation.idDcc);

                                    if (contratCaisseEc != null)
                                    {
                                        var caisseEc = caissesDsnEc.FirstOrDefault(c => TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.Presevoyance && c.idId == contratCaisseEc.idDc);

                                        if (caisseEc != null)
                                        {
                                            ajouterBloc("S21.G00.70", new object[] { BRIDATOTableAffiliation_prev.EnrToEntite(affiliation), BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCaisseEc), BRIDATOTableDeclaration_caisse.EnrToEntite(caisseEc) });
                                        }
                                    }
                                }
                            }

                            // Affiliations qualify only when their contract link's fund has one of
                            // the listed types.
                            var affils = metierAccesDonnees.ContexteDossier.TableAffiliationPrev.enregistrements.Where(aff => aff.idDc == declContrat.idId
                                && contratCaissesDsnEc.Any(dcc => dcc.idId == aff.idDcc
                                    && caissesDsnEc.Any(c => c.idId == dcc.idDc
                                        && (TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.Prevoyance
                                            || TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.Retraite
                                            || TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.Protection
                                            || TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.RetraiteComplementaire
                                            || TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.RetraiteSupplementaire
                                            || TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.Ircantec
                                            || TypeCaisseExtension.ToTypeCaisse(c.sType) == TypeCaisse.RetraiteAutre))));

                            // A contract with no qualifying affiliation still gets a default
                            // affiliation line.
                            if (affils.Count() == 0)
                            {
                                // With no qualifying affiliation, the fixed value 90000 is written
                                // as a single direct line.
                                ajouterLigne("S21.G00.71.002", "90000");
                            }
                            else
                            {
                                foreach (var irc in affils)
                                {
                                    // Each qualifying affiliation is written with its contract
                                    // link.
                                    ajouterBloc("S21.G00.71", new object[] { BRIDATOTableAffiliation_prev.EnrToEntite(irc), BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCaissesDsnEc.FirstOrDefault(dcc => dcc.idId == irc.idDcc)) });

                                    if (dsn.NatureEnum == NatureDsn.Normale)
                                    {
                                        // For Normale, each affiliation is followed by its
                                        // S21.G00.72 lines.
                                        foreach (var deff in metierAccesDonnees.ContexteDossier.TableAffilRetraiteATort.enregistrements.Where(art => art.idAp == irc.idId))
                                        {
                                            ajouterBloc("S21.G00.72", new object[] { BRIDATOTableAffil_retraite_a_tort.EnrToEntite(deff) });
                                        }
                                    }
                                }
                            }

                            #endregion

                            #region S21.G00.71 Affiliation en assurance vieillesse

                            // The value stays null except for Normale, which also tells the
                            // remuneration code below not to look up service lines.
                            IEnumerable<LigneServiceComplete> lignesEc = null;

                            // Service lines exist only for Normale; each line is written as its
                            // own contract block, with its own end and default affiliation.
                            if (lieuxEtabUtilTable != null)
                            {
                                // The query is lazy, so each use re-reads the service lines.
                                lignesEc = lieuxEtabUtilTable.Where(ls => ls.DeclarationContratId == declContrat.idId).Select(ls => new LigneServiceComplete(BRIDATOTableDeclaration_contrat.EnrToEntite(declContrat), ls));

                                foreach (var ligne in lignesEc)
                                {
                                    // The service line is the only source for this S21.G00.40
                                    // block, separate from the contract's own block above.
                                    var dicoEtabUtil = CreerBlocDictionnary(dsnControles, dsn, "S21.G00.40", new object[] { ligne }, false, dataTypes);
                                    var leSalLtEtab = metierAccesDonnees.ContexteDossier.TableLieuTravail.enregistrements.FirstOrDefault(l => l.idId == ligne.LieuTravailId);
                                    if (leSalLtEtab != null)
                                    {
                                        // A found site replaces .019 and joins the S21.G00.85
                                        // list.
                                        majDictionnaryToutesRubriques(dicoEtabUtil, "S21.G00.40.019", leSalLtEtab.sCode);

                                        if (!lieux.Contains(leSalLtEtab))
                                        {
                                            lieux.Add(leSalLtEtab);
                                        }
                                    }

                                    else
                                    {
                                        // Sinon : Siret Siege
                                        majDictionnaryToutesRubriques(dicoEtabUtil, "S21.G00.40.019", entreprise.Siren + etabDeclaration.sNic);
                                    }

                                    // Each service line gets its contract block, an end block when
                                    // it has an end date, and the default affiliation line.
                                    DicoToTampon(tampon, dicoEtabUtil);
                                    if (!string.IsNullOrEmpty(ligne.DateFin))
                                    {
                                        ajouterBloc("S21.G00.62", new object[] { ligne });
                                    }


                                    // Every service line writes this fixed affiliation line,
                                    // whatever affiliations the contract has.
                                    ajouterLigne("S21.G00.71.002", "90000");
                                }
                            }
                            #endregion

                            #region S21.G00.50 Infos mouvement de versement
                            // These are the payments of this contract in this declaration, and
                            // each one opens a run in the pay buffer.
                            foreach (var versement in metierAccesDonnees.ContexteDossier.TableVersement.enregistrements.Where(v => declContrat.idCt == v.idCt && v.idDsn == dsn.Id))
                            {
                                // The raw contract record, not its entity, is passed here with the
                                // payment entity.
                                var dico = creerBlocDictionnary("S21.G00.50", new object[] { BRIDATOTableVersement.EnrToEntite(versement), declContrat });

                                if (!string.IsNullOrEmpty(versement.sTypeTauxPas) && dsn.NatureEnum == NatureDsn.Normale)
                                {
                                    // A zero rate is added only for Normale when a rate type is
                                    // set and the block lacks .006.
                                    ajouterDictionnaryLigneDefaut(dico, "S21.G00.50.006", 0d);
                                }

                                // The payment goes to the pay buffer, so all pay lines follow the
                                // employee's contract blocks.
                                DicoToTampon(tamponSal, dico);

                                // Non-excluded remunerations of this payment are then narrowed by
                                // nature and by year.
                                var remunerations = metierAccesDonnees.ContexteDossier.TableRemuneration.enregistrements.Where(rem => rem.idVer == versement.idId && !rem.bExclure);

                                // Correctrice keeps pay types 001/002 only; FinContrat also keeps
                                // 010. For periods ending in 2020 or earlier, type 026 is dropped.
                                if (dsn.NatureEnum == NatureDsn.Correctrice)
                                {
                                    remunerations = remunerations.Where(rem => rem.sType == "001" || rem.sType == "002");
                                }
                                else if (dsn.NatureEnum == NatureDsn.FinContrat)
                                {
                                    remunerations = remunerations.Where(rem => rem.sType == "001" || rem.sType == "002" || rem.sType == "010");
                                }

                                if (periodeDsn.Fin.Value.Year <= 2020)
                                {
                                    remunerations = remunerations.Where(rem => rem.sType != "026");
                                }


                                foreach (var remuneration in remunerations)
                                {
                                    // When a remuneration points to a service line, that line
                                    // feeds the block instead of the contract entity.
                                    if (lignesEc != null && remuneration.idLs != 0)
                                    {
                                        // If no service line has that id, only the remuneration
                                        // entity feeds the block.
                                        AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.51", new object[] { BRIDATOTableRemuneration.EnrToEntite(remuneration), lignesEc.FirstOrDefault(ls => ls.Id == remuneration.idLs) }, dataTypes);
                                    }
                                    else
                                    {
                                        AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.51", new object[] { BRIDATOTableRemuneration.EnrToEntite(remuneration), declContratEntite }, dataTypes);
                                    }

                                    foreach (var activite in metierAccesDonnees.ContexteDossier.TableActivite.enregistrements.Where(a => a.idRem == remuneration.idId && !a.bExclure))
                                    {
                                        // Each activity follows the remuneration it belongs to.
                                        AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.53", new object[] { BRIDATOTableActivite.EnrToEntite(activite) }, dataTypes);
                                    }
                                }

                                foreach (var prime in metierAccesDonnees.ContexteDossier.TablePrime.enregistrements.Where(p => p.idVer == versement.idId && !p.bExclure))
                                {
                                    // Bonuses are written after all remunerations and activities
                                    // of the payment.
                                    AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.52", new object[] { BRIDATOTablePrime.EnrToEntite(prime), declContratEntite }, dataTypes);
                                }

                                foreach (var revenuBrut in metierAccesDonnees.ContexteDossier.TableRevenuBrut.enregistrements.Where(rb => rb.idVer == versement.idId && !rb.bExclure))
                                {
                                    // Gross income of type 10 also carries the contract entity's
                                    // rubrics, while other types use the income record alone.
                                    if (revenuBrut.sType == "10")
                                    {
                                        AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.54", new object[] { BRIDATOTableRevenu_brut.EnrToEntite(revenuBrut), declContratEntite }, dataTypes);
                                    }
                                    else
                                    {
                                        AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.54", new object[] { BRIDATOTableRevenu_brut.EnrToEntite(revenuBrut) }, dataTypes);
                                    }
                                }

                                foreach (var reg in metierAccesDonnees.ContexteDossier.TableRegularisationPas.enregistrements.Where(reg => reg.idVer == versement.idId))
                                {
                                    // Regularisations are built with the full helper so their
                                    // defaults can be added before writing.
                                    var dicoReg = CreerBlocDictionnary(dsnControles, dsn, "S21.G00.56", new object[] { BRIDATOTableRegularisation_pas.EnrToEntite(reg) }, false, dataTypes);

                                    // The regularisation kind decides which amount rubrics get a
                                    // zero default: 01/03 use .003 and .006, 02 uses .004 and
                                    // .005.
                                    if (dicoReg.ContainsKey("S21.G00.56.002"))
                                    {
                                        // Kinds other than 01, 02 and 03 get no zero defaults.
                                        if (dicoReg["S21.G00.56.002"] == "01" || dicoReg["S21.G00.56.002"] == "03")
                                        {
                                            ajouterDictionnaryLigneDefaut(dicoReg, "S21.G00.56.003", 0d);
                                            ajouterDictionnaryLigneDefaut(dicoReg, "S21.G00.56.006", 0d);
                                        }
                                        else if (dicoReg["S21.G00.56.002"] == "02")
                                        {
                                            ajouterDictionnaryLigneDefaut(dicoReg, "S21.G00.56.004", 0d);
                                            ajouterDictionnaryLigneDefaut(dicoReg, "S21.G00.56.005", 0d);
                                        }
                                    }

                                    DicoToTampon(tamponSal, dicoReg);
                                }

                                foreach (var reg in metierAccesDonnees.ContexteDossier.TableEltRevenuNet.enregistrements.Where(reg => reg.idVer == versement.idId && !reg.bExclure))
                                {
                                    // Net income elements are written after the regularisations,
                                    // with the contract entity.
                                    AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.58", new object[] { BRIDATOTableElt_revenu_net.EnrToEntite(reg), declContratEntite }, dataTypes);
                                }

                                foreach (var baseAssujettie in metierAccesDonnees.ContexteDossier.TableBaseAssujettie.enregistrements.Where(ba => ba.idVer == versement.idId && !ba.bExclure))
                                {
                                    // The base is paired with its affiliation. Bases with idAp
                                    // equal to 0 find no affiliation, so only base rubrics remain.
                                    var dicoBase = creerBlocDictionnary("S21.G00.78", new object[] {
                                            BRIDATOTableBase_assujettie.EnrToEntite(baseAssujettie)
                                            ,
                                            BRIDATOTableAffiliation_prev.EnrToEntite(metierAccesDonnees.ContexteDossier.TableAffiliationPrev.enregistrements.FirstOrDefault(a => a.idId == baseAssujettie.idAp))
                                        });

                                    // Ajouter le numéro de contrat s'il y a plusieurs contrats ou des lignes de service
                                    if (contratsSalarieEc.Count() > 1 || (lieuxEtabUtilTable != null && lieuxEtabUtilTable.Any()))
                                    {
                                        // First throws if .006 is not a phase 3 control. Otherwise
                                        // the contract number is set only if it passes the usage
                                        // check.
                                        if (VerifierUsage(UtilsDsn.TrouverUsage(dsnControles.First(dc => dc.Segment == "S21.G00.78.006"), dsn), declContrat.sNumero))
                                        {
                                            dicoBase["S21.G00.78.006"] = declContrat.sNumero;
                                        }
                                    }
                                    // Each base is written before its complements and
                                    // contributions, so they nest under it.
                                    DicoToTampon(tamponSal, dicoBase);

                                    foreach (var cpltBaseAss in metierAccesDonnees.ContexteDossier.TableCpltBaseAssujettie.enregistrements.Where(cba => cba.idBa == baseAssujettie.idId && !cba.bExclure))
                                    {
                                        AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.79", new object[] { BRIDATOTableCplt_base_assujettie.EnrToEntite(cpltBaseAss) }, dataTypes);
                                    }

                                    foreach (var cotis in metierAccesDonnees.ContexteDossier.TableCotisationProportionnelle.enregistrements.Where(ci => ci.idBa == baseAssujettie.idId && !ci.bExclure))
                                    {
                                        // The entity is built once so its code and amount can be
                                        // read below.
                                        var cotisEntite = BRIDATOTableCotisation_proportionnelle.EnrToEntite(cotis);

                                        // The contract link may be missing, and then no fund is
                                        // looked up.
                                        var contratCotis = contratCaissesDsnEc.FirstOrDefault(c => c.idId == cotis.idDcc);

                                        var caisseCotis = contratCotis != null ? caissesDsnEc.FirstOrDefault(c => c.idId == contratCotis.idDc) : null;
                                        
                                        // For these fund types, and when no fund is found, the
                                        // fund entity is withheld from the contribution block.
                                        var caisseCotisEffective = (caisseCotis == null)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.Prevoyance)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.CSG_CRDS)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.Presevoyance)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.Organisationmutualiste)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.Pole_emploi)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.Agircadre_ANI)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.Agircadre_TA)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.Agircadre_ANI_TA)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.AutreOrganisme)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.OrgEnvoiDSN)
                                            || (caisseCotis.sType.ToTypeCaisse() == TypeCaisse.Ircantec)
                                            ? null
                                            : caisseCotis;

                                        // The contribution, its contract link and the fund kept
                                        // above feed one S21.G00.81 block.
                                        var dicoCotisation = creerBlocDictionnary("S21.G00.81", new object[] { cotisEntite, BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCotis), BRIDATOTableDeclaration_caisse.EnrToEntite(caisseCotisEffective) });

                                        // Certain contribution codes always carry their amount in
                                        // S21.G00.81.004 when it is not already set.
                                        if (cotisEntite.Code == "059" || cotisEntite.Code == "060" || cotisEntite.Code == "061" || cotisEntite.Code == "063" || cotisEntite.Code == "064")
                                        {
                                            //S21.G00.81.004
                                            ajouterDictionnaryLigneDefaut(dicoCotisation, "S21.G00.81.004", cotisEntite.CotMontant);
                                        }

                                        // Because writing sorts the keys, the added .004 line
                                        // keeps rubric order.
                                        DicoToTampon(tamponSal, dicoCotisation);
                                    }
                                }

                                //Cotisations retraites à tort
                                if (dsn.NatureEnum == NatureDsn.Normale)
                                {
                                    foreach (var perAffilRetraiteATort in metierAccesDonnees.ContexteDossier.TablePerAffilRetraiteATort.enregistrements.Where(cr => cr.idVer == versement.idId))
                                    {
                                        // Each wrongful retirement period is followed by its own
                                        // bases.
                                        AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.83", new object[] { BRIDATOTablePer_affil_retraite_a_tort.EnrToEntite(perAffilRetraiteATort) }, dataTypes);

                                        foreach (var bart in metierAccesDonnees.ContexteDossier.TableBaseAssujRetraiteATort.enregistrements.Where(bart => bart.idPart == perAffilRetraiteATort.idId))
                                        {
                                            AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.84", new object[] { BRIDATOTableBase_assuj_retraite_a_tort.EnrToEntite(bart) }, dataTypes);
                                        }
                                    }

                                    foreach (var barvat in metierAccesDonnees.ContexteDossier.TableBaseAssujRegVieillATort.enregistrements.Where(barvat => barvat.idVer == versement.idId))
                                    {
                                        // These blocks are written for each payment after its
                                        // contribution blocks, for Normale only.
                                        AjouterBloc(dsnControles, dsn, tamponSal, "S21.G00.95", new object[] { BRIDATOTableBase_assuj_reg_vieill_a_tort.EnrToEntite(barvat) }, dataTypes);
                                    }
                                }

                            }
                            #endregion

                        }

                        if (dsn.EvtDeclencheur != EvtDeclExtension.EnChaine(EvtDecl.ModifEtabConsti))
                        {
                            #region S21.G00.86 Ancienneté au sens de la convention collective nationale
                            foreach (var anciennete in BRIDATOTableAnciennete.EnrsToEntites(metierAccesDonnees.ContexteDossier.TableAnciennete.enregistrements.Where(a => a.idDc == declContrat.idId)))
                            {
                                // The seniority record and the contract entity feed each
                                // S21.G00.86 block.
                                AjouterBloc(dsnControles, dsn, tamponForfaitJour, "S21.G00.86", new object[] { anciennete, declContratEntite }, dataTypes);
                            }
                            #endregion
                        }

                    }
                    // Buffers are trimmed so no blank line is added between employees.
                    if (tamponSal.Length > 0)
                    {
                        // All pay lines for the employee come right after their last contract
                        // block.
                        tampon.AppendLine(tamponSal.ToString().Trim());
                    }

                    if (tamponForfaitJour.Length > 0)
                    {
                        // Seniority lines come last for the employee, after the pay lines.
                        tampon.AppendLine(tamponForfaitJour.ToString().Trim());
                    }
                }

                // Work sites are written once per declaration, after all employees, in order of
                // first use.
                foreach (var lieu in lieux)
                {
                    // Sites are written in the order they were first met across all employees.
                    ajouterBloc("S21.G00.85", new object[] { BRIDATOTableLieu_travail.EnrToEntite(lieu) });
                }

                #endregion

                #endregion

                #region S89

                #region S89.G00.30 Bénéficiaire
                // Each beneficiary gets an S89.G00.32 block, and its fees follow it.
                foreach (var benef in metierAccesDonnees.ContexteDossier.TableBeneficiaireHonoraire.SelectEntitesParDsnId(dsn.Id))
                {
                    // Honoraria are written by type order after their beneficiary; other types are
                    // ignored.
                    ajouterBloc("S89.G00.32", new object[] { benef });

                    // Fees are ordered by type, so S89.G00.33 lines come before S89.G00.35 and
                    // S89.G00.43 for the same beneficiary.
                    foreach (var honoraire in metierAccesDonnees.ContexteDossier.TableHonoraire.SelectEntitesParBeneficiaireHonoraireId(benef.Id).OrderBy(h => h.TypeHonoraire))
                    {
                        switch (honoraire.TypeEnum)
                        {
                            case TypeHonoraireEnum.HonorairePatron_33:
                                  ajouterBloc("S89.G00.33", new object[] { honoraire });
                                break;

                            case TypeHonoraireEnum.HonoraireApprentiMandataire_35:
                                  ajouterBloc("S89.G00.35", new object[] { honoraire });
                                break;

                            case TypeHonoraireEnum.HonoraireRdvSportif_43:
                                  ajouterBloc("S89.G00.43", new object[] { honoraire });
                                break;
                        }
                    }
                }
                #endregion

                //Titres de travail
                #region S89.G00.87 Titres de travail

                var salariesTitres = metierAccesDonnees.ContexteDossier.TableDeclarationSalarie.enregistrements.Where(s => s.idDsn == dsn.Id).ToList();

                // Each title is written with its employee row, and First throws if that row is
                // missing.
                foreach (var titre in metierAccesDonnees.ContexteDossier.TableTitre.enregistrements.Where(t => salariesTitres.Any(s => s.idId == t.idDs)).OrderBy(t => t.sType))
                {
                    // The title entity supplies both the type that picks the block and the
                    // employee-row id.
                    Titre titreEntite = BRIDATOTableTitre.EnrToEntite(titre);

                    // Titles of any other type write nothing. Ordering by stored type keeps blocks
                    // 87, 88 and 89 in sequence.
                    switch (titreEntite.TypeEnum)
                    {
                        case TypeTitreEnum.Titre87:

                            // The title and its employee row feed one block, so their rubrics must
                            // not overlap.
                            ajouterBloc("S89.G00.87", new object[] { titreEntite, BRIDATOTableDeclaration_salarie.EnrToEntite(salariesTitres.First(s => s.idId == titreEntite.DeclarationSalarieId)) });
                            break;
                        case TypeTitreEnum.Titre88:

                            ajouterBloc("S89.G00.88", new object[] { titreEntite, BRIDATOTableDeclaration_salarie.EnrToEntite(salariesTitres.First(s => s.idId == titreEntite.DeclarationSalarieId)) });
                            break;
                        case TypeTitreEnum.Titre89:

                            ajouterBloc("S89.G00.89", new object[] { titreEntite, BRIDATOTableDeclaration_salarie.EnrToEntite(salariesTitres.First(s => s.idId == titreEntite.DeclarationSalarieId)) });
                            break;
                    }
                }
                #endregion
                #endregion

            }

            #region S90.G00.90 Totaux

            // The record count is taken from the buffer before the two S90 lines are appended:
            // splitting on the line break AppendLine writes yields one piece per line plus a
            // trailing empty piece (the buffer ends with a newline), and the + 1 adds the second
            // total line. For example, 200 written lines split into 201 pieces, giving 202, which
            // is the line count after both totals are in.
            ajouterLigneEntete("S90.G00.90.001", tampon.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Count() + 1);
            // The count of declarations is written even when some of them produced few lines.
            ajouterLigneEntete("S90.G00.90.002", dsns.Count());

            #endregion

            // The buffer is trimmed so the file ends without a trailing newline, and it is written
            // with the Windows ANSI code page (1252) rather than UTF-8; changing the encoding
            // changes the bytes of any accented character.
            File.WriteAllText(chemin(nomFichier), tampon.ToString().Trim(), Encoding.GetEncoding(1252));
            // Only the file name is returned, not its full path in the folder.
            return nomFichier;
        }
    }
}
