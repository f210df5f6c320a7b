/*
 * Writes a phase 2 DSN text file from the dossier's declaration tables. GenererFichier resets the
 * buffer and line counter, loads the phase 2 controls and picks a free file name. It then writes
 * the S10 sending header, one run of S20/S21 blocks per declaration and the S90 totals, and saves
 * the buffer to disk. Every output line goes through AjouterLigne as rubrique,'value', and
 * nbLignes counts each one so the S90 total can be derived. Most blocks come from
 * AjouterBlocDictionnary, which reads properties tagged with RubriqueDsnAttribute for one bloc,
 * converts them and filters them by usage. Callers may adjust that dictionary before writing it in
 * key order. dsnEnCours is null while the S10 header is written and holds the current declaration
 * for the S20/S21 blocks, because usage lookup and conversion both read it.
 */
using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Autres;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;
using BRIDATO.SQL;
using Bridato.UtilsDivers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SoltaZa.Metier
{
    /// <summary>
    /// The buffer, line counter, control list, current declaration and enterprise are instance
    /// fields shared by every helper below, so two generations running at once on one instance
    /// would write into the same buffer and counter.
    /// </summary>
    internal class GenerateurDsnPhase2
    {
        /// <summary>
        /// Accès aux données.
        /// </summary>
        private IMetierPaieAccesDonnees metierAccesDonnees;

        /// <summary>
        /// Tampon utilisé pour créer le fichier.
        /// </summary>
        private StringBuilder tampon;

        /// <summary>
        /// DSN en cours de génération.
        /// </summary>
        private Dsn dsnEnCours;

        /// <summary>
        /// Liste des contrôles à exécuter.
        /// </summary>
        private IEnumerable<DsnControle> dsnControles;

        /// <summary>
        /// Entreprise utilisée pour un changement d'etab (2022-12 / changement de struct pour calcul durée assurance d'un salarié)
        /// </summary>
        private Entreprise entreprise;

        /// <summary>
        /// Nombre de lignes incluses dans le fichier.
        /// </summary>
        private int nbLignes;

        #region Accès

        /// <summary>
        /// Accès aux données.
        /// </summary>
        public IMetierPaieAccesDonnees MetierAccesDonnees { get { return metierAccesDonnees; } }

        #endregion

        #region Constructeurs

        /// <summary>
        /// The buffer is created once here and only cleared at the start of each GenererFichier
        /// call, so one instance can produce several files one after another.
        /// </summary>
        public GenerateurDsnPhase2(IMetierPaieAccesDonnees metierAccesDonnees)
        {
            this.metierAccesDonnees = metierAccesDonnees;
            tampon = new StringBuilder();
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Resolves the usage of a rubrique by name: it takes the first phase 2 control whose
        /// Segment equals the rubrique code and hands it, with the current declaration, to the
        /// overload below.
        /// </summary>
        private UsageDsn TrouverUsage(string rubrique)
        {
            return TrouverUsage(dsnControles.FirstOrDefault(dc => dc.Segment == rubrique));
        }

        /// <summary>
        /// The usage depends on both the control and dsnEnCours, so the same rubrique can resolve
        /// differently from one declaration to the next in a multi-declaration file.
        /// </summary>
        private UsageDsn TrouverUsage(DsnControle dsnControle)
        {
            return UtilsDsn.TrouverUsage(dsnControle, dsnEnCours);
        }

        /// <summary>
        /// Converts any value to its DSN text through ConvertisseurDsn, using the control found for
        /// the rubrique and the current declaration. When typeValeur is not given, the runtime type
        /// of valeur decides the conversion. It then hands the text to the string overload with
        /// convertir false, so no value is converted twice.
        /// </summary>
        private void AjouterLigne(string rubrique, object valeur, Type typeValeur = null, bool verifierUsage = true)
        {
            AjouterLigne(rubrique, ConvertisseurDsn.Convertir(valeur, (typeValeur != null) ? typeValeur : valeur.GetType(), dsnControles.FirstOrDefault(dc => dc.Segment == rubrique), dsnEnCours), verifierUsage, convertir: false);
        }

        /// <summary>
        /// Central writer for one line. With convertir true it routes the string through the object
        /// overload for conversion, and that overload calls back here with convertir false. Only
        /// the convertir false branch checks usage, counts the line and appends it.
        /// </summary>
        private void AjouterLigne(string rubrique, string valeur, bool verifierUsage = true, bool convertir = true)
        {
            if (convertir)
            {
                AjouterLigne(rubrique, valeur, typeof(string), verifierUsage);
            }
            else
            {
                // Usage is looked up even when verifierUsage is false, but in that case it does
                // not decide whether the line is written.
                UsageDsn usage = TrouverUsage(rubrique);

                // When verifierUsage is false the line is written unconditionally. Block writers
                // pass false because AjouterBlocDictionnary has already applied VerifierUsage to
                // every entry.
                if (!verifierUsage || VerifierUsage(usage, valeur))
                {
                    // The counter must be incremented only when a line is really appended, because
                    // AjouterBlocTotalEnvoi reports it as the line total.
                    nbLignes++;
                    // Example: rubrique S21.G00.30.001 with value X produces the line
                    // S21.G00.30.001,'X'. The value is placed between quotes as given.
                    tampon.AppendLine(rubrique + ",'" + valeur + "'");
                }
            }
        }

        /// <summary>
        /// Decides whether a converted value may be written. Obligatoire always passes, even with
        /// an empty or null value. Conditionnel and Facultatif pass only when the value is
        /// non-empty. Any other usage, DependantModifCtrl included, returns false.
        /// </summary>
        private static bool VerifierUsage(UsageDsn usage, string valeur)
        {
            switch (usage)
            {
                case UsageDsn.Obligatoire:
                    return true;
                case UsageDsn.Conditionnel:
                case UsageDsn.Facultatif:
                    return !string.IsNullOrEmpty(valeur);
            }

            return false;
        }

        /// <summary>
        /// Wraps a single entity in an array, so the whole bloc is built from that one entity's
        /// tagged properties.
        /// </summary>
        private void AjouterBloc(string bloc, object entite)
        {
            AjouterBloc(bloc, new object[] { entite });
        }

        /// <summary>
        /// Writes the lines of one bloc in ascending rubrique order. For example, S21.G00.11.001
        /// comes before S21.G00.11.012. Usage has already been filtered when the dictionary was
        /// built.
        /// </summary>
        private void AjouterBloc(string bloc, object[] entites)
        {
            foreach (KeyValuePair<string, string> kvp in AjouterBlocDictionnary(bloc, entites).OrderBy(k => k.Key))
            {
                AjouterLigne(kvp.Key, kvp.Value, verifierUsage:false ,convertir: false);
            }
        }

        /// <summary>
        /// Builds the lines of one bloc as a rubrique-to-value dictionary by scanning every public
        /// property of each entity for a RubriqueDsnAttribute whose Bloc matches. Entities are read
        /// in array order, so when two entities map the same rubrique, the first usable value wins
        /// and later ones are dropped. Null entities are skipped, which lets callers pass optional
        /// entities such as a missing period or bank.
        /// </summary>
        private Dictionary<string, string> AjouterBlocDictionnary(string bloc, object[] entites)
        {
            // An empty array is rejected. An array holding only nulls passes this check and yields
            // an empty dictionary.
            if (entites.Length == 0)
            {
                throw new ArgumentException("Pour générer un bloc dsn, au moins une entité est nécessaire", "entites");
            }

            // The bloc code must be exactly ten characters, as in S21.G00.11. Any other length
            // throws before any entity is read.
            if (bloc.Length != 10)
            {
                throw new ArgumentException("Un bloc dsn contient 10 caractères (exemple : S21.G00.11)", "bloc");
            }

            Dictionary<string, string> lignes = new Dictionary<string, string>();

            foreach (object entite in entites)
            {
                if (entite != null)
                {
                    foreach (PropertyInfo pi in entite.GetType().GetProperties())
                    {
                        IEnumerable<RubriqueDsnAttribute> rdAttributs = pi.GetCustomAttributes(typeof(RubriqueDsnAttribute), true).Cast<RubriqueDsnAttribute>().Where(rdattr => rdattr.Bloc == bloc);
                        // A property may carry several RubriqueDsnAttribute attributes for
                        // different blocs, but at most one for the bloc being built. A second one
                        // throws.
                        if (rdAttributs.Count() > 1)
                        {
                            throw new Exception($"la propriété {pi.PropertyType} de la classe {entite.GetType()} possèdent plusieurs attribut dsn portant sur le bloc {bloc}");
                        }

                        RubriqueDsnAttribute rda = rdAttributs.FirstOrDefault();
                        if (rda != null)
                        {
                            // The control for the rubrique drives both the usage decision and the
                            // text conversion of the property value.
                            DsnControle dsnControle = dsnControles.FirstOrDefault(dc => dc.Segment == rda.Rubrique);

                            UsageDsn usage = TrouverUsage(dsnControle);
                            string valeurApres = ConvertisseurDsn.Convertir(pi.GetValue(entite), pi.PropertyType, dsnControle, dsnEnCours);

                            // The ContainsKey test keeps the first value for a rubrique. A later
                            // entity mapping the same rubrique is ignored.
                            if (VerifierUsage(usage, valeurApres) && !lignes.ContainsKey(rda.Rubrique))
                            {
                                lignes.Add(rda.Rubrique, valeurApres);
                            }
                            else if (usage == UsageDsn.DependantModifCtrl)
                            {
                                // A rubrique whose usage resolves to DependantModifCtrl never
                                // passes VerifierUsage, so reaching one discards everything
                                // gathered so far and the whole bloc comes back empty. Callers
                                // then write nothing for that bloc.
                                return new Dictionary<string, string>();
                            }
                        }
                    }
                }
            }
            return lignes;
        }

        /// <summary>
        /// Writes one S21.G00.41 group per contract modification, and only in a ChangementContrat
        /// declaration. For other natures the call returns at once, so callers may invoke it for
        /// every contract.
        /// </summary>
        private void AjouterBlocsChangementContrat(IEnumerable<BRIDATOEnrDeclaration_modif_contrat> modifcontrats)
        {
            if (dsnEnCours.NatureEnum != NatureDsn.ChangementContrat)
            {
                return;
            }

            foreach (BRIDATOEnrDeclaration_modif_contrat modif in modifcontrats)
            {
                // Each modification record is turned into its entity and built on its own, so each
                // one gets its own sorted run of S21.G00.41 lines.
                Dictionary<string, string> lignes = AjouterBlocDictionnary("S21.G00.41", new object[] { BRIDATOTableDeclaration_modif_contrat.EnrToEntite(modif) });

                // A non-zero idLt adds the code of the matching work place under S21.G00.41.013.
                // Dictionary.Add requires that rubrique to be absent from the lines built from the
                // modification entity.
                if (modif.idLt != 0)
                {
                    lignes.Add("S21.G00.41.013", metierAccesDonnees.ContexteDossier.TableLieuTravail.enregistrements.FirstOrDefault(l => l.idId == modif.idLt).sCode);
                }

                // Only the first two characters of S21.G00.40.022 are kept. For example, a value
                // of 01 followed by a label becomes 01, so any non-empty value must be at least
                // two characters long.
                if (lignes.TryGetValue("S21.G00.40.022", out string code) && !string.IsNullOrEmpty(code))
                {
                    lignes["S21.G00.40.022"] = code.Substring(0, 2); //On ne veut pas le libelle en dsn
                }

                foreach (KeyValuePair<string, string> kvp in lignes.OrderBy(k => k.Key))
                {
                    AjouterLigne(kvp.Key, kvp.Value, verifierUsage:false, convertir:false);
                }
            }
        }

        /// <summary>
        /// Writes the S21.G00.62 block for a contract that ends within the period. It builds the
        /// lines from the contract entity, may add zero amounts, and then writes them in key order.
        /// </summary>
        private void AjouterBlocFinContrat(BRIDATOEnrDeclaration_contrat enrContrat)
        {
            DeclarationContrat contrat = BRIDATOTableDeclaration_contrat.EnrToEntite(enrContrat);
            Dictionary<string, string> lignes = AjouterBlocDictionnary("S21.G00.62", new object[] { contrat });

            // Only when S21.G00.62.002 holds 026 are rubriques 010 and 011 given a default. Each
            // default applies only if that rubrique's usage is Conditionnel or Facultatif and no
            // line for it was produced.
            if (lignes.Any(kvp => kvp.Key == "S21.G00.62.002" && kvp.Value == "026"))
            {
                UsageDsn usage = TrouverUsage("S21.G00.62.010");
                if (usage == UsageDsn.Conditionnel || usage == UsageDsn.Facultatif)
                {
                    // An empty conditional value is filtered out by VerifierUsage, so its key is
                    // missing. In that case 0.00 is written instead, and the rubrique still
                    // appears for code 026.
                    if (lignes.All(kvp => kvp.Key != "S21.G00.62.010"))
                    {
                        lignes.Add("S21.G00.62.010", "0.00");
                    }
                }

                usage = TrouverUsage("S21.G00.62.011");
                if (usage == UsageDsn.Conditionnel || usage == UsageDsn.Facultatif)
                {
                    if (lignes.All(kvp => kvp.Key != "S21.G00.62.011"))
                    {
                        lignes.Add("S21.G00.62.011", "0.00");
                    }
                }
            }

            foreach (KeyValuePair<string, string> kvp in lignes.OrderBy(k => k.Key))
            {
                AjouterLigne(kvp.Key, kvp.Value, verifierUsage: false, convertir: false);
            }
        }

        /// <summary>
        /// Builds the identifier of the linked declaration from its construction date and order
        /// number. A date stored as YYYYMMDD is rearranged to DDMMYYYY, and the order number is
        /// appended straight after it.
        /// </summary>
        private string CalculerIdentifiantDeclAnnulee()
        {
            // A zero DsnLieeId means there is no linked declaration. AjouterBlocDeclaration only
            // calls this method when the id is non-zero.
            if (dsnEnCours.DsnLieeId == 0)
            {
                throw new Exception($"La déclaration en cours (id:{dsnEnCours.Id}) ne possède pas de déclaration liée.");
            }

            // The linked declaration is looked up in the loaded TableDsn records by id. Its
            // dDateConst must hold at least eight characters for the substrings below.
            BRIDATOEnrDsn dsnLiee = metierAccesDonnees.ContexteDossier.TableDsn.enregistrements.First(d => d.idId == dsnEnCours.DsnLieeId);
            if (dsnLiee is null)
            {
                throw new Exception($"La déclaration n'a pas été trouvée (id:{dsnEnCours.DsnLieeId})");
            }

            return dsnLiee.dDateConst.Substring(6, 2)
                + dsnLiee.dDateConst.Substring(4, 2)
                + dsnLiee.dDateConst.Substring(0, 4)
                + dsnLiee.sNumOrdre;
        }

        /// <summary>
        /// Writes the S20.G00.05 declaration lines from the current declaration, each converted and
        /// usage-checked. Rubrique 006 is present only when the declaration is linked to another
        /// one.
        /// </summary>
        private void AjouterBlocDeclaration()
        {
            AjouterLigne("S20.G00.05.001", dsnEnCours.Nature);
            AjouterLigne("S20.G00.05.002", dsnEnCours.TypeDsn);
            AjouterLigne("S20.G00.05.003", dsnEnCours.Fraction.ToString());
            AjouterLigne("S20.G00.05.004", dsnEnCours.NumOrdre.ToString());
            AjouterLigne("S20.G00.05.005", dsnEnCours.DateMois);
            if (dsnEnCours.DsnLieeId != 0)
            {
                AjouterLigne("S20.G00.05.006", CalculerIdentifiantDeclAnnulee());
            }
            AjouterLigne("S20.G00.05.007", dsnEnCours.DateConst);
            AjouterLigne("S20.G00.05.008", dsnEnCours.Champ);
            AjouterLigne("S20.G00.05.009", dsnEnCours.IdMetier);
        }

        /// <summary>
        /// Writes the S10.G00.00 sending lines. It runs before any declaration is selected, so
        /// dsnEnCours is null while these lines are converted and checked.
        /// </summary>
        private void AjouterBlocEnvoi(IEnumerable<Dsn> dsns, bool envoiReel, string depot, string programme, string versionProgramme)
        {
            AjouterLigne("S10.G00.00.001", "PaieExpert");
            AjouterLigne("S10.G00.00.002", "Bridato-Groupe");
            // Rubrique 003 is the version alone when no program name is given. Otherwise the first
            // character of the program name is placed before the version, so program Abc with
            // version 1.2 gives A1.2.
            if (string.IsNullOrEmpty(programme))
            {
                AjouterLigne("S10.G00.00.003", versionProgramme);
            }
            else
            {
                AjouterLigne("S10.G00.00.003", programme.First() + versionProgramme);
            }
            // envoiReel selects 02 and a trial send selects 01 for rubrique 005.
            if (envoiReel)
            {
                AjouterLigne("S10.G00.00.005", "02");
            }
            else
            {
                AjouterLigne("S10.G00.00.005", "01");
            }
            AjouterLigne("S10.G00.00.006", "P02V01");
            AjouterLigne("S10.G00.00.007", depot);

            string codeServiceMsg;

            // The service code is chosen in this order. If every declaration is Individuelle or
            // IndividuelleComplementaire, it is 02. Otherwise, if every declaration is of nature
            // Test, it is 03. Anything else gives 01. The first test wins when both would hold,
            // and an empty list would also satisfy it.
            if (dsns.All(dsn => dsn.TypeEnum == TypeDsn.Individuelle || dsn.TypeEnum == TypeDsn.IndividuelleComplementaire))
            {
                codeServiceMsg = "02";
            }
            else if (dsns.All(dsn => dsn.NatureEnum == NatureDsn.Test))
            {
                codeServiceMsg = "03";
            }
            else
            {
                codeServiceMsg = "01";
            }

            AjouterLigne("S10.G00.00.008", codeServiceMsg);
        }

        /// <summary>
        /// Writes the two S90 total lines, and it must be called last. nbLignes + 2 counts the
        /// lines already written plus these two totals, so 150 earlier lines give 152.
        /// </summary>
        private void AjouterBlocTotalEnvoi(int nbDeclaration)
        {
            AjouterLigne("S90.G00.90.001", nbLignes + 2, verifierUsage: true);
            AjouterLigne("S90.G00.90.002", nbDeclaration, verifierUsage: true);
        }

        /// <summary>
        /// Writes the S10.G00.01 emitter lines from constant values instead of the cabinet record,
        /// when the caller asks for a fixed header.
        /// </summary>
        private void AjouterBlocEmetteurFixe()
        {
            AjouterLigne("S10.G00.01.001", "123456782");
            AjouterLigne("S10.G00.01.002", "00010");
            AjouterLigne("S10.G00.01.003", "BRIDATO-GROUPE");
            AjouterLigne("S10.G00.01.004", "1 rue de l'Exemple");
            AjouterLigne("S10.G00.01.005", "00000");
            AjouterLigne("S10.G00.01.006", "VILLE-EXEMPLE");
        }

        /// <summary>
        /// Writes the S10.G00.02 emitter contact lines from constant values, paired with the fixed
        /// emitter block.
        /// </summary>
        private void AjouterBlocContactEmetteurFixe()
        {
            AjouterLigne("S10.G00.02.001", "01");
            AjouterLigne("S10.G00.02.002", "BRIDATO GROUPE");
            AjouterLigne("S10.G00.02.003", "01");
            AjouterLigne("S10.G00.02.004", "contact@emetteur.example");
            AjouterLigne("S10.G00.02.005", "0101010101");
        }

        /// <summary>
        /// Writes the S21.G00.11 establishment block. For a ChangementContrat declaration the
        /// establishment period entity is added as a third source. A null period is simply skipped
        /// by AjouterBlocDictionnary.
        /// </summary>
        private void AjouterBlocEtablissement(Etablissement etab, EtablissementAdresse etabAdresse, IEnumerable<BRIDATOEnrDeclaration_contrat> listeCt, EtablissementPeriode etabPeriode = null)
        {
            Dictionary<string, string> lignes;
            if (dsnEnCours.Nature.ToNatureDsn() == NatureDsn.ChangementContrat)
            {
                lignes = AjouterBlocDictionnary("S21.G00.11", new object[] { etab, etabAdresse, etabPeriode });
            }
            else
            {
                lignes = AjouterBlocDictionnary("S21.G00.11", new object[] { etab, etabAdresse });
            }

            // Rubriques 012 and 017 are kept only if at least one contract passed in has
            // sTypeGestionAc 03. Otherwise both are removed before writing.
            if (!listeCt.Any(ct => ct.sTypeGestionAc == "03"))
            {
                lignes.Remove("S21.G00.11.012");
                lignes.Remove("S21.G00.11.017");
            }

            foreach (KeyValuePair<string, string> kvp in lignes.OrderBy(k => k.Key))
            {
                AjouterLigne(kvp.Key, kvp.Value, verifierUsage: false, convertir: false);
            }
        }

        /// <summary>
        /// Retourne le nom du fichier créé.
        /// </summary>
        /// <param name="dsns">Liste des déclarations.</param>
        /// <param name="repertoire">Le repertoire où sera sauvegardé la dsn</param>
        /// <param name="depot">Code service msg à utiliser (01 : pour mise en production officielle, 02 : remise d'essai).</param>
        /// <returns>Nom du fichier créé.</returns>
        public string GenererFichier(IEnumerable<Dsn> dsns, string repertoire, bool envoiReel, string depot, bool enteteFixe, string programme, string versionProgramme)
        {
            // Clearing the buffer, resetting the counter and calling RazContextes let one instance
            // generate a new file after an earlier one without carrying lines or counts over.
            tampon.Clear();
            nbLignes = 0;
            metierAccesDonnees.RazContextes();
            
            // Only controls of phase 2 are kept. ToList fixes them once, so every later lookup in
            // this run works on the same list.
            dsnControles = metierAccesDonnees.RecupDsnControles().Where(dc => dc.Phase == 2).ToList();

            string type;
            string prefixeNomFic = string.Empty;
            // A single ChangementContrat declaration is enough to mark the file type as M_.
            // Otherwise the type is E_ and a file prefix may be derived from the declared
            // employees.
            if (dsns.Any(d => d.Nature.ToNatureDsn() == NatureDsn.ChangementContrat))
            {
                type = "M_";
            }
            else
            {
                type = "E_";

                metierAccesDonnees.ContexteDossier.TableDeclarationContrat.recupAll();

                IEnumerable<BRIDATOEnrDeclaration_salarie> listeDeclSaleries = metierAccesDonnees.ContexteDossier.TableDeclarationSalarie.enregistrements.Where(dc => dsns.Any(d => d.Id == dc.idDsn));
                // The prefix is used when the declarations have exactly one employee record, or
                // when all their employee records share one sCode. With no records, neither test
                // holds and the prefix stays empty.
                if (listeDeclSaleries.Count() == 1 || listeDeclSaleries.GroupBy(s => s.sCode).Count() == 1)
                {
                    prefixeNomFic = listeDeclSaleries.First().sCode + "_";
                }
            }

            // The name is built as dossier code, optional prefix, today's date as yyyyMMdd, type,
            // P and the phase of the first declaration, _RG for depot 01 or _RA otherwise, and a
            // {0} slot for the number. An empty dsns makes First throw here.
            string nomFichier = metierAccesDonnees.CodeDossierEnCours + "_" + prefixeNomFic + DateTime.Now.ToString("yyyyMMdd") + type + "P" + dsns.First().Phase + (depot == "01" ? "_RG" : "_RA") + "_{0}.dsn";
            int numero = 1;

            // The number starts at 1 and rises until no file with that name exists in the
            // directory. With files _1 and _2 already present, the name ends in _3.dsn.
            while (System.IO.File.Exists(System.IO.Path.Combine(repertoire, string.Format(nomFichier, numero))))
            {
                numero++;
            }

            nomFichier = string.Format(nomFichier, numero);

            AjouterBlocEnvoi(dsns, envoiReel, depot, programme, versionProgramme);

            // A fixed header writes constant emitter and contact lines. Otherwise both blocks are
            // built from the cabinet and collaborator entities that the data access layer exposes.
            if (enteteFixe)
            {
                AjouterBlocEmetteurFixe();
                AjouterBlocContactEmetteurFixe();
            }
            else
            {
                AjouterBloc("S10.G00.01", metierAccesDonnees.CabinetEnCours);
                AjouterBloc("S10.G00.02", metierAccesDonnees.CollaborateurEnCours);
            }

            foreach (Dsn dsn in dsns)
            {
                // Every block helper reads dsnEnCours, so it is set before anything of this
                // declaration is written.
                dsnEnCours = dsn;
                Periode periodeDsn;
                // The reference period depends on the nature. ChangementContrat,
                // NormaleRectificative and Test cover the month of DateMoisDate. Affiliation is
                // the single day dDateDjtp of the declaration's first work stoppage. ChangementDAT
                // runs from that stoppage's dDateDjtp to its dDateFin. Any other nature throws.
                switch (dsnEnCours.NatureEnum)
                {
                    case NatureDsn.ChangementContrat:
                    case NatureDsn.NormaleRectificative:
                    case NatureDsn.Test:
                        periodeDsn = new Periode(dsnEnCours.DateMoisDate.Value.Year, dsnEnCours.DateMoisDate.Value.Month);
                        break;
                    case NatureDsn.Affiliation:
                        BRIDATOEnrDeclaration_arret_travail declArretTravailAff = metierAccesDonnees.ContexteDossier.TableDeclarationArretTravail.enregistrements.First(d => d.idDsn == dsnEnCours.Id);
                        periodeDsn = new Periode(DateTimeExtension.Parse(declArretTravailAff.dDateDjtp, "yyyyMMdd"), DateTimeExtension.Parse(declArretTravailAff.dDateDjtp, "yyyyMMdd"));
                        break;
                    case NatureDsn.ChangementDAT:
                        BRIDATOEnrDeclaration_arret_travail declArretTravailChgt = metierAccesDonnees.ContexteDossier.TableDeclarationArretTravail.enregistrements.First(d => d.idDsn == dsnEnCours.Id);
                        periodeDsn = new Periode(DateTimeExtension.Parse(declArretTravailChgt.dDateDjtp, "yyyyMMdd"), DateTimeExtension.Parse(declArretTravailChgt.dDateFin, "yyyyMMdd"));
                        break;
                    default:
                        throw new Exception($"Nature dsn non reconnue : {dsnEnCours.NatureEnum}");
                }

                // The S20 declaration block and the S20.G00.07 contacts come before any S21 block
                // of the same declaration.
                AjouterBlocDeclaration();

                foreach (BRIDATOEnrContact_dsn enrContact in metierAccesDonnees.ContexteDossier.TableContactDsn.enregistrements.Where(c => c.idDsn == dsnEnCours.Id))
                {
                    AjouterBloc("S20.G00.07", BRIDATOTableContact_dsn.EnrToEntite(enrContact));
                }

                // The enterprise tables are reloaded for each declaration, and the first
                // enterprise entity is used as the company for every block below.
                metierAccesDonnees.ContexteDossier.TableEntreprise.recupAll();
                entreprise = metierAccesDonnees.ContexteDossier.TableEntreprise.Entites.First();

                // Keeps the establishment addresses whose start date is on or before the end of
                // the period, newest first. Later lookups can then take the address in force at
                // period end for any establishment.
                IEnumerable<BRIDATOEnrEtablissement_adresse> listeEnrEtabRapproch = metierAccesDonnees.ContexteDossier.TableEtablissementAdresse.enregistrements.Where(ea => DateTimeExtension.Comparer(DateTimeExtension.Parse(ea.dDateDeb, "yyyyMMdd"), periodeDsn.Fin) <= 0).OrderByDescending(ea => ea.dDateDeb);

                BRIDATOEnrEtablissement enrEtablissementEnt = metierAccesDonnees.ContexteDossier.TableEtablissement.enregistrements.FirstOrDefault(e => e.idId == entreprise.EtablissementId);
                // The head establishment is the one referenced by the enterprise, and its address
                // is the latest one from the list above.
                BRIDATOEnrEtablissement_adresse enrEtabAdresse = listeEnrEtabRapproch.Where(ea => ea.idEta == enrEtablissementEnt.idId).OrderByDescending(ea => ea.dDateDeb).FirstOrDefault();
                // A ChangementContrat declaration whose period ends in December adds the
                // enterprise millesime for the start year to S21.G00.06. A missing S21.G00.06.009
                // is then written as 0.
                if (dsnEnCours.Nature.ToNatureDsn() == NatureDsn.ChangementContrat && periodeDsn.Fin.Value.Month == 12)
                {
                    Dictionary<string, string> dico = AjouterBlocDictionnary("S21.G00.06", new object[]
                    {
                        entreprise,
                        BRIDATOTableEtablissement.EnrToEntite(enrEtablissementEnt),
                        BRIDATOTableEtablissement_adresse.EnrToEntite(enrEtabAdresse),
                        BRIDATOTableEntreprise_millesime.EnrToEntite(metierAccesDonnees.ContexteDossier.TableEntrepriseMillesime.enregistrements.FirstOrDefault(em => periodeDsn.Debut.Value.Year == em.iMillesime))
                    });

                    if (!dico.ContainsKey("S21.G00.06.009"))
                    {
                        dico["S21.G00.06.009"] = "0";
                    }
                    foreach (KeyValuePair<string, string> kvp in dico.OrderBy(k => k.Key))
                    {
                        AjouterLigne(kvp.Key, kvp.Value, verifierUsage: false, convertir: false);
                    }
                }
                else
                {
                    // In all other cases S21.G00.06 is built from the enterprise, its head
                    // establishment and the address, with no millesime.
                    AjouterBloc("S21.G00.06", new object[]
                    {
                        entreprise,
                        BRIDATOTableEtablissement.EnrToEntite(enrEtablissementEnt),
                        BRIDATOTableEtablissement_adresse.EnrToEntite(enrEtabAdresse)
                    });
                }

                // Only caisse records of this declaration are used. The contract-caisse links are
                // those pointing at them, and ToList fixes both lists for the many lookups below.
                List<BRIDATOEnrDeclaration_caisse> caissesDeclarationEc = metierAccesDonnees.ContexteDossier.TableDeclarationCaisse.enregistrements.Where(dcc => dcc.idDsn == dsnEnCours.Id).ToList();

                List<BRIDATOEnrDeclaration_contrat_caisse> contratCaissesDeclarationEc = metierAccesDonnees.ContexteDossier.TableDeclarationContratCaisse.enregistrements.Where(dcc => caissesDeclarationEc.Any(dc => dc.idId == dcc.idDc)).ToList();

                // Only contract records of this declaration flagged bInclure are kept. Employees,
                // versements and the establishment test below all depend on this list.
                IEnumerable<BRIDATOEnrDeclaration_contrat> enrDeclContratTous = metierAccesDonnees.ContexteDossier.TableDeclarationContrat.enregistrements.Where(dc => dc.idDsn == dsnEnCours.Id && dc.bInclure).ToList();
                BRIDATOEnrEtablissement enrEtabCt;
                BRIDATOEnrEtablissement_adresse enrEtabAdresseCt;
                // When the declaration's establishment is the enterprise's head establishment, the
                // records already found are reused. Otherwise the establishment and its latest
                // address up to period end are looked up by id.
                if (dsnEnCours.EtablissementId == enrEtablissementEnt.idId)
                {
                    enrEtabCt = enrEtablissementEnt;
                    enrEtabAdresseCt = enrEtabAdresse;
                }
                else
                {
                    enrEtabCt = metierAccesDonnees.ContexteDossier.TableEtablissement.enregistrements.FirstOrDefault(e => e.idId == dsnEnCours.EtablissementId);
                    enrEtabAdresseCt = listeEnrEtabRapproch.Where(ea => ea.idEta == dsnEnCours.EtablissementId).OrderByDescending(ea => ea.dDateDeb).FirstOrDefault();
                }

                if (dsnEnCours.NatureEnum == NatureDsn.ChangementContrat)
                {
                    // For ChangementContrat, the establishment period passed along is the one of
                    // this establishment whose dDateMois falls in the same year and month as the
                    // period start.
                    AjouterBlocEtablissement(BRIDATOTableEtablissement.EnrToEntite(enrEtabCt), BRIDATOTableEtablissement_adresse.EnrToEntite(enrEtabAdresseCt), enrDeclContratTous, BRIDATOTableEtablissement_periode.EnrToEntite(metierAccesDonnees.ContexteDossier.TableEtablissementPeriode.enregistrements.Where(ep => periodeDsn.Debut.Value.Year == DateTimeExtension.Parse(ep.dDateMois, "yyyyMMdd").Value.Year && periodeDsn.Debut.Value.Month == DateTimeExtension.Parse(ep.dDateMois, "yyyyMMdd").Value.Month && ep.idEta == dsnEnCours.EtablissementId).FirstOrDefault()));
                }
                else
                {
                    AjouterBlocEtablissement(BRIDATOTableEtablissement.EnrToEntite(enrEtabCt), BRIDATOTableEtablissement_adresse.EnrToEntite(enrEtabAdresseCt), enrDeclContratTous);
                }

                //31/07/2015 - Boucle sur les DDDN8, dans le cas des recapitulatifs de versements
                foreach (BRIDATOEnrDeclaration_caisse caissePrev in caissesDeclarationEc.Where(dcc => dcc.sType.ToTypeCaisse() == TypeCaisse.IndActiviteNonMensualisable))
                {
                    // S21.G00.15 is written for each link with sPersonnelCouvert 02 whose caisse
                    // is of type IndActiviteNonMensualisable. Its lines come from the link first,
                    // then the caisse.
                    foreach (BRIDATOEnrDeclaration_contrat_caisse enrDeclContratCaisseInd in contratCaissesDeclarationEc.Where(dcc => dcc.idDc == caissePrev.idId && dcc.sPersonnelCouvert == "02"))
                    {
                        AjouterBloc("S21.G00.15", new object[] { BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(enrDeclContratCaisseInd), BRIDATOTableDeclaration_caisse.EnrToEntite(caissePrev) });
                    }
                }

                //Ajout des versemements effectués avec erreurs (5 CSG et CRDS) avec les bloc DRV
                foreach (BRIDATOEnrVersement_ops versement in metierAccesDonnees.ContexteDossier.TableVersementOps.enregistrements.Where(v => v.sModePaiment == "05" && !v.bExclure))
                {
                    //S21.G00.20.012 - retour sur le type du prelevement
                    BRIDATOEnrDeclaration_caisse caisse = caissesDeclarationEc.FirstOrDefault(c => c.idId == versement.idDc);
                    // Only versements whose caisse belongs to this declaration and is of type
                    // CSGCRDS are written. Versements tied to other caisses are skipped, even
                    // though the list is not filtered by declaration.
                    if (caisse != null && caisse.sType.ToTypeCaisse() == TypeCaisse.CSGCRDS)
                    {
                        AjouterBloc("S21.G00.20", new object[] {
                                BRIDATOTableVersement_ops.EnrToEntite(versement),
                                BRIDATOTableBanque.EnrToEntite(metierAccesDonnees.ContexteDossier.TableBanque.enregistrements.FirstOrDefault(bqe => bqe.idId == versement.idBqe)),
                                BRIDATOTableDeclaration_caisse.EnrToEntite(caisse)
                            });
                    }
                }

                // The total contribution rubrique of S21.G00.22 is always overwritten below with
                // the sum of the aggregated contributions.
                string rubriqueMontantTotalCotisations = "S21.G00.22.005";

                //Ajout des bordereaux de cotisations DRV
                foreach (BRIDATOEnrBordereau_cotisation bdx in metierAccesDonnees.ContexteDossier.TableBordereauCotisation.enregistrements.Where(b => contratCaissesDeclarationEc.Any(c => c.idId == b.idDcc)))
                {
                    // Bordereaux are already limited to links of this declaration, so this lookup
                    // finds the link that drives the caisse lookup.
                    BRIDATOEnrDeclaration_contrat_caisse contratCaisseBdx = contratCaissesDeclarationEc.FirstOrDefault(dcc => dcc.idId == bdx.idDcc);
                    if (contratCaisseBdx != null)
                    {
                        // The aggregated contributions of the bordereau feed both the S21.G00.22
                        // total and the S21.G00.23 lines written after it.
                        CotisationAgregee[] cotisations = BRIDATOTableCotisation_agregee.EnrsToEntites(metierAccesDonnees.ContexteDossier.TableCotisationAgregee.enregistrements.Where(c => c.idBc == bdx.idId));

                        Dictionary<string, string> enregBdxDRV = AjouterBlocDictionnary("S21.G00.22", new object[] {
                                BRIDATOTableBordereau_cotisation.EnrToEntite(bdx),
                                BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCaisseBdx),
                                BRIDATOTableDeclaration_caisse.EnrToEntite(caissesDeclarationEc.FirstOrDefault(dc => dc.idId == contratCaisseBdx.idDc))
                                                                  });
                        //Désactivation de la ligne S21.G00.22.005 (calcul du total des cotisations maintenant)
                        enregBdxDRV[rubriqueMontantTotalCotisations] = ConvertisseurDsn.Convertir(cotisations.Sum(c => c.CotMontant), typeof(double), dsnControles.FirstOrDefault(dc => dc.Segment == rubriqueMontantTotalCotisations), dsnEnCours, null);
                        
                        // The S21.G00.22 lines, total included, are written in key order before
                        // the S21.G00.23 lines of the same bordereau.
                        foreach (KeyValuePair<string, string> kvp in enregBdxDRV.OrderBy(k => k.Key))
                        {
                            AjouterLigne(kvp.Key, kvp.Value, verifierUsage: false, convertir: false);
                        }

                        foreach (CotisationAgregee cotis in cotisations)
                        {
                            // Code 801 writes its CotMontant under S21.G00.23.004, and only when
                            // that amount is not zero.
                            if (cotis.Code == "801")
                            {
                                if (cotis.CotMontant != 0)
                                {
                                    AjouterLigne("S21.G00.23.001", cotis.Code);
                                    AjouterLigne("S21.G00.23.002", cotis.AssQual);
                                    AjouterLigne("S21.G00.23.004", cotis.CotMontant);
                                }
                            }
                            else
                            {
                                // Other codes are looked up in the common code table. A code with
                                // the CotisationSimple format writes the negated CotMontant under
                                // 005, so 30 becomes -30. When that amount is zero, nothing is
                                // written and the AssMontant branch is not tried.
                                BRIDATOEnrCode_type_pers ctp = metierAccesDonnees.ContexteCommunStd.TableCodeTypeDsn.enregistrements.FirstOrDefault(rubr => rubr.sCode == cotis.Code);

                                if (ctp != null && ctp.sFormat.ToFormatCtp() == FormatCtp.CotisationSimple)
                                {
                                    if (cotis.CotMontant != 0)
                                    {
                                        AjouterLigne("S21.G00.23.001", cotis.Code);
                                        AjouterLigne("S21.G00.23.002", cotis.AssQual);
                                        AjouterLigne("S21.G00.23.005", -cotis.CotMontant);
                                        AjouterLigne("S21.G00.23.006", cotis.Insee);
                                    }
                                }
                                else if (cotis.AssMontant != 0)
                                {
                                    AjouterLigne("S21.G00.23.001", cotis.Code);
                                    AjouterLigne("S21.G00.23.002", cotis.AssQual);
                                    if (cotis.TauxDeclare != 0)
                                    {
                                        AjouterLigne("S21.G00.23.003", cotis.TauxDeclare);
                                    }
                                    AjouterLigne("S21.G00.23.004", cotis.AssMontant);
                                    AjouterLigne("S21.G00.23.006", cotis.Insee);
                                }
                            }
                        }
                    }
                }

                // Gathers each work place used by a contract of this declaration, each record
                // added once. The S21.G00.85 blocks can then be written after all employees.
                List<BRIDATOEnrLieu_travail> listeEnrLieuTravailUtilises = new List<BRIDATOEnrLieu_travail>();

                //Les salariés de la DADS.
                foreach (BRIDATOEnrDeclaration_salarie salarie in metierAccesDonnees.ContexteDossier.TableDeclarationSalarie.enregistrements.Where(s => s.idDsn == dsnEnCours.Id && enrDeclContratTous.Any(dc => dc.idSal == s.idSal)).ToList())
                {
                    AjouterBloc("S21.G00.30", new object[] { BRIDATOTableDeclaration_salarie.EnrToEntite(salarie) });

                    //Echange 25/09/15 enregistre virtuel -> bloc 31 avec seulement la rubrique S21.G00.31.001
                    if (dsnEnCours.Nature.ToNatureDsn() == NatureDsn.ChangementContrat)
                    {
                        foreach (BRIDATOEnrDeclaration_modif_salarie modifSal in metierAccesDonnees.ContexteDossier.TableDeclarationModifSalarie.enregistrements.Where(ms => ms.idDsn == dsnEnCours.Id && ms.idSal == salarie.idSal))
                        {
                            Dictionary<string, string> enregBloc31 = AjouterBlocDictionnary("S21.G00.31", new object[] { BRIDATOTableDeclaration_modif_salarie.EnrToEntite(modifSal) });

                            //Ajout du bloc 31 seulement si il existe une autre ligne que le segment de base ("S21.G00.31.001")
                            if (enregBloc31.Count() != 1 || !enregBloc31.ContainsKey("S21.G00.31.001"))
                            {
                                foreach (KeyValuePair<string, string> kvp in enregBloc31.OrderBy(k => k.Key))
                                {
                                    AjouterLigne(kvp.Key, kvp.Value, verifierUsage: false, convertir: false);
                                }
                            }
                        }
                    }

                    foreach (BRIDATOEnrDeclaration_contrat contrat in enrDeclContratTous.Where(ct => ct.idSal == salarie.idSal))
                    {
                        DeclarationContrat contratEntite = BRIDATOTableDeclaration_contrat.EnrToEntite(contrat);

                        // An idLt of 0 means the contract has no work place, and the contract bloc
                        // is then built from the contract alone.
                        BRIDATOEnrLieu_travail lt = contrat.idLt == 0 ? null : metierAccesDonnees.ContexteDossier.TableLieuTravail.enregistrements.FirstOrDefault(l => l.idId == contrat.idLt);

                        Dictionary<string, string> lignes;
                        if (lt == null)
                        {
                            lignes = AjouterBlocDictionnary("S21.G00.40", new object[] { contratEntite });
                        }
                        else
                        {
                            //Si un lieu de travail a été utilisé
                            if (!listeEnrLieuTravailUtilises.Contains(lt))
                            {
                                listeEnrLieuTravailUtilises.Add(lt);
                            }

                            // With a work place, its entity is a second source for S21.G00.40.
                            // Contract values win when both map the same rubrique.
                            lignes = AjouterBlocDictionnary("S21.G00.40", new object[] { contratEntite, BRIDATOTableLieu_travail.EnrToEntite(lt) });
                        }

                        if (lignes.TryGetValue("S21.G00.40.022", out string code) && !string.IsNullOrEmpty(code))
                        {
                            lignes["S21.G00.40.022"] = code.Substring(0, 2); //On ne veut pas le libelle en dsn
                        }

                        foreach (KeyValuePair<string, string> kvp in lignes.OrderBy(k => k.Key))
                        {
                            AjouterLigne(kvp.Key, kvp.Value, verifierUsage: false, convertir: false);
                        }

                        // Modification blocks follow the contract's S21.G00.40 lines, and they
                        // only appear in ChangementContrat declarations.
                        AjouterBlocsChangementContrat(metierAccesDonnees.ContexteDossier.TableDeclarationModifContrat.enregistrements.Where(dmc => dmc.idDsn == dsnEnCours.Id && dmc.idCt == contrat.idCt));

                        IEnumerable<BRIDATOEnrDeclaration_arret_travail> listeDeclArretTravail = metierAccesDonnees.ContexteDossier.TableDeclarationArretTravail.enregistrements.Where(dat => dat.idDsn == dsnEnCours.Id && dat.idSal == contrat.idSal);
                        // In Affiliation and ChangementDAT declarations every stoppage of the
                        // employee is kept. In other natures only stoppages overlapping the
                        // contract period are kept, ending at dDateFin or, when that is empty, at
                        // dDateFinPrev.
                        if (dsnEnCours.NatureEnum != NatureDsn.Affiliation && dsnEnCours.NatureEnum != NatureDsn.ChangementDAT)
                        {
                            //Restriction des arrets de travail aux dates du contrat
                            listeDeclArretTravail = listeDeclArretTravail.Where(dat =>
                            (!string.IsNullOrEmpty(dat.dDateFin) && contratEntite.Periode.Chevaucher(DateTimeExtension.Parse(dat.dDateDjtp, "yyyyMMdd"), DateTimeExtension.Parse(dat.dDateFin, "yyyyMMdd")))
                            || (string.IsNullOrEmpty(dat.dDateFin) && contratEntite.Periode.Chevaucher(DateTimeExtension.Parse(dat.dDateDjtp, "yyyyMMdd"), DateTimeExtension.Parse(dat.dDateFinPrev, "yyyyMMdd")))
                            );
                        }

                        foreach (BRIDATOEnrDeclaration_arret_travail declArret in listeDeclArretTravail)
                        {
                            BRIDATOEnrBanque banqueApsChgDat = metierAccesDonnees.ContexteDossier.TableBanque.enregistrements.FirstOrDefault(b => b.idId == declArret.idBqe);
                            // A stoppage with no matching bank is built alone. Otherwise the bank
                            // entity is a second source for S21.G00.60.
                            if (banqueApsChgDat == null)
                            {
                                AjouterBloc("S21.G00.60", BRIDATOTableDeclaration_arret_travail.EnrToEntite(declArret));
                            }
                            else
                            {
                                AjouterBloc("S21.G00.60", new object[] { BRIDATOTableDeclaration_arret_travail.EnrToEntite(declArret), BRIDATOTableBanque.EnrToEntite(banqueApsChgDat) });
                            }
                        }

                        //On ajoute le dernier bloc S21.G00.62 si la date de fin du contrat se situe dans la période de la déclaration.
                        DateTime? dateFinContrat = DateTimeExtension.Parse(contrat.dDateFin, "yyyyMMdd");
                        // A contract whose end date is on or before the period end gets the
                        // S21.G00.62 end block, followed by one S21.G00.63 block per notice of
                        // that contract. Contracts with no end date get neither.
                        if (dateFinContrat != null && dateFinContrat.HasValue && DateTimeExtension.Comparer(dateFinContrat, periodeDsn.Fin) <= 0)
                        {
                            AjouterBlocFinContrat(contrat);

                            foreach (Preavis preavis in metierAccesDonnees.ContexteDossier.TablePreavis.Entites.Where(p => p.ContratId == contrat.idCt))
                            {
                                AjouterBloc("S21.G00.63", preavis);
                            }
                        }

                        foreach (BRIDATOEnrDeclaration_suspension_travail suspTravail in metierAccesDonnees.ContexteDossier.TableDeclarationSuspensionTravail.enregistrements.Where(s => s.idCt == contrat.idCt && s.idDsn == dsnEnCours.Id))
                        {
                            AjouterBloc("S21.G00.65", BRIDATOTableDeclaration_suspension_travail.EnrToEntite(suspTravail));
                        }

                        // S21.G00.70 is written only for affiliations whose link belongs to this
                        // declaration and whose caisse is of type IndActiviteNonMensualisable.
                        // Other affiliations are skipped.
                        foreach (BRIDATOEnrAffiliation_prev affil in metierAccesDonnees.ContexteDossier.TableAffiliationPrev.enregistrements.Where(aff => aff.idDc == contrat.idId))
                        {
                            BRIDATOEnrDeclaration_contrat_caisse dcc = contratCaissesDeclarationEc.FirstOrDefault(cc => cc.idId == affil.idDcc);

                            if (dcc != null)
                            {
                                BRIDATOEnrDeclaration_caisse declaCaisse = caissesDeclarationEc.FirstOrDefault(c => c.sType.ToTypeCaisse() == TypeCaisse.IndActiviteNonMensualisable && c.idId == dcc.idDc);
                                if (declaCaisse != null)
                                {
                                    AjouterBloc("S21.G00.70", new object[] {
                                            BRIDATOTableAffiliation_prev.EnrToEntite(affil),
                                            BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(dcc),
                                            BRIDATOTableDeclaration_caisse.EnrToEntite(declaCaisse)
                                        });
                                }
                            }
                        }

                        // Keeps the contract's affiliations whose link and caisse belong to this
                        // declaration and whose caisse is one of the four complementary retirement
                        // types.
                        IEnumerable<BRIDATOEnrAffiliation_prev> listeAffilIrc = MetierAccesDonnees.ContexteDossier.TableAffiliationPrev.enregistrements.Where(aff => aff.idDc == contrat.idId
                            && contratCaissesDeclarationEc.Any(dcc => dcc.idId == aff.idDcc
                                && caissesDeclarationEc.Any(c => c.idId == dcc.idDc
                                    && (c.sType.ToTypeCaisse() == TypeCaisse.RetraiteComplementaire
                                        || c.sType.ToTypeCaisse() == TypeCaisse.RetraiteComplementaireCadre
                                        || c.sType.ToTypeCaisse() == TypeCaisse.RetraiteComplementaireNonCadre
                                        || c.sType.ToTypeCaisse() == TypeCaisse.RetraiteComplementaireUnifiee))));
                        // Without such an affiliation, one S21.G00.71 block is built from a new
                        // AffiliationPrev whose Option depends on sStatutAgirc. Statuses 01 and 02
                        // give RETC, 04 gives RETA, and anything else gives 90000. With
                        // affiliations, one block is written per affiliation together with its
                        // link.
                        switch (listeAffilIrc.Count())
                        {
                            case 0:
                                switch (contrat.sStatutAgirc)
                                {
                                    case "01":
                                    case "02":
                                        AjouterBloc("S21.G00.71", new AffiliationPrev { Option = "RETC" });
                                        break;
                                    case "04":
                                        AjouterBloc("S21.G00.71", new AffiliationPrev { Option = "RETA" });
                                        break;
                                    default:
                                        AjouterBloc("S21.G00.71", new AffiliationPrev { Option = "90000" });
                                        break;
                                }
                                break;
                            default:
                                foreach (BRIDATOEnrAffiliation_prev irc in listeAffilIrc)
                                {
                                    AjouterBloc("S21.G00.71", new object[] { BRIDATOTableAffiliation_prev.EnrToEntite(irc), BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCaissesDeclarationEc.FirstOrDefault(dcc => dcc.idId == irc.idDcc)) });
                                }
                                break;
                        }
                    }

                    //Les versements effectués pendant la DADS.
                    foreach (BRIDATOEnrVersement versementEnr in metierAccesDonnees.ContexteDossier.TableVersement.enregistrements.Where(v => v.idDsn == dsnEnCours.Id && enrDeclContratTous.Any(dc => dc.idSal == salarie.idSal && dc.idCt == v.idCt)))
                    {
                        Versement versement = BRIDATOTableVersement.EnrToEntite(versementEnr);
                        DeclarationContrat dc = BRIDATOTableDeclaration_contrat.EnrToEntite(enrDeclContratTous.FirstOrDefault(c => c.idCt == versement.ContratId));
                        AjouterBloc("S21.G00.50", new object[] { versement, dc });

                        IEnumerable<BRIDATOEnrRemuneration> remunerations = metierAccesDonnees.ContexteDossier.TableRemuneration.enregistrements.Where(rem => rem.idVer == versementEnr.idId && !rem.bExclure);
                        // Only ChangementContrat and Test declarations keep every remuneration
                        // type. Other natures keep types 001 and 002 only.
                        if (dsnEnCours.NatureEnum != NatureDsn.ChangementContrat && dsnEnCours.NatureEnum != NatureDsn.Test)
                        {
                            remunerations = remunerations.Where(rem => rem.sType == "001" || rem.sType == "002");
                        }

                        foreach (BRIDATOEnrRemuneration remuneration in remunerations)
                        {
                            // Each remuneration writes S21.G00.51 and then its non-excluded
                            // activities as S21.G00.53, so activities always follow their
                            // remuneration.
                            AjouterBloc("S21.G00.51", new object[] { BRIDATOTableRemuneration.EnrToEntite(remuneration), dc });

                            foreach (BRIDATOEnrActivite activite in metierAccesDonnees.ContexteDossier.TableActivite.enregistrements.Where(a => a.idRem == remuneration.idId && !a.bExclure))
                            {
                                AjouterBloc("S21.G00.53", BRIDATOTableActivite.EnrToEntite(activite));
                            }
                        }

                        foreach (BRIDATOEnrPrime prime in metierAccesDonnees.ContexteDossier.TablePrime.enregistrements.Where(p => p.idVer == versementEnr.idId && !p.bExclure))
                        {
                            AjouterBloc("S21.G00.52", new object[] { BRIDATOTablePrime.EnrToEntite(prime), dc });
                        }

                        foreach (BRIDATOEnrRevenu_brut rb in metierAccesDonnees.ContexteDossier.TableRevenuBrut.enregistrements.Where(rb => rb.idVer == versementEnr.idId && !rb.bExclure))
                        {
                            AjouterBloc("S21.G00.54", BRIDATOTableRevenu_brut.EnrToEntite(rb));
                        }

                        // Each non-excluded base writes S21.G00.78, followed by its complements as
                        // S21.G00.79 and its proportional contributions as S21.G00.81, in that
                        // order.
                        foreach (BRIDATOEnrBase_assujettie baseAssujettie in metierAccesDonnees.ContexteDossier.TableBaseAssujettie.enregistrements.Where(ba => ba.idVer == versementEnr.idId && !ba.bExclure))
                        {
                            BaseAssujettie baseAss = BRIDATOTableBase_assujettie.EnrToEntite(baseAssujettie);

                            AjouterBloc("S21.G00.78", baseAss);

                            foreach (BRIDATOEnrCplt_base_assujettie cbaEnr in metierAccesDonnees.ContexteDossier.TableCpltBaseAssujettie.enregistrements.Where(cba => cba.idBa == baseAssujettie.idId && !cba.bExclure))
                            {
                                AjouterBloc("S21.G00.79", new object[] { baseAss, BRIDATOTableCplt_base_assujettie.EnrToEntite(cbaEnr) });
                            }

                            foreach (BRIDATOEnrCotisation_proportionnelle cotis in metierAccesDonnees.ContexteDossier.TableCotisationProportionnelle.enregistrements.Where(ci => ci.idBa == baseAssujettie.idId && !ci.bExclure))
                            {
                                // The contribution's link and that link's caisse are both added as
                                // sources, so caisse rubriques of S21.G00.81 come from this
                                // declaration's caisse lists.
                                BRIDATOEnrDeclaration_contrat_caisse contratCotis = contratCaissesDeclarationEc.FirstOrDefault(c => c.idId == cotis.idDcc);
                                AjouterBloc("S21.G00.81", new object[] { BRIDATOTableCotisation_proportionnelle.EnrToEntite(cotis), BRIDATOTableDeclaration_contrat_caisse.EnrToEntite(contratCotis), BRIDATOTableDeclaration_caisse.EnrToEntite(caissesDeclarationEc.FirstOrDefault(c => c.idId == contratCotis.idDc)) });
                            }
                        }
                    }
                }

                // Work places are written once per declaration, after all employees, in the order
                // they were first used.
                foreach (BRIDATOEnrLieu_travail lieuTravail in listeEnrLieuTravailUtilises)
                {
                    AjouterBloc("S21.G00.85", BRIDATOTableLieu_travail.EnrToEntite(lieuTravail));
                }
            }

            // The total counts the declarations passed in, whichever blocks were written for them.
            AjouterBlocTotalEnvoi(dsns.Count());

            // The whole buffer is written in one step with the platform's default encoding.
            // Nothing reaches the disk if an exception is raised earlier in this method.
            System.IO.File.WriteAllText(System.IO.Path.Combine(repertoire, nomFichier), tampon.ToString(), Encoding.Default);

            // Clearing the current declaration means the S10 header of the next run is converted
            // with no declaration, as on a new instance.
            dsnEnCours = null;
            return nomFichier;
        }

        #endregion
    }
}
