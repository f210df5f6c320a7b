/*
 * Converts between Prime entities and records of the PRIME table and wraps the base table's
 * select, save and delete calls for them. On the way in, EntiteToEnr decides from the entity Id
 * and a five-field key (type, start date, end date, origin date, versement id) whether to reuse a
 * record, create one with idId 0, or throw; CopieEntiteToEnr then fills the record and the base
 * class saves it. On the way out, EnrToEntite and EnrsToEntites rebuild entities from the records.
 * Most read methods run recupAll or SQLSelectEnregistrements and then read the enregistrements
 * property, so each select's records must be read before the next select runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using BRIDATO;
using BRIDATO.SQL;

 


namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTablePrime : BRIDATOTable<BRIDATOEnrPrime>
    {
        /// <summary>
        /// A one-argument call binds here rather than to the next constructor, because C# prefers
        /// the overload that needs no default value; both pass barchive false.
        /// </summary>
        public BRIDATOTablePrime(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        public BRIDATOTablePrime(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPrime);
        }

        /// <summary>
        /// Builds a new array sorted by idId ascending on every read, so loops that read it
        /// repeatedly, such as the lookup in the batch EntiteToEnr, sort each time.
        /// </summary>
        public BRIDATOEnrPrime[] enregistrements => base.enregistrements.OrderBy(enr => enr.idId).ToArray();


        /// <summary>
        /// The saved records come back sorted by idId, not in the order of enrs; the entity
        /// overload of SauvegardeEnregistrements binds here and inherits that order.
        /// </summary>
        public virtual BRIDATOEnrPrime[] SauvegardeEnregistrements(BRIDATOEnrPrime[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }



        #region récupérations, sauvegarde diverses

        
        /// <summary>
        /// Loads every row with recupAll, then returns them through the sorted enregistrements
        /// property.
        /// </summary>
        private BRIDATOEnrPrime[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }


        public SoltaZa.Entites.Dossier.Prime[] RecupererToutesEntites()
        {
            BRIDATOEnrPrime[] enrs = RecupererTous();
            return EnrsToEntites(enrs);          
        }


        /// <summary>
        /// Converts whatever records are currently held, without running a query.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime[] Entites => EnrsToEntites(enregistrements);



        /// <summary>
        /// A negative entity Id leaves the record's idId as found or created. When copiePropSaisie
        /// is true, rMontantSaisi is stored as null if the entity has no value or the value equals
        /// MontantCalc: with MontantCalc 120, an entered 120 becomes null and an entered 150 stays
        /// 150. When it is false, rMontantSaisi is left untouched. The record setters truncate
        /// sType to 3 characters, turn null strings into "", and throw
        /// BRIDATOEnrExceptionDateInvalide for a non-empty date that is not in SQL format.
        /// </summary>
        private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.Prime entite, ref BRIDATOEnrPrime enr, bool copiePropSaisie)
        {
            if (entite.Id >= 0)
                enr.idId = entite.Id;

            enr.rMontantCalc = entite.MontantCalc;
            if (copiePropSaisie)
                enr.rMontantSaisi = ((!entite.MontantSaisiEnr.HasValue) || entite.MontantSaisiEnr == entite.MontantCalc) ? (double?)null : entite.MontantSaisiEnr;

            enr.bExclure = entite.Exclure;
            enr.sType = entite.TypePrime;
            enr.dDateDebRatt = entite.DateDebRatt;
            enr.dDateFinRatt = entite.DateFinRatt;
            enr.dDateVersOrigine = entite.DateVersOrigine;
            enr.idVer = entite.VersementId;
        }


        /// <summary>
        /// Copies every field as stored, so a null rMontantSaisi stays null in MontantSaisiEnr
        /// rather than falling back to MontantCalc.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrPrime enr, ref SoltaZa.Entites.Dossier.Prime entite)
        {
            entite.Id = enr.idId;

            entite.MontantCalc = enr.rMontantCalc;
            entite.MontantSaisiEnr = enr.rMontantSaisi;
            entite.Exclure = enr.bExclure;
            entite.TypePrime = enr.sType;
            entite.DateDebRatt = enr.dDateDebRatt;
            entite.DateFinRatt = enr.dDateFinRatt;
            entite.DateVersOrigine = enr.dDateVersOrigine;
            entite.VersementId = enr.idVer;
        }


        /// <summary>
        /// The branches come down to this. Id &lt; 0 reuses the record matching the key, or creates
        /// a new one. Id 0 throws if the key already exists, otherwise creates a new record. Id
        /// &gt; 0 throws if the key belongs to another idId, reuses the record if the key has the
        /// same idId, and otherwise loads by id, throwing if there is none. Each lookup queries the
        /// database. Example: an entity with Id 5 whose key matches record 7 throws "déjà
        /// existant".
        /// </summary>
        public BRIDATOEnrPrime EntiteToEnr(SoltaZa.Entites.Dossier.Prime entite, bool copiePropSaisie)
        {
            if (entite == null) return null;

            BRIDATOEnrPrime enr;
            if (entite.Id < 0)
            {
                // on recherche s'il existe déjà un enregistrement avec les valeurs de l'entité :
                enr = SelectUnEnregistrementParIndex(entite);
                if (enr == null) // pas d'enregistrement trouvé, on en crée un nouveau
                    enr = new BRIDATOEnrPrime { idId = 0 }; 
            }
            else 
            {
                if (entite.Id == 0)
                {
                    // on recherche s'il existe déjà un enregistrement avec les valeurs de l'entité (sauf l'identifiant) :
                    enr = SelectUnEnregistrementParIndex(entite);
                    if (enr != null) // un enregistrement a été trouvé avec les mêmes valeurs mais pas le même identifiant (=0)            
                        throw new Exception($"Prime déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Prime avec ces valeurs");
                   
                    enr = new BRIDATOEnrPrime { idId = 0 };
                }
                else // entite.Id > 0
                {
                    // on recherche s'il existe déjà un enregistrement avec les valeurs de l'entité (sauf l'identifiant) :
                    enr = SelectUnEnregistrementParIndex(entite);
                    if (enr != null)  // un enregistrement a été trouvé avec les mêmes valeurs
                    {
                        if (enr.idId != entite.Id)  // mais pas le même identifiant
                            throw new Exception($"Prime déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Prime avec ces valeurs");
                    }
                    else 
                    {
                        // l'entité à un Id alors on recherhe et met à jour directement (on considère que l'index de l'entité n'est pas utilisé) :
                        enr = SelectUnEnregistrement(entite.Id);
                        if (enr == null)
                            throw new Exception($"Prime inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) Prime avec ces valeurs");
                    }                   
                }
            }
 
            // The entity values are copied only after a record has been chosen, so a reused record
            // keeps its idId while the other fields are overwritten.
            CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
            return enr;
        }


        /// <summary>
        /// Same decision rules as the single-entity overload, but recupAll loads the table once and
        /// every lookup then searches that cache in memory. Records created earlier in this loop
        /// are not added to the cache, so later entities are not matched against them.
        /// </summary>
        public BRIDATOEnrPrime[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Dossier.Prime> entites, bool copiePropSaisie)
        {
            recupAll();

            List<BRIDATOEnrPrime> enrs = new List<BRIDATOEnrPrime>();
            foreach (SoltaZa.Entites.Dossier.Prime entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than entites and its
                // positions need not match.
                if (entite == null) continue;

                BRIDATOEnrPrime enr;
                if (entite.Id < 0)
                {
                    // on recherche s'il existe déjà un enregistrement avec les valeurs de l'entité :
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null) // pas d'enregistrement trouvé, on en crée un nouveau
                        enr = new BRIDATOEnrPrime { idId = 0 };
                }
                else
                {
                    if (entite.Id == 0)
                    {
                        // on recherche s'il existe déjà un enregistrement avec les valeurs de l'entité (sauf l'identifiant) :
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null) // un enregistrement a été trouvé avec les mêmes valeurs mais pas le même identifiant (=0)
                            throw new Exception($"Prime déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Prime avec ces valeurs");

                        enr = new BRIDATOEnrPrime { idId = 0 };
                    }
                    else // entite.Id > 0
                    {
                        // on recherche s'il existe déjà un enregistrement avec les valeurs de l'entité (sauf l'identifiant) :
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null)  // un enregistrement a été trouvé avec les mêmes valeurs
                        {
                            if (enr.idId != entite.Id)  // mais pas le même identifiant
                                throw new Exception($"Prime déjà existant(e) {GetDetailsEnr(enr)}{Environment.NewLine}Impossible de créer un(e) Prime avec ces valeurs");
                        }
                        else
                        {
                            // l'entité à un Id alors on recherhe et met à jour directement (on considère que l'index de l'entité n'est pas utilisé) :
                            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                            if (enr == null)
                                throw new Exception($"Prime inexistant(e) {GetDetailsEntite(entite)}{Environment.NewLine}Impossible de créer un(e) Prime avec ces valeurs");
                        }
                    }
                }

                CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
                enrs.Add(enr);
            }                 
            return enrs.ToArray();
        }
        

        public static SoltaZa.Entites.Dossier.Prime EnrToEntite(BRIDATOEnrPrime enr)
        {
            if (enr == null) return null;

            SoltaZa.Entites.Dossier.Prime entite = new SoltaZa.Entites.Dossier.Prime();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }


        /// <summary>
        /// A null record gives a null entity at the same position, so the output has the same
        /// length and order as enrs.
        /// </summary>
        public static SoltaZa.Entites.Dossier.Prime[] EnrsToEntites(IEnumerable<BRIDATOEnrPrime> enrs)
        {
            List<SoltaZa.Entites.Dossier.Prime> entites = new List<SoltaZa.Entites.Dossier.Prime>();
            foreach (BRIDATOEnrPrime enr in enrs)
            {
                SoltaZa.Entites.Dossier.Prime entite = null;
                if (enr != null)
                {
                    entite = new SoltaZa.Entites.Dossier.Prime();                   
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }         
            return entites.ToArray();
        }
        #endregion


        #region Sauvegardes


        /// <summary>
        /// The returned entity is rebuilt from the record that the base save returns, not from the
        /// entity passed in.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime SauvegardeEnregistrement(SoltaZa.Entites.Dossier.Prime entite, bool copiePropSaisie)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
        }


        /// <summary>
        /// Null entities are dropped during conversion, and the returned entities are ordered by Id
        /// through the sorting overload, so callers should not pair them with the input by index.
        /// </summary>
        public SoltaZa.Entites.Dossier.Prime[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Dossier.Prime> entites, bool copiePropSaisie)
        {
            BRIDATOEnrPrime[] enrs = EntiteToEnr(entites, copiePropSaisie);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        #endregion


        #region Sélections


        public SoltaZa.Entites.Dossier.Prime SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }


        /// <summary>
        /// The condition has the form "(column=versementId)", with the column name supplied by
        /// ChampPourRequete for idVer.
        /// </summary>
        public BRIDATOEnrPrime[] SelectEnrsParVersementId(long versementId)
        {
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "idVer")}={versementId})");
            return enregistrements;
        }


        public BRIDATOEnrPrime[] SelectEnrsParVersementId(IEnumerable<long> idsLies)
        {
            // A null or empty list returns an empty array without running a query.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrPrime[0];
            // Each id is prefixed with a comma and the first comma is cut off: ids 3 and 8 give
            // ",3,8", then "3,8", then "(column IN (3,8))".
            string sIN = "";
            foreach (long idLie in idsLies)
                sIN += "," + idLie.ToString();

            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "idVer")} IN ({sIN.Substring(1)}))");
            return enregistrements;
        }


        public SoltaZa.Entites.Dossier.Prime[] SelectEntitesParVersementId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParVersementId(idsLies));
        }


        public SoltaZa.Entites.Dossier.Prime[] SelectEntitesParVersementId(long versementId)
        {
            return EnrsToEntites(SelectEnrsParVersementId(versementId));
        }



        /// <summary>
        /// Matches all five key fields, with the strings in double quotes. It throws when more than
        /// one row matches and returns null when none does.
        /// </summary>
        public BRIDATOEnrPrime SelectUnEnregistrement(string typePrime, string dateDebRatt, string dateFinRatt, string dateVersOrigine, long versementId)
        {
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "sType")}=\"{EchappeValeur(typePrime)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "dDateDebRatt")}=\"{EchappeValeur(dateDebRatt)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "dDateFinRatt")}=\"{EchappeValeur(dateFinRatt)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "dDateVersOrigine")}=\"{EchappeValeur(dateVersOrigine)}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "idVer")}={versementId})");
            if(enregistrements.Count() > 1)
                throw new Exception("plusieurs Prime trouvé(e)s.");           
            return enregistrements.FirstOrDefault();
        }


        /// <summary>
        /// Doubles each double quote so the value stays inside its quoted literal: a"b becomes
        /// a""b. A null value stays null and interpolates as an empty string.
        /// </summary>
        private static string EchappeValeur(string valeur)
        {
            return valeur?.Replace("\"", "\"\"");
        }


        public SoltaZa.Entites.Dossier.Prime SelectUneEntite(string typePrime, string dateDebRatt, string dateFinRatt, string dateVersOrigine, long versementId)
        {
            return EnrToEntite(SelectUnEnregistrement(typePrime, dateDebRatt, dateFinRatt, dateVersOrigine, versementId));
        }


        /// <summary>
        /// With enCache false the database is queried. With enCache true the loaded records are
        /// searched, and null entity strings are compared as "" because the record setters store
        /// null strings as "".
        /// </summary>
        private BRIDATOEnrPrime SelectUnEnregistrementParIndex(SoltaZa.Entites.Dossier.Prime entite, bool enCache = false)
        {
            if (enCache == false)
                return SelectUnEnregistrement(entite.TypePrime, entite.DateDebRatt, entite.DateFinRatt, entite.DateVersOrigine, entite.VersementId);

            return enregistrements.FirstOrDefault(enr => ((entite.TypePrime ?? "") == enr.sType) && ((entite.DateDebRatt ?? "") == enr.dDateDebRatt) && ((entite.DateFinRatt ?? "") == enr.dDateFinRatt) && ((entite.DateVersOrigine ?? "") == enr.dDateVersOrigine) && (entite.VersementId == enr.idVer));
        }


        #endregion



        #region Destruction

        
        public override bool DeleteEnregistrement(BRIDATOEnrPrime enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }


        /// <summary>
        /// A key that is not a long is selected first, then passed on to the base delete.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if(clePrimaire is long == false)
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }


        /// <summary>
        /// Runs a select with the same condition before the base delete.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrPrime[] enregistrements)
        {
            // A null or empty array returns true without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }       


        /// <summary>
        /// entite.Id is a long, so this call binds to DeleteEnregistrement(long) rather than the
        /// object overload. A null entite throws here.
        /// </summary>
        public bool DeleteEnregistrement(SoltaZa.Entites.Dossier.Prime entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Goes through DeleteEnregistrements(string), which selects the matching rows before
        /// deleting them.
        /// </summary>
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "idId")}={id})");
        }


        public bool DeleteParVersementId(long versementId)
        {
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "idVer")}={versementId})");
        }

        /// <summary>
        /// A null or empty list returns true without deleting; otherwise the IN list is built the
        /// same way as in SelectEnrsParVersementId.
        /// </summary>
        public bool DeleteParVersementId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string sIN = "";
            foreach (long idLie in idsLies)
                sIN += "," + idLie.ToString();
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPrime), "idVer")} IN ({sIN.Substring(1)}))");
        }

        #endregion



        #region Présentations
        /// <summary>
        /// Builds the detail text used in the "inexistant(e)" error. Each date is read in SQL
        /// format and shown as dd/MM/yyyy, and the versement id is not included.
        /// </summary>
        public string GetDetailsEntite(SoltaZa.Entites.Dossier.Prime entite)
        {
            return $"{Environment.NewLine}- Type : {entite.TypePrime}{Environment.NewLine}- Date de début {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(entite.DateDebRatt, BRIDATO.Util.BRIDATODate.Format.SQL).ToString("dd/MM/yyyy")}{Environment.NewLine}- Date de fin {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(entite.DateFinRatt, BRIDATO.Util.BRIDATODate.Format.SQL).ToString("dd/MM/yyyy")}{Environment.NewLine}- Date {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(entite.DateVersOrigine, BRIDATO.Util.BRIDATODate.Format.SQL).ToString("dd/MM/yyyy")}";
        }


        /// <summary>
        /// Same text built from a record, used in the "déjà existant(e)" errors to show the
        /// conflicting row.
        /// </summary>
        public string GetDetailsEnr(BRIDATOEnrPrime enr)
        {
            return $"{Environment.NewLine}- Type : {enr.sType}{Environment.NewLine}- Date de début {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(enr.dDateDebRatt, BRIDATO.Util.BRIDATODate.Format.SQL).ToString("dd/MM/yyyy")}{Environment.NewLine}- Date de fin {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(enr.dDateFinRatt, BRIDATO.Util.BRIDATODate.Format.SQL).ToString("dd/MM/yyyy")}{Environment.NewLine}- Date {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(enr.dDateVersOrigine, BRIDATO.Util.BRIDATODate.Format.SQL).ToString("dd/MM/yyyy")}";
        }
        #endregion
    }
}
