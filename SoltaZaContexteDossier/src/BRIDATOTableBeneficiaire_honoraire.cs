/*
 * Converts between BeneficiaireHonoraire entities and BRIDATOEnrBeneficiaire_honoraire records,
 * and wraps the base table's select, save and delete calls in entity-level forms. Saving runs
 * entity → EntiteToEnr → base save → entity. EntiteToEnr reads the entity's Id to decide between
 * create, update or upsert, and matches on the key of name, first name, SIREN, NIC and DSN id. The
 * single-entity path queries the database for each lookup, while the batch path loads every row
 * once with recupAll and matches in memory. Conditions are built as strings from the column names
 * that ChampPourRequete returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier {
    /// <summary>
    /// Table of fee beneficiaries. Rows are kept in the base table's current result set, which
    /// every select replaces. Deleting a beneficiary first deletes its fees through
    /// BRIDATOTableHonoraire.
    /// </summary>
    public class BRIDATOTableBeneficiaire_honoraire : BRIDATOTable<BRIDATOEnrBeneficiaire_honoraire> {
        /// <summary>
        /// Fee table used for cascading deletes; TableHonoraire rebuilds it whenever it is missing
        /// or reports a connection other than this table's cnx.
        /// </summary>
        BRIDATOTableHonoraire tableHonoraire;

        /// <summary>
        /// A one-argument call binds here rather than to the overload below; both leave archive
        /// mode off.
        /// </summary>
        public BRIDATOTableBeneficiaire_honoraire(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// Passes barchive through to the base; with the default it behaves like the constructor
        /// above.
        /// </summary>
        public BRIDATOTableBeneficiaire_honoraire(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrBeneficiaire_honoraire); }

        /// <summary>
        /// Compares the cached table's connection with the current cnx so that, after cnx changes,
        /// fees are deleted on the same connection as the beneficiaries.
        /// </summary>
        BRIDATOTableHonoraire TableHonoraire {
            get {
                if (tableHonoraire == null || tableHonoraire.getCnx() != cnx) {
                    tableHonoraire = new BRIDATOTableHonoraire(cnx);
                }
                return tableHonoraire;
            }
        }

        /// <summary>
        /// Hides the base property. Each access sorts the loaded rows by idId into a new array, so
        /// ids 7, 2, 5 come back as 2, 5, 7. Reading it inside a loop therefore sorts on every
        /// iteration.
        /// </summary>
        public new BRIDATOEnrBeneficiaire_honoraire[] enregistrements {
            get {
                var r = base.enregistrements;
                return r.OrderBy(enr => enr.idId).ToArray();
            }
        }
        /// <summary>
        /// Results come back in idId order, not in the order the records were passed in.
        /// </summary>
        public virtual BRIDATOEnrBeneficiaire_honoraire[] SauvegardeEnregistrements(BRIDATOEnrBeneficiaire_honoraire[] enrs) {
            var r = base.SauvegardeEnregistrements(enrs);
            return r.OrderBy(enr => enr.idId).ToArray();
        }
        /// <summary>
        /// Loads every row into the result set, then returns them sorted by idId.
        /// </summary>
        BRIDATOEnrBeneficiaire_honoraire[] RecupererTous() {
            recupAll();
            return enregistrements;
        }
        public BeneficiaireHonoraire[] RecupererToutesEntites() {
            return EnrsToEntites(RecupererTous());
        }
        /// <summary>
        /// Converts whatever the last select left loaded, without querying.
        /// </summary>
        public BeneficiaireHonoraire[] Entites {
            get { return EnrsToEntites(enregistrements); }
        }
        /// <summary>
        /// A negative Id leaves enr.idId as found: the matched row's id, or 0 for a new record. The
        /// strings go through the record's setters, so nulls become "" and overlong values are cut.
        /// </summary>
        void CopieEntiteToEnr(BeneficiaireHonoraire entite, ref BRIDATOEnrBeneficiaire_honoraire enr) {
            if (entite.Id >= 0) {
                enr.idId = entite.Id;
            }
            enr.sQualite = entite.Qualite;
            enr.sRaisonSociale = entite.RaisonSociale;
            enr.sCpltLoc = entite.CpltLoc;
            enr.sLibVoie = entite.LibVoie;
            enr.sInsee = entite.Insee;
            enr.sServiceDistrib = entite.ServiceDistrib;
            enr.sCodePostal = entite.CodePostal;
            enr.sLocalite = entite.Localite;
            enr.sPays = entite.Pays;
            enr.sCodeDistribution = entite.CodeDistribution;
            enr.sCodeTaux = entite.CodeTaux;
            enr.rTvaDroitAuteur = entite.TvaDroitAuteur;
            enr.iMillesime = entite.Millesime;
            enr.sNom = entite.Nom;
            enr.sPrenom = entite.Prenom;
            enr.sSiren = entite.Siren;
            enr.sNic = entite.Nic;
            enr.idDsn = entite.DsnId;
        }
        /// <summary>
        /// Copies every column, Id included, with no normalization on the way out.
        /// </summary>
        static void CopieEnrToEntite(BRIDATOEnrBeneficiaire_honoraire enr, ref BeneficiaireHonoraire entite) {
            entite.Id = enr.idId;
            entite.Qualite = enr.sQualite;
            entite.RaisonSociale = enr.sRaisonSociale;
            entite.CpltLoc = enr.sCpltLoc;
            entite.LibVoie = enr.sLibVoie;
            entite.Insee = enr.sInsee;
            entite.ServiceDistrib = enr.sServiceDistrib;
            entite.CodePostal = enr.sCodePostal;
            entite.Localite = enr.sLocalite;
            entite.Pays = enr.sPays;
            entite.CodeDistribution = enr.sCodeDistribution;
            entite.CodeTaux = enr.sCodeTaux;
            entite.TvaDroitAuteur = enr.rTvaDroitAuteur;
            entite.Millesime = enr.iMillesime;
            entite.Nom = enr.sNom;
            entite.Prenom = enr.sPrenom;
            entite.Siren = enr.sSiren;
            entite.Nic = enr.sNic;
            entite.DsnId = enr.idDsn;
        }
        /// <summary>
        /// Null gives null. Each lookup is a database query on the key and replaces the loaded
        /// rows. Id below 0: reuse the row with the same key, or else a new record with idId 0. Id
        /// 0: create only, throwing if the key already exists. Id above 0: a row matching the key
        /// must carry that Id (Id 5 against a row with idId 7 throws); otherwise the row is fetched
        /// by primary key and must exist. The chosen record is then overwritten from the entity.
        /// </summary>
        public BRIDATOEnrBeneficiaire_honoraire EntiteToEnr(BeneficiaireHonoraire entite) {
            if (entite == null) return null;
            BRIDATOEnrBeneficiaire_honoraire enr;
            if (entite.Id < 0) {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr == null) {
                    enr = new BRIDATOEnrBeneficiaire_honoraire { idId = 0 };
                }
            } else if (entite.Id == 0) {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null) {
                    throw new Exception(string.Format("BeneficiaireHonoraire déjà existant(e) {0}{1}Impossible de créer un(e) BeneficiaireHonoraire avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                }
                enr = new BRIDATOEnrBeneficiaire_honoraire { idId = 0 };
            } else {
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr != null) {
                    if (enr.idId != entite.Id) {
                        throw new Exception(string.Format("BeneficiaireHonoraire déjà existant(e) {0}{1}Impossible de créer un(e) BeneficiaireHonoraire avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                    }
                } else {
                    // No row has this key, so the key fields are changing: fetch by primary key
                    // and let the copy below overwrite them.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null) {
                        throw new Exception(string.Format("BeneficiaireHonoraire inexistant(e) {0}{1}Impossible de créer un(e) BeneficiaireHonoraire avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
                    }
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        /// <summary>
        /// Batch form of the method above: one recupAll, then each entity is matched against the
        /// loaded rows. Records created here are not added to those rows, so two entities with Id 0
        /// and the same key in one batch both become new records rather than hitting the duplicate
        /// check. Null entities are skipped, so the result can be shorter than the input.
        /// </summary>
        public BRIDATOEnrBeneficiaire_honoraire[] EntiteToEnr(IEnumerable<BeneficiaireHonoraire> entites) {
            recupAll();
            var enrs = new List<BRIDATOEnrBeneficiaire_honoraire>();
            foreach (var entite in entites) {
                if (entite != null) {
                    BRIDATOEnrBeneficiaire_honoraire enr;
                    if (entite.Id < 0) {
                        // The in-memory match compares with ==, while the SQL lookup compares
                        // against the stored, truncated and null-to-empty values. Null is read as
                        // empty here too, but an overlong field in the entity may therefore match
                        // in SQL but not here.
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr == null) {
                            enr = new BRIDATOEnrBeneficiaire_honoraire { idId = 0 };
                        }
                    } else if (entite.Id == 0) {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null) {
                            throw new Exception(string.Format("BeneficiaireHonoraire déjà existant(e) {0}{1}Impossible de créer un(e) BeneficiaireHonoraire avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                        }
                        enr = new BRIDATOEnrBeneficiaire_honoraire { idId = 0 };
                    } else {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null) {
                            if (enr.idId != entite.Id) {
                                throw new Exception(string.Format("BeneficiaireHonoraire déjà existant(e) {0}{1}Impossible de créer un(e) BeneficiaireHonoraire avec ces valeurs", GetDetailsEnr(enr), Environment.NewLine));
                            }
                        } else {
                            // Primary-key lookup in the loaded rows, in place of the query the
                            // single-entity form makes.
                            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                            if (enr == null) {
                                throw new Exception(string.Format("BeneficiaireHonoraire inexistant(e) {0}{1}Impossible de créer un(e) BeneficiaireHonoraire avec ces valeurs", GetDetailsEntite(entite), Environment.NewLine));
                            }
                        }
                    }
                    CopieEntiteToEnr(entite, ref enr);
                    enrs.Add(enr);
                }
            }
            return enrs.ToArray();
        }
        /// <summary>
        /// Null gives null; otherwise the result is a new entity filled from every column.
        /// </summary>
        public static BeneficiaireHonoraire EnrToEntite(BRIDATOEnrBeneficiaire_honoraire enr) {
            if (enr == null) return null;
            var entite = new BeneficiaireHonoraire();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps nulls in place, so the output has one entry per input, at the same index.
        /// </summary>
        public static BeneficiaireHonoraire[] EnrsToEntites(IEnumerable<BRIDATOEnrBeneficiaire_honoraire> enrs) {
            var entites = new List<BeneficiaireHonoraire>();
            foreach (var enr in enrs) {
                BeneficiaireHonoraire entite;
                if (enr == null) {
                    entite = null;
                } else {
                    entite = new BeneficiaireHonoraire();
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        /// <summary>
        /// Null is rejected here because EntiteToEnr would return null for it. The saved record is
        /// converted back, so the caller receives what the base save returned.
        /// </summary>
        public BeneficiaireHonoraire SauvegardeEnregistrement(BeneficiaireHonoraire entite) {
            if (entite == null) {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// EntiteToEnr drops null entities, so the result can be shorter than the input and comes
        /// back ordered by idId.
        /// </summary>
        public BeneficiaireHonoraire[] SauvegardeEnregistrements(IEnumerable<BeneficiaireHonoraire> entites) {
            var enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        public BeneficiaireHonoraire SelectUneEntite(object clePrimaire) {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        /// <summary>
        /// Builds a condition such as (col=42), where col is the column name ChampPourRequete gives
        /// for idDsn; the loaded rows are replaced and returned sorted.
        /// </summary>
        public BRIDATOEnrBeneficiaire_honoraire[] SelectEnrsParDsnId(long dsnId) {
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("idDsn"), dsnId));
            return enregistrements;
        }

        /// <summary>
        /// An empty or null list returns at once without querying, leaving the loaded rows as they
        /// were. For ids 3 and 8 the loop builds ",3,8", and Substring(1) drops the leading comma
        /// to give IN (3,8). The sequence is enumerated twice, once by Count and once by the loop.
        /// </summary>
        public BRIDATOEnrBeneficiaire_honoraire[] SelectEnrsParDsnId(IEnumerable<long> idsLies) {
            if (idsLies == null || idsLies.Count() == 0) {
                return new BRIDATOEnrBeneficiaire_honoraire[] { };
            }
            var ids = "";
            foreach (var id in idsLies) {
                ids += "," + id;
            }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("idDsn"), ids.Substring(1)));
            return enregistrements;
        }

        public BeneficiaireHonoraire[] SelectEntitesParDsnId(IEnumerable<long> idsLies) {
            return EnrsToEntites(SelectEnrsParDsnId(idsLies));
        }
        /// <summary>
        /// Same filter as SelectEnrsParDsnId, converted to entities.
        /// </summary>
        public BeneficiaireHonoraire[] SelectEntitesParDsnId(long dsnId) {
            return EnrsToEntites(SelectEnrsParDsnId(dsnId));
        }
        /// <summary>
        /// Doubles each double quote so the value can sit inside "...": a"b becomes a""b. Null
        /// stays null, and string.Format then writes it as nothing, giving col="".
        /// </summary>
        static string EchapperValeur(string valeur) {
            return valeur == null ? null : valeur.Replace("\"", "\"\"");
        }
        /// <summary>
        /// Exact match on the four text columns plus the DSN id, for example (nom="X") AND ... AND
        /// (dsn=42).
        /// </summary>
        public BRIDATOEnrBeneficiaire_honoraire SelectUnEnregistrement(string nom, string prenom, string siren, string nic, long dsnId) {
            SQLSelectEnregistrements(string.Format("({0}=\"{1}\") AND ({2}=\"{3}\") AND ({4}=\"{5}\") AND ({6}=\"{7}\") AND ({8}={9})", typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("sNom"), EchapperValeur(nom), typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("sPrenom"), EchapperValeur(prenom), typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("sSiren"), EchapperValeur(siren), typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("sNic"), EchapperValeur(nic), typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("idDsn"), dsnId));
            // Two or more matching rows make the key ambiguous, so this throws instead of picking
            // one; no match returns null.
            if (enregistrements.Count() > 1) {
                throw new Exception("plusieurs BeneficiaireHonoraire trouvé(e)s.");
            }
            return enregistrements.FirstOrDefault();
        }
        
        public BeneficiaireHonoraire SelectUneEntite(string nom, string prenom, string siren, string nic, long dsnId) {
            return EnrToEntite(SelectUnEnregistrement(nom, prenom, siren, nic, dsnId));
        }
        /// <summary>
        /// With enCache false this queries by the key. With enCache true it searches the rows
        /// already loaded, reading null as "" on both sides and requiring the same DSN id.
        /// </summary>
        BRIDATOEnrBeneficiaire_honoraire SelectUnEnregistrementParIndex(BeneficiaireHonoraire entite, bool enCache = false) {
            if (!enCache) {
                return SelectUnEnregistrement(entite.Nom, entite.Prenom, entite.Siren, entite.Nic, entite.DsnId);
            }
            return enregistrements.FirstOrDefault(
                enr =>
                    (entite.Nom ?? "") == (enr.sNom ?? "") && (entite.Prenom ?? "") == (enr.sPrenom ?? "") && (entite.Siren ?? "") == (enr.sSiren ?? "") && (entite.Nic ?? "") == (enr.sNic ?? "") && entite.DsnId == enr.idDsn);
        }
        #region Suppression
        /// <summary>
        /// Deletes the fees of one beneficiary through the fee table.
        /// </summary>
        void SupprimerEnregistrementsLies(long id) {
            TableHonoraire.DeleteParBeneficiaireHonoraireId(id);
        }
        void SupprimerEnregistrementsLies(IEnumerable<long> ids) {
            TableHonoraire.DeleteParBeneficiaireHonoraireId(ids);
        }
        /// <summary>
        /// Deletes the fees before the beneficiary row itself.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrBeneficiaire_honoraire enregistrement) {
            SupprimerEnregistrementsLies(enregistrement.idId);
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// A long key is used directly. Any other key type is first resolved with a select, which
        /// replaces the loaded rows. If no row is found, no fees are deleted, but the base delete
        /// still runs.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire) {
            if (clePrimaire is long) {
                SupprimerEnregistrementsLies((long)clePrimaire);
            } else {
                var enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null) {
                    SupprimerEnregistrementsLies(enr.idId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>
        /// Selects the rows matching the condition to collect their ids and delete their fees, then
        /// deletes the rows with the same condition; the loaded rows are left as this select set
        /// them.
        /// </summary>
        public override bool DeleteEnregistrements(string condition) {
            if (SQLSelectEnregistrements(condition) > 0) {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            }
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>
        /// The parameter hides the enregistrements property. Null or empty returns true with
        /// nothing deleted.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrBeneficiaire_honoraire[] enregistrements) {
            if (enregistrements == null || enregistrements.Count() == 0) {
                return true;
            }
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            return base.DeleteEnregistrements(enregistrements);
        }
        /// <summary>
        /// Deletes by the entity's Id alone; the other fields play no part, and the entity must not
        /// be null.
        /// </summary>
        public bool DeleteEnregistrement(BeneficiaireHonoraire entite) {
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>
        /// Goes through the condition-based delete, so the matching row's fees are removed as well.
        /// </summary>
        public bool DeleteEnregistrement(long id) {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("idId"), id));
        }
        /// <summary>
        /// Deletes every beneficiary of one DSN, together with their fees.
        /// </summary>
        public bool DeleteParDsnId(long dsnId) {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("idDsn"), dsnId));
        }
        /// <summary>
        /// Same list building as SelectEnrsParDsnId; an empty or null list returns true without
        /// deleting anything.
        /// </summary>
        public bool DeleteParDsnId(IEnumerable<long> idsLies) {
            if (idsLies == null || idsLies.Count() == 0) {
                return true;
            }
            var ids = "";
            foreach (var id in idsLies) {
                ids += "," + id;
            }
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBeneficiaire_honoraire).ChampPourRequete("idDsn"), ids.Substring(1)));
        }
        #endregion

        /// <summary>
        /// Returns "" for every entity, so the exception messages in EntiteToEnr carry no details
        /// of the entity.
        /// </summary>
        public string GetDetailsEntite(BeneficiaireHonoraire entite) {
            return "";
        }
        /// <summary>
        /// Returns "" for every record, so the duplicate messages carry no details of the existing
        /// row.
        /// </summary>
        public string GetDetailsEnr(BRIDATOEnrBeneficiaire_honoraire enr) {
            return "";
        }
    }
}
