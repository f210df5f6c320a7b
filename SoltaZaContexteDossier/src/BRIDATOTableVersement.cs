using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;
using Bridato.UtilsDivers;
using static Bridato.UtilsDivers.ObjectHelper;

namespace SoltaZa.Contexte.Dossier
{
    // <summary>Procure l'ensemble des méthodes d'accès aux données du tableau VERSEMENT.</summary>
    public class BRIDATOTableVersement : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrVersement>
    {
        private BRIDATOTableRemuneration tableRemunerationLiee;
        private BRIDATOTablePrime tablePrimeLiee;
        private BRIDATOTableRevenu_brut tableRevenuBrutLiee;
        private BRIDATOTableBase_assujettie tableBaseAssujettieLiee;
        private BRIDATOTableRegularisation_pas tableRegularisationPasLiee;
        private BRIDATOTablePer_affil_retraite_a_tort tablePerAffilRetraiteATortLiee;
        private BRIDATOTableBase_assuj_reg_vieill_a_tort tableBaseAssujRegVieillATort;

        /// <summary>Constructeur</summary>
        /// <param name="bddcnx">Connexion à utiliser par l'objet</param>
        public BRIDATOTableVersement(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        /// <summary>Constructeur</summary>
        /// <param name="bddcnx">Connexion à utiliser par l'objet</param>
        /// <param name="barchive">si true, représente les archives de la table</param>
        public BRIDATOTableVersement(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        /// <summary>Retourne le type associé à l'enregistrement de ce tableau.</summary>
        /// <returns>le type associé à l'enregistrement de ce tableau.</returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrVersement);
        }

        /// <summary>
        /// fonction charge les enregistrements regroupés par DsnId.
        /// </summary>
        /// <param name="idLie">La valeur du champ DsnId</param>
        /// <returns>les enregistrements dont le champ DsnId correspond à <paramref name="idLie"/></returns>
        public BRIDATOEnrVersement[] SelectEnrsParDsnId(long idLie)
        {
            // Construction du tri et de la requete.
            SQLSelectEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("idDsn") + '=' + idLie + ')', "", "");
            return enregistrements;
        }

        /// <summary>
        /// fonction charge les enregistrements regroupés par DsnId.
        /// </summary>
        /// <param name="idsLies">Les valeurs du champ DsnId</param>
        /// <returns>les enregistrements dont le champ DsnId correspond à <paramref name="idsLies"/></returns>
        public BRIDATOEnrVersement[] SelectEnrsParDsnId(IEnumerable<long> idsLies)
        {
            // A null or empty list returns an empty array without a query, since an empty IN ()
            // list would not be valid SQL.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrVersement[0];
            }
            string baseCond = "";
            foreach (long val in idsLies)
            {
                baseCond = baseCond + "," + val.ToString();
            }
            // Substring(1) drops the leading comma. Example: ids 4 and 7 build ",4,7", which
            // becomes "IN (4,7)". Only long values are concatenated into the condition.
            SQLSelectEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("idDsn") + " IN (" + baseCond.Substring(1) + "))", "", "");
            return enregistrements;
        }

        public Versement[] SelectEntitesParDsnId(IEnumerable<long> idLies)
        {
            return EnrsToEntites(SelectEnrsParDsnId(idLies));
        }

        public Versement[] SelectEntitesParDsnId(long idLie)
        {
            return EnrsToEntites(SelectEnrsParDsnId(idLie));
        }

        public BRIDATOEnrVersement[] SelectEnrsParContratId(long idLie)
        {
            // Construction du tri et de la requete.
            SQLSelectEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("idCt") + '=' + idLie + ')', "", "");
            return enregistrements;
        }

        public Versement[] SelectEntitesParContratId(long idLie)
        {
            return EnrsToEntites(SelectEnrsParContratId(idLie));
        }

        /// <summary>
        /// fonction charge les enregistrements regroupés par ContratId.
        /// </summary>
        /// <param name="contratId">La valeur du champ ContratId</param>
        /// <param name="dsnId">La valeur du champ DsnId</param>
        /// <returns>les enregistrements dont le champ ContratId correspond à <paramref name="contratId"/> et DsnId à <paramref name="dsnId"/></returns>
        public BRIDATOEnrVersement[] SelectEnrsParContratDsn(long contratId, long dsnId)
        {
            // This instance exists only so GetPropertyName can read the names of idCt and idDsn
            // from the lambdas; its values are not used.
            var enr = new BRIDATOEnrVersement();
            // Construction du tri et de la requete.
            SQLSelectEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete(GetPropertyName(() => enr.idCt)) + '=' + contratId + ") AND (" + typeof(BRIDATOEnrVersement).ChampPourRequete(GetPropertyName(() => enr.idDsn)) + '=' + dsnId + ')', "", "");
            return enregistrements;
        }

        public Versement[] SelectEntitesParContratDsn(long contratId, long dsnId)
        {
            return EnrsToEntites(SelectEnrsParContratDsn(contratId, dsnId));
        }

        /// <summary>
        /// The condition-based override is used here, so the linked rows of the matched payments
        /// are deleted first.
        /// </summary>
        public bool DeleteParDsnId(long idLie)
        {
            return DeleteEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("idDsn") + '=' + idLie + ')');
        }

        public bool DeleteParDsnId(IEnumerable<long> idsLies)
        {
            // A null or empty list is treated as a successful delete with nothing to remove.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string baseCond = "";
            foreach (long val in idsLies)
            {
                baseCond = baseCond + "," + val.ToString();
            }
            // The condition-based override is used, so the linked rows of every matched payment
            // are deleted too.
            return DeleteEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("idDsn") + " IN (" + baseCond.Substring(1) + "))");
        }

        private BRIDATOTableRemuneration TableRemunerationLiee
        {
            get
            {
                // The cached linked table is rebuilt when this table's connection has changed, so
                // the cascading deletes run on the same connection as the payment delete.
                if (tableRemunerationLiee == null || tableRemunerationLiee.getCnx() != this.cnx)
                {
                    tableRemunerationLiee = new BRIDATOTableRemuneration(this.cnx);
                }
                return tableRemunerationLiee;
            }
        }

        private BRIDATOTablePrime TablePrimeLiee
        {
            get
            {
                if (tablePrimeLiee == null || tablePrimeLiee.getCnx() != this.cnx)
                {
                    tablePrimeLiee = new BRIDATOTablePrime(this.cnx);
                }
                return tablePrimeLiee;
            }
        }

        private BRIDATOTableRevenu_brut TableRevenuBrutLiee
        {
            get
            {
                if (tableRevenuBrutLiee == null || tableRevenuBrutLiee.getCnx() != this.cnx)
                {
                    tableRevenuBrutLiee = new BRIDATOTableRevenu_brut(this.cnx);
                }
                return tableRevenuBrutLiee;
            }
        }

        private BRIDATOTableBase_assujettie TableBaseAssujettieLiee
        {
            get
            {
                if (tableBaseAssujettieLiee == null || tableBaseAssujettieLiee.getCnx() != this.cnx)
                {
                    tableBaseAssujettieLiee = new BRIDATOTableBase_assujettie(this.cnx);
                }
                return tableBaseAssujettieLiee;
            }
        }

        private BRIDATOTableRegularisation_pas TableRegularisationPasLiee
        {
            get
            {
                if (tableRegularisationPasLiee == null || tableRegularisationPasLiee.getCnx() != this.cnx)
                {
                    tableRegularisationPasLiee = new BRIDATOTableRegularisation_pas(this.cnx);
                }
                return tableRegularisationPasLiee;
            }
        }

        private BRIDATOTablePer_affil_retraite_a_tort TablePerAffilRetraiteATortLiee
        {
            get
            {
                if (tablePerAffilRetraiteATortLiee == null || tablePerAffilRetraiteATortLiee.getCnx() != this.cnx)
                {
                    tablePerAffilRetraiteATortLiee = new BRIDATOTablePer_affil_retraite_a_tort(this.cnx);
                }
                return tablePerAffilRetraiteATortLiee;
            }
        }

        private BRIDATOTableBase_assuj_reg_vieill_a_tort TableBaseAssujRegVieillATort
        {
            get
            {
                if (tableBaseAssujRegVieillATort == null || tableBaseAssujRegVieillATort.getCnx() != this.cnx)
                {
                    tableBaseAssujRegVieillATort = new BRIDATOTableBase_assuj_reg_vieill_a_tort(this.cnx);
                }
                return tableBaseAssujRegVieillATort;
            }
        }

        /// <summary>Retourne un tableau composé de tous les enregistrements du tableau courant.</summary>
        public BRIDATOEnrVersement[] enregistrements { get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); } }

        /// <summary>Effectue la sauvagarde des enregistrements contenus dans le tableau <paramref name="enrs"/>.</summary>
        /// <param name="enrs">Le tableau contenant les enregistrements à sauvagarder.</param>
        /// <returns>Retourne le tableau des enregistrements sauvegardés.</returns>
        public virtual BRIDATOEnrVersement[] SauvegardeEnregistrements(BRIDATOEnrVersement[] enrs)
        {
            // The saved records are returned sorted by idId, the same order as the enregistrements
            // property.
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>Charge tous les enregistrements en table.</summary>
        /// <returns>retourne la liste des enregistrements.</returns>
        private BRIDATOEnrVersement[] RecupererTous()
        {
            // recupAll loads every row; the result is returned sorted by idId.
            recupAll();
            return enregistrements;
        }

        /// <summary>réalise le chargement de tous les enregistrements de la table et convertit leurs données en entités.</summary>
        /// <returns>les entités créées</returns>
        public Versement[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>Les entités contenues dans cette liste.</summary>
        public Versement[] Entites { get { return EnrsToEntites(enregistrements); } }

        /// <summary>Copie les valeurs d'une entité dans un enregistrement</summary>
        /// <param name="entite">L'entité contenant les données à copier</param>
        /// <param name="enr">L'enregistrement dans lequel seront copiées les valeurs de l'entité</param>
        /// <param name="copiePropSaisie">si vrai, le résultat enregistré et les propriétés saisies sont mis à jour en tenant compte des valeurs de l'entité ; sinon, seul le résultat calculé est mis à jour.</param>
        private void CopieEntiteToEnr(Versement entite, ref BRIDATOEnrVersement enr, bool copiePropSaisie)
        {
            // Only a positive or zero id is copied. A negative id leaves the id of the row found
            // by index, or 0 for a new record, so a negative entity id never reaches the database.
            if (entite.Id >= 0)
            {
                enr.idId = entite.Id;
            }

            enr.dDate = entite.Date;
            enr.rNetVerseCalc = entite.NetVerseCalc;
            // When copiePropSaisie is false, the override columns are left as they were on the
            // record: the loaded values for an existing row, the defaults for a new one.
            if (copiePropSaisie)
            {
                // A manual override is stored only when it has a value and differs from the
                // computed value; otherwise the column is written as null. Example: computed
                // 1500.00 with an override of 1500.00 stores null, while an override of 1450.00 is
                // kept.
                enr.rNetVerseSaisi = entite.NetVerseSaisiEnr.HasValue && entite.NetVerseSaisiEnr.Value != entite.NetVerseCalc ? entite.NetVerseSaisiEnr : null;
            }
            enr.rNetFiscalCalc = entite.NetFiscalCalc;
            if (copiePropSaisie)
            {
                enr.rNetFiscalSaisi = entite.NetFiscalSaisiEnr.HasValue && entite.NetFiscalSaisiEnr.Value != entite.NetFiscalCalc ? entite.NetFiscalSaisiEnr : null;
            }
            enr.rNetFiscalPotentiel = entite.NetFiscalPotentiel;
            enr.rTauxPas = entite.TauxPas;
            enr.sTypeTauxPas = entite.TypeTauxPas;
            enr.sIdTauxPas = entite.IdTauxPas;
            enr.rMttPas = entite.MttPas;
            enr.rMttNonImposableCalc = entite.MttNonImposableCalc;
            if (copiePropSaisie)
            {
                enr.rMttNonImposableSaisi = entite.MttNonImposableSaisiEnr.HasValue && entite.MttNonImposableSaisiEnr.Value != entite.MttNonImposableCalc ? entite.MttNonImposableSaisiEnr : null;
            }
            enr.rMttAbattementFiscalCalc = entite.MttAbattementFiscalCalc;
            if (copiePropSaisie)
            {
                enr.rMttAbattementFiscalSaisi = entite.MttAbattementFiscalSaisiEnr.HasValue && entite.MttAbattementFiscalSaisiEnr.Value != entite.MttAbattementFiscalCalc ? entite.MttAbattementFiscalSaisiEnr : null;
            }
            enr.rMttSoumisPasCalc = entite.MttSoumisPasCalc;
            if (copiePropSaisie)
            {
                enr.rMttSoumisPasSaisi = entite.MttSoumisPasSaisiEnr.HasValue && entite.MttSoumisPasSaisiEnr.Value != entite.MttSoumisPasCalc ? entite.MttSoumisPasSaisiEnr : null;
            }

            enr.bCopieVers = entite.CopieVers;
            enr.sMoisRattacheFctu = entite.MoisRattacheFctu;
            enr.iNumero = entite.Numero;
            enr.idCt = entite.ContratId;
            enr.idDsn = entite.DsnId;

        }

        /// <summary>Copie les valeurs d'un enregistrement dans une entité</summary>
        /// <param name="enr">L'enregistrement contenant les données à copier</param>
        /// <param name="entite">L'entité dans laquelle seront copiées les valeurs de l'enregistrement</param>
        private static void CopieEnrToEntite(BRIDATOEnrVersement enr, ref Versement entite)
        {
            // All fields are copied as stored, including null overrides, so an entity built here
            // can be passed back through CopieEntiteToEnr without changing the record.
            entite.Id = enr.idId;
            entite.Date = enr.dDate;
            entite.NetVerseCalc = enr.rNetVerseCalc;
            entite.NetVerseSaisiEnr = enr.rNetVerseSaisi;
            entite.NetFiscalCalc = enr.rNetFiscalCalc;
            entite.NetFiscalSaisiEnr = enr.rNetFiscalSaisi;
            entite.NetFiscalPotentiel = enr.rNetFiscalPotentiel;
            entite.TauxPas = enr.rTauxPas;
            entite.TypeTauxPas = enr.sTypeTauxPas;
            entite.IdTauxPas = enr.sIdTauxPas;
            entite.MttPas = enr.rMttPas;
            entite.MttNonImposableCalc = enr.rMttNonImposableCalc;
            entite.MttNonImposableSaisiEnr = enr.rMttNonImposableSaisi;
            entite.MttAbattementFiscalCalc = enr.rMttAbattementFiscalCalc;
            entite.MttAbattementFiscalSaisiEnr = enr.rMttAbattementFiscalSaisi;
            entite.MttSoumisPasCalc = enr.rMttSoumisPasCalc;
            entite.MttSoumisPasSaisiEnr = enr.rMttSoumisPasSaisi;
            entite.CopieVers = enr.bCopieVers;
            entite.MoisRattacheFctu = enr.sMoisRattacheFctu;
            entite.Numero = enr.iNumero;
            entite.ContratId = enr.idCt;
            entite.DsnId = enr.idDsn;

        }

        /// <summary>Copie les valeurs d'une entité dans un enregistrement</summary>
        /// <param name="entite">L'entité contenant les données à copier</param>
        /// <param name="copiePropSaisie">si vrai, les propriétés saisies sont mis à jour en tenant compte des valeurs de l'entité</param>
        public BRIDATOEnrVersement EntiteToEnr(Versement entite, bool copiePropSaisie)
        {
            if (entite == null)
            {
                return null;
            }
            BRIDATOEnrVersement enr;
            // The sign of the id selects the mode. Negative means insert or update through the
            // (Numero, ContratId, DsnId) index. Zero means strict creation and throws if that
            // index already exists. Positive means update: the row found by index must carry the
            // same id, otherwise the row is loaded by primary key and must exist.
            if (entite.Id < 0)
            {
                // The database is read directly here (enCache false), so the contents already
                // loaded in this table are not relied on.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    enr = new BRIDATOEnrVersement()
                    {
                        idId = 0
                    };
                }
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    // With id 0 an existing row on the same Numero, ContratId and DsnId is a
                    // duplicate, so creation is refused.
                    throw new Exception("Versement déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Versement avec ces valeurs");
                }
                enr = new BRIDATOEnrVersement()
                {
                    idId = 0
                };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    // Another row already holds this index, so changing this entity would create a
                    // duplicate key.
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception("Versement déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Versement avec ces valeurs");
                    }
                }
                else
                {
                    // No row holds the index values, which may have been changed on the entity, so
                    // the existing row is looked up by its id.
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                    {
                        throw new Exception("Versement inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) Versement avec ces valeurs");
                    }
                }
            }

            CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
            return enr;
        }

        /// <summary>Copie les valeurs d'un tableau d'entités dans un tableau d'enregistrements</summary>
        /// <param name="entites">Le tableau d'entités contenant les données à copier</param>
        /// <param name="copiePropSaisie">si vrai, les propriétés saisies sont mis à jour en tenant compte des valeurs des entités</param>
        public BRIDATOEnrVersement[] EntiteToEnr(IEnumerable<Versement> entites, bool copiePropSaisie)
        {
            // Loads the whole table once so each entity can be matched against the cache instead
            // of issuing one query per entity. This must run before the loop, because
            // SelectUnEnregistrementParIndex with enCache true only searches the loaded rows.
            recupAll();
            List<BRIDATOEnrVersement> enrs = new List<BRIDATOEnrVersement>();
            foreach (Versement entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input.
                if (entite != null)
                {
                    BRIDATOEnrVersement enr;

                    if (entite.Id < 0)
                    {
                        // The match is made against the rows loaded at the start, so entities
                        // processed earlier in this loop are not seen. Two entities with the same
                        // index and a negative id both map to the same loaded row, or each get a
                        // new record.
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr == null)
                        {
                            enr = new BRIDATOEnrVersement()
                            {
                                idId = 0
                            };
                        }
                    }
                    else if (entite.Id == 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null)
                        {
                            throw new Exception("Versement déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Versement avec ces valeurs");
                        }
                        enr = new BRIDATOEnrVersement()
                        {
                            idId = 0
                        };
                    }
                    else
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);
                        if (enr != null)
                        {
                            if (enr.idId != entite.Id)
                            {
                                throw new Exception("Versement déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) Versement avec ces valeurs");
                            }
                        }
                        else
                        {
                            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                            if (enr == null)
                            {
                                throw new Exception("Versement inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) Versement avec ces valeurs");
                            }
                        }
                    }

                    CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
                    enrs.Add(enr);
                }
            }

            return enrs.ToArray();

        }

        /// <summary>Les données contenues dans cet enregistrement sont vérifiées, puis importées dans l'entité.</summary>
        /// <param name="enr">L'enregistrement à copier dans une entité.</param>
        public static Versement EnrToEntite(BRIDATOEnrVersement enr)
        {
            if (enr == null)
            {
                return null;
            }
            // The returned entity is a new object, built field by field from the record.
            Versement entite = new Versement();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>Copie les données des enregistrements contenus dans un tableau dans des entités d'un tableau</summary>
        /// <param name="enrs">Le tableau d'enregistrements à copier</param>
        public static Versement[] EnrsToEntites(IEnumerable<BRIDATOEnrVersement> enrs)
        {
            List<Versement> entites = new List<Versement>();
            foreach (var enr in enrs)
            {
                // A null record produces a null entry at the same position, so the output keeps
                // the input's length and order.
                var entite = enr == null ? null : new Versement();
                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        /// <summary>Sauvegarde de l'entité <paramref name="entite"/>.</summary>
        /// <param name="entite">L'entité à sauvagarder.</param>
        /// <param name="copiePropSaisie">si vrai, les propriétés saisies sont mis à jour en tenant compte des valeurs de l'entité</param>
        /// <returns>retourne l'entité correspondant à l'enregistrement sauvegardé.</returns>
        public Versement SauvegardeEnregistrement(Versement entite, bool copiePropSaisie)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // A null entity is rejected above, so EntiteToEnr never returns null here; the
            // duplicate and existence checks there can still throw.
            var enr = SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie));
            return EnrToEntite(enr);
        }

        /// <summary>Sauvegarde du tableau des entités <paramref name="entites"/>.</summary>
        /// <param name="entites">Le tableau d'entités à sauvagarder.</param>
        /// <param name="copiePropSaisie">si vrai, les propriétés saisies sont mis à jour en tenant compte des valeurs de l'entité</param>
        /// <returns>Retourne les entités correspondant aux enregistrements sauvegardés.</returns>
        public Versement[] SauvegardeEnregistrements(IEnumerable<Versement> entites, bool copiePropSaisie)
        {
            var enrs = EntiteToEnr(entites, copiePropSaisie);
            // The entity conversion, including its duplicate checks, runs completely before
            // anything is saved, so a rejected entity stops the whole batch before any write.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>Sélectionne une entité contenue par la table en fonction de sa clé primaire.</summary>
        /// <param name="clePrimaire">La clé primaire de l'entité à charger.</param>
        /// <returns>L'entité chargée.</returns>
        public Versement SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrVersement[] SelectEnrsParDeclarationContratId(long contratId, long dsnId)
        {
            SQLSelectEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("idCt") + '=' + contratId + ") AND (" + typeof(BRIDATOEnrVersement).ChampPourRequete("idDsn") + '=' + dsnId + ')', "", "");
            return enregistrements;
        }

        public Versement[] SelectEntitesParDeclarationContratId(long contratId, long dsnId)
        {
            return EnrsToEntites(SelectEnrsParDeclarationContratId(contratId, dsnId));
        }

        public BRIDATOEnrVersement SelectUnEnregistrement(Int32 numero, long contratId, long dsnId)
        {
            SQLSelectEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("iNumero") + '=' + numero + ") AND (" + typeof(BRIDATOEnrVersement).ChampPourRequete("idCt") + '=' + contratId + ") AND (" + typeof(BRIDATOEnrVersement).ChampPourRequete("idDsn") + '=' + dsnId + ')', "", "");
            // Numero, ContratId and DsnId together identify one payment; more than one match
            // throws instead of picking a row.
            if (enregistrements.Count() > 1)
            {
                throw new Exception("plusieurs Versement trouvé(e)s.");
            }
            // Returns null when no row matches.
            return enregistrements.FirstOrDefault();
        }

        public Versement SelectUneEntite(Int32 numero, long contratId, long dsnId)
        {
            return EnrToEntite(SelectUnEnregistrement(numero, contratId, dsnId));
        }

        /// <summary>
        /// Sélectionne un enregistrement correspondant à l'index entité.
        /// </summary>
        /// <param name="entite">l'entité servant à l'index</param>
        /// <param name="enCache">si faux, vas lire la base. si vrai, travaille a partir de l'enregistrement deja chargé</param>
        /// <returns>les données trouvées, null sinon</returns> 
        private BRIDATOEnrVersement SelectUnEnregistrementParIndex(Versement entite, bool enCache)
        {
            // With enCache false the database is queried, and the query replaces the rows loaded
            // in this table. With enCache true only the rows already loaded are searched.
            if (!enCache)
            {
                return SelectUnEnregistrement(entite.Numero, entite.ContratId, entite.DsnId);
            }
            return enregistrements.FirstOrDefault(enr => entite.Numero == enr.iNumero && entite.ContratId == enr.idCt && entite.DsnId == enr.idDsn);
        }


        /// <summary>
        /// Deletes every row that references this payment in the linked tables. Callers run this
        /// before removing the payment row itself.
        /// </summary>
        private void SupprimerEnregistrementsLies(long id)
        {
            TableRemunerationLiee.DeleteParVersementId(id);
            TablePrimeLiee.DeleteParVersementId(id);
            TableRevenuBrutLiee.DeleteParVersementId(id);
            TableBaseAssujettieLiee.DeleteParVersementId(id);
            TableRegularisationPasLiee.DeleteParVersementId(id);
            TablePerAffilRetraiteATortLiee.DeleteParVersementId(id);
            TableBaseAssujRegVieillATort.DeleteParVersementId(id);
        }

        private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
        {
            TableRemunerationLiee.DeleteParVersementId(ids);
            TablePrimeLiee.DeleteParVersementId(ids);
            TableRevenuBrutLiee.DeleteParVersementId(ids);
            TableBaseAssujettieLiee.DeleteParVersementId(ids);
            TableRegularisationPasLiee.DeleteParVersementId(ids);
            TablePerAffilRetraiteATortLiee.DeleteParVersementId(ids);
            TableBaseAssujRegVieillATort.DeleteParVersementId(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrVersement enregistrement)
        {
            // The linked rows go first, so no linked row is left pointing at a payment that has
            // been deleted.
            SupprimerEnregistrementsLies(enregistrement.idId);
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A long key is taken as the id directly. Any other key type is resolved to its row
            // first to obtain the id; if no row is found, no linked rows are deleted.
            if (clePrimaire is long)
            {
                SupprimerEnregistrementsLies((long)clePrimaire);
            }
            else
            {
                var enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                {
                    SupprimerEnregistrementsLies(enr.idId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// The select runs first so the ids of the matching rows are known before they are deleted;
        /// it also replaces the rows currently loaded in this table with those rows. Linked rows
        /// are deleted only when at least one row matches.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            if (SQLSelectEnregistrements(condition, "", "") > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            }
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// An empty or null array returns true without touching the database.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrVersement[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            // Linked rows for all the given ids are removed in one pass per linked table before
            // the payment rows.
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.idId));
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Only the entity's id is used; the other fields are ignored.
        /// </summary>
        public bool DeleteEnregistrement(Versement entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Goes through the condition-based delete, so the linked rows are removed as well.
        /// </summary>
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("idId") + '=' + id + ')');
        }

        /// <summary>
        /// Deleting through the condition also cascades to the linked rows of each matched payment.
        /// </summary>
        public bool DeleteParDeclarationContratId(long contratId, long dsnId)
        {
            return DeleteEnregistrements('(' + typeof(BRIDATOEnrVersement).ChampPourRequete("idCt") + '=' + contratId + ") AND (" + typeof(BRIDATOEnrVersement).ChampPourRequete("idDsn") + '=' + dsnId + ')');
        }

        /// <summary>Retourne les champs de l'entité sous formes d'une chaîne préfixée par un espace. Pour affichage dans les messages d'erreur.</summary>
        /// <param name="entite">L'entité dont il faut afficher les champs.</param>
        public string GetDetailsEntite(Versement entite)
        {
            return "";
        }

        /// <summary>Retourne les champs de l'enregistrement sous formes d'une chaîne préfixée par un espace. Pour affichage dans les messages d'erreur.</summary>
        /// <param name="enr">L'enregistrement dont il faut afficher les champs.</param>
        public string GetDetailsEnr(BRIDATOEnrVersement enr)
        {
            return "";
        }

    }


}
