using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites;
using static BRIDATO.SQL.BRIDATOAttributRubriqueBdd;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>Définit la table d'enregistrements de base de données 'etablissement_adresse'.</summary>
    public class BRIDATOTableEtablissement_adresse : BRIDATOTable<BRIDATOEnrEtablissement_adresse>
    {
        /// <summary>
        /// Convenience overload: record archiving is always off, unlike the second constructor
        /// whose flag is optional.
        /// </summary>
        public BRIDATOTableEtablissement_adresse(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        ///   Initialise une instance de la classe 'BRIDATOTableEtablissement_adresse'.
        /// </summary>
        /// <param name="bddcnx">La connexion à la base de données.</param>
        /// <param name="barchive">1 si les enregistrements de cette table sont archivés dans les fichiers logs.
        /// c.a.d que les enregistrements effacés (avec la méthode 'BRIDATOEnrEtablissement_adresse.DeleteEnregistrement()')
        /// sont d'abord ajoutés dans les fichiers logs. Les fichiers BRINORELFichierLog.xxx.txt et
        /// BRINORELFichierLogArchive.valeur.xxx.txt devront alors être sauvegardé et archivé périodiquement par l'application.
        /// </param>
        public BRIDATOTableEtablissement_adresse(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// Tells the base table which record type it holds, so it must stay in step with the
        /// generic argument.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEtablissement_adresse);
        }

        /// <summary>
        ///   Obtient les enregistrements de cette table.
        /// </summary>
        public new BRIDATOEnrEtablissement_adresse[] enregistrements
        {
            get
            {
                // Hides the base property to return a typed array sorted by idId, so callers see a
                // stable order whatever order the base collection keeps.
                return base.enregistrements
                    .OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        ///   Sauvegarde les enregistrements spécifiés.
        /// </summary>
        public virtual new BRIDATOEnrEtablissement_adresse[] SauvegardeEnregistrements(BRIDATOEnrEtablissement_adresse[] enrs)
        {
            // Same sorting as the enregistrements property, applied to what the base save returns.
            return base.SauvegardeEnregistrements(enrs)
                .OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        ///   Obtient les enregistrements (après les avoirs récupéré dans la base de donnée).
        /// </summary>
        private BRIDATOEnrEtablissement_adresse[] RecupererTous()
        {
            // Refreshes the whole table from the database before reading; the Entites property
            // skips this step and only maps what is already loaded.
            recupAll();
            return enregistrements;
        }

        /// <summary>
        /// Reloads every record from the database, then maps each one to an entity.
        /// </summary>
        public EtablissementAdresse[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        ///   Obtient toutes les entités.
        /// </summary>
        public EtablissementAdresse[] Entites
        {
            get
            {
                // Maps only the records already loaded; nothing is read from the database here.
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Passed by ref but only changed through its properties. A negative entity Id leaves
        /// enr.idId as it is, so a new record keeps 0 and a record found by date and establishment
        /// keeps its stored id.
        /// </summary>
        private void CopieEntiteToEnr(EtablissementAdresse entite, ref BRIDATOEnrEtablissement_adresse enr)
        {
            // Zero is copied as well, which keeps a new record at 0 so that an id is computed on
            // save.
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.sLibVoie = entite.LibVoie;
            enr.sCodePostal = entite.CodePostal;
            enr.sLocalite = entite.Localite;
            enr.sCpltLoc = entite.CpltLoc;
            enr.sServiceDistrib = entite.ServiceDistrib;
            enr.sPays = entite.Pays;
            enr.sCodeDistrib = entite.CodeDistrib;
            enr.dDateDeb = entite.DateDeb;
            enr.idEta = entite.EtablissementId;
        }

        /// <summary>
        /// Copies every field, including Id, with no filtering; the reverse of CopieEntiteToEnr.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrEtablissement_adresse enr, ref EtablissementAdresse entite)
        {
            entite.Id = enr.idId;
            entite.LibVoie = enr.sLibVoie;
            entite.CodePostal = enr.sCodePostal;
            entite.Localite = enr.sLocalite;
            entite.CpltLoc = enr.sCpltLoc;
            entite.ServiceDistrib = enr.sServiceDistrib;
            entite.Pays = enr.sPays;
            entite.CodeDistrib = enr.sCodeDistrib;
            entite.DateDeb = enr.dDateDeb;
            entite.EtablissementId = enr.idEta;
        }

        /// <summary>
        /// Converts one entity, looking up by (DateDeb, EtablissementId) in the database. Id &lt; 0
        /// means upsert on that pair, Id == 0 means the pair must not exist yet, Id &gt; 0 means
        /// update, where the pair must belong to the same id or be free. A null entity gives null.
        /// </summary>
        public BRIDATOEnrEtablissement_adresse EntiteToEnr(EtablissementAdresse entite)
        {
            if (entite == null)
                return null;
            BRIDATOEnrEtablissement_adresse nouvenr;
            if (entite.Id < 0)
            {
                // Recup en cache (l'ancien comportement)
                nouvenr = SelectUnEnregistrementParIndex(entite, false);
                // Si non trouvé : on crée un nouvel enreg et on affecte l'id
                if (nouvenr == null)
                {
                    nouvenr = new BRIDATOEnrEtablissement_adresse();
                    nouvenr.idId = 0; // Pour qu'il calcule l'id
                }
            }
            else if (entite.Id == 0)
            {
                // Recup en cache (l'ancien comportement)
                // Si trouvé : Si ce n'est pas celui qu'on espère on lève une exception sinon c'est le cas Id=0 alors on force la création d'un nouvel enregistrement avec la table par Id < 0
                // Si non trouvé : on crée un nouvel enreg et on affecte l'id
                nouvenr = SelectUnEnregistrementParIndex(entite, false);
                // With Id == 0 any existing record with the same start date and establishment is a
                // duplicate, even an unrelated one.
                if (nouvenr != null)
                    throw new Exception("EtablissementAdresse déjà existant(e) " + GetDetailsEnr(nouvenr) + Environment.NewLine + "Impossible de créer un(e) EtablissementAdresse avec ces valeurs");
                nouvenr = new BRIDATOEnrEtablissement_adresse();
                nouvenr.idId = 0; // Pour qu'il calcule l'id
            }
            else
            {
                // Recup en cache (l'ancien comportement)
                // Si trouvé : Si ce n'est pas celui qu'on espère on lève une exception
                // Si non trouvé : on va le chercher en base avec l'Id. Si non trouvé on lève une exception.
                nouvenr = SelectUnEnregistrementParIndex(entite, false);
                if (nouvenr != null)
                {
                    // The pair belongs to another record, so updating would create a second
                    // address with the same start date.
                    if (nouvenr.idId != entite.Id)
                        throw new Exception("EtablissementAdresse déjà existant(e) " + GetDetailsEnr(nouvenr) + Environment.NewLine + "Impossible de créer un(e) EtablissementAdresse avec ces valeurs");
                }
                else
                {
                    // Falls back to the primary key when the pair is free; a missing id is an
                    // error, not a creation.
                    nouvenr = SelectUnEnregistrement(entite.Id);
                    if (nouvenr == null)
                        throw new Exception("EtablissementAdresse inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) EtablissementAdresse avec ces valeurs");
                }
            }
            CopieEntiteToEnr(entite, ref nouvenr);
            return nouvenr;
        }

        /// <summary>
        /// Batch version of EntiteToEnr. The table is loaded once, then each lookup is done in
        /// memory (enCache true), which avoids one query per entity. Null entities are skipped, so
        /// the result can be shorter than the input.
        /// </summary>
        public BRIDATOEnrEtablissement_adresse[] EntiteToEnr(IEnumerable<EtablissementAdresse> entites)
        {
            // Must run before the loop, because the in-memory lookups only see what is loaded
            // here.
            recupAll();
            List<BRIDATOEnrEtablissement_adresse> nouvenrs = new List<BRIDATOEnrEtablissement_adresse>();
            foreach (EtablissementAdresse entite in entites)
            {
                if (entite == null)
                    continue;
                BRIDATOEnrEtablissement_adresse nouvenr;
                if (entite.Id < 0)
                {
                    // Recup en cache
                    nouvenr = SelectUnEnregistrementParIndex(entite, true);
                    // Si non trouvé : on crée un nouvel enreg et on affecte l'id
                    if (nouvenr == null)
                    {
                        nouvenr = new BRIDATOEnrEtablissement_adresse();
                        nouvenr.idId = 0; // Pour qu'il calcule l'id
                    }
                }
                else if (entite.Id == 0)
                {
                    // Recup en cache
                    // Si trouvé : Si ce n'est pas celui qu'on espère on lève une exception sinon c'est le cas Id=0 alors on force la création d'un nouvel enregistrement avec la table par Id < 0
                    // Si non trouvé : on crée un nouvel enreg et on affecte l'id
                    nouvenr = SelectUnEnregistrementParIndex(entite, true);
                    if (nouvenr != null)
                        throw new Exception("EtablissementAdresse déjà existant(e) " + GetDetailsEnr(nouvenr) + Environment.NewLine + "Impossible de créer un(e) EtablissementAdresse avec ces valeurs");
                    nouvenr = new BRIDATOEnrEtablissement_adresse();
                    nouvenr.idId = 0; // Pour qu'il calcule l'id
                }
                else
                {
                    // Recup en cache
                    // Si trouvé : Si ce n'est pas celui qu'on espère on lève une exception
                    // Si non trouvé : on va le chercher en base avec l'Id. Si non trouvé on lève une exception.
                    nouvenr = SelectUnEnregistrementParIndex(entite, true);
                    if (nouvenr != null)
                    {
                        if (nouvenr.idId != entite.Id)
                            throw new Exception("EtablissementAdresse déjà existant(e) " + GetDetailsEnr(nouvenr) + Environment.NewLine + "Impossible de créer un(e) EtablissementAdresse avec ces valeurs");
                    }
                    else
                    {
                        // This lookup reads the loaded records and leaves them all for the next
                        // in-memory lookups.
                        nouvenr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (nouvenr == null)
                            throw new Exception("EtablissementAdresse inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) EtablissementAdresse avec ces valeurs");
                    }
                }
                CopieEntiteToEnr(entite, ref nouvenr);
                nouvenrs.Add(nouvenr);
            }
            return nouvenrs.ToArray();
        }

        /// <summary>
        /// Returns null for a null record instead of throwing.
        /// </summary>
        public static EtablissementAdresse EnrToEntite(BRIDATOEnrEtablissement_adresse enr)
        {
            if (enr == null)
                return null;
            EtablissementAdresse entite = new EtablissementAdresse();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps null items as null entries, so the output has the same length and order as the
        /// input.
        /// </summary>
        public static EtablissementAdresse[] EnrsToEntites(IEnumerable<BRIDATOEnrEtablissement_adresse> enrs)
        {
            List<EtablissementAdresse> entites = new List<EtablissementAdresse>();
            foreach (BRIDATOEnrEtablissement_adresse enr in enrs)
            {
                EtablissementAdresse entite;
                if (enr == null)
                    entite = null;
                else
                {
                    entite = new EtablissementAdresse();
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public EtablissementAdresse SauvegardeEnregistrement(EtablissementAdresse entite)
        {
            // Rejected here because EntiteToEnr would return null and nothing would be saved.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Goes through the single-entity EntiteToEnr, which queries the database for the
            // duplicate check.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public EtablissementAdresse[] SauvegardeEnregistrements(IEnumerable<EtablissementAdresse> entites)
        {
            // Conversion must finish for every entity before saving, so any duplicate exception
            // stops the whole batch.
            BRIDATOEnrEtablissement_adresse[] enrsAEnvoyer = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrsAEnvoyer));
        }

        public EtablissementAdresse SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrEtablissement_adresse[] SelectEnrsParEtablissementId(Int64 etablissementId)
        {
            // etablissementId is an Int64, so it can be written straight into the condition.
            string condition = $"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_adresse), nameof(BRIDATOEnrEtablissement_adresse.idEta))}={etablissementId})";
            // Replaces the loaded records with the query result, which enregistrements then
            // returns sorted by id.
            SQLSelectEnregistrements(condition);
            return enregistrements;
        }
        public BRIDATOEnrEtablissement_adresse[] SelectEnrsParEtablissementId(IEnumerable<Int64> idsLies)
        {
            // An empty list would give "IN ()", so it returns at once with no query.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrEtablissement_adresse[0];
            string c = "";
            foreach (Int64 id in idsLies)
                c += "," + id;
            string condition = $"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_adresse), nameof(BRIDATOEnrEtablissement_adresse.idEta))} IN ({c.Substring(1)}))";
            SQLSelectEnregistrements(condition);
            return enregistrements;
        }

        public EtablissementAdresse[] SelectEntitesParEtablissementId(IEnumerable<Int64> idsLies)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(idsLies));
        }
        public EtablissementAdresse[] SelectEntitesParEtablissementId(Int64 etablissementId)
        {
            return EnrsToEntites(SelectEnrsParEtablissementId(etablissementId));
        }

        /// <summary>
        ///   Sélectionne un enregistrement de cette table.
        /// </summary>
        public BRIDATOEnrEtablissement_adresse SelectUnEnregistrement(string dateDeb, Int64 etablissementId)
        {
            // Keeps digits only, so quotes in dateDeb cannot end the string literal; "1990-12-28"
            // becomes "19901228". Null gives an empty date.
            string dateDebSure = new string((dateDeb ?? "").Where(char.IsDigit).ToArray());
            string condition = $"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_adresse), nameof(BRIDATOEnrEtablissement_adresse.dDateDeb))}=\"{dateDebSure}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_adresse), nameof(BRIDATOEnrEtablissement_adresse.idEta))}={etablissementId})";
            SQLSelectEnregistrements(condition);
            // (dDateDeb, idEta) is treated as unique; more than one match is an error, not a
            // silent pick.
            if (enregistrements.Count() > 1)
                throw new Exception("plusieurs EtablissementAdresse trouvé(e)s.");
            return enregistrements.FirstOrDefault();
        }

        public EtablissementAdresse SelectUneEntite(string dateDeb, Int64 etablissementId)
        {
            return EnrToEntite(SelectUnEnregistrement(dateDeb, etablissementId));
        }

        /// <summary>
        ///   Sélectionne un enregistrement de cette table.
        /// </summary>
        private BRIDATOEnrEtablissement_adresse SelectUnEnregistrementParIndex(EtablissementAdresse entite, bool enCache)
        {
            // false: queries the database, which replaces the loaded records. true: searches only
            // the records already loaded, with an exact string match on DateDeb.
            if (!enCache)
                // Recup en base
                return SelectUnEnregistrement(entite.DateDeb, entite.EtablissementId);
            return enregistrements.FirstOrDefault(enr => (entite.DateDeb ?? "") == enr.dDateDeb && entite.EtablissementId == enr.idEta);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrEtablissement_adresse enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Loads the record first for any key that is not a long, before the base delete runs.
            if (!(clePrimaire is long))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the matching records before the base delete with the same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrEtablissement_adresse[] enregistrements)
        {
            // Nothing to delete counts as success, and the base is not called.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(EtablissementAdresse entite)
        {
            // Calls the Int64 overload, which deletes by condition. A null entity throws.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(Int64 id)
        {
            string condition = $"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_adresse), nameof(BRIDATOEnrEtablissement_adresse.idId))}={id})";
            return DeleteEnregistrements(condition);
        }

        public bool DeleteParEtablissementId(Int64 etablissementId)
        {
            string condition = $"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_adresse), nameof(BRIDATOEnrEtablissement_adresse.idEta))}={etablissementId})";
            return DeleteEnregistrements(condition);
        }

        public bool DeleteParEtablissementId(IEnumerable<Int64> idsLies)
        {
            // An empty list counts as success, avoiding an "IN ()" condition.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string c = "";
            foreach (Int64 id in idsLies)
                c += "," + id;
            string condition = $"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEtablissement_adresse), nameof(BRIDATOEnrEtablissement_adresse.idEta))} IN ({c.Substring(1)}))";
            return DeleteEnregistrements(condition);
        }

        /// <summary>
        ///   Retourne une chaine de caractère contenant la date de début, par exemple : "- Date de début 28/12/1990"
        ///   Le format des dates est fr-FR.
        /// </summary>
        public string GetDetailsEntite(EtablissementAdresse entite)
        {
            // Expects DateDeb in yyyymmdd and prints it as dd/MM/yyyy, for example "19901228"
            // becomes "28/12/1990".
            return Environment.NewLine + "- Date de début " + BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(entite.DateDeb, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy");
        }
        public string GetDetailsEnr(BRIDATOEnrEtablissement_adresse enr)
        {
            return Environment.NewLine + "- Date de début " + BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(enr.dDateDeb, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ).ToString("dd/MM/yyyy");
        }
    }
}
