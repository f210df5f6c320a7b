/*
 * Gives a payroll dossier database its table accessors and the data steps that bring existing rows
 * into line after a schema update. Each table object is created on first use against the inherited
 * connection cnx, kept in a private field and returned to every later caller of that accessor
 * until RazCache clears the fields. ExecuterScriptDossierApresMiseAJour takes the version the
 * dossier had before the update and enters a switch whose cases end with goto case. The matching
 * step and every later one then run in order, through the block shared by versions 21 to 42. Later
 * steps read rows that earlier steps wrote, such as contract declarations and contract caisse
 * declarations, so the order of the cases matters. Any exception is rethrown with the starting
 * version in its message, and the cache is cleared only after a run that succeeds.
 */
namespace SoltaZa.Contexte.Dossier
{
    using System;
    using System.Collections.Generic;

    using System.Linq;
    using System.Linq.Expressions;

    using BRIDATO.SQL;
    using Bridato.UtilsDivers;
    using SoltaZa.Entites.Autres;
    using SoltaZa.Entites.Dossier;
    using SoltaZa.Entites.Autres.Dsn;
   
    /// <summary>Contexte de Dossier pour la version 43.</summary>
    public class ContexteDossierPaie : BRIDATO.SQL.ContexteDonnees
    {
        /// <summary>
        /// Format of the message of the rethrown exception: {0} receives the version number the
        /// dossier had before the update and {1} the message of the caught exception.
        /// </summary>
        private const string MessageErreurScript = "Erreur lors de la mise à jour de la base de données (version {0}) : {1})";

        #region Création des tables
        /// <summary>
        /// Cache fields for the table objects, one per accessor below. Each stays null until its
        /// accessor is first read and is set back to null by RazCache, after which the next read
        /// builds a fresh object on the connection.
        /// </summary>
        private BRIDATOTableActivite tableActivite;
        private BRIDATOTableArret_travail tableArretTravail;
        private BRIDATOTableBase_assujettie tableBaseAssujettie;
        private BRIDATOTableBanque tableBanque;
        private BRIDATOTableBordereau_cotisation tableBordereauCotisation;
        private BRIDATOTableVersement tableVersement;
        private BRIDATOTableContrat tableContrat;
        private BRIDATOTableCotisation_agregee tableCotisationAgregee;
        private BRIDATOTableCotisation_proportionnelle tableCotisationProportionnelle;
        private BRIDATOTableCplt_base_assujettie tableCpltBaseAssujettie;
        private BRIDATOTableDsn tableDsn;
        private BRIDATOTableEntreprise tableEntreprise;
        private BRIDATOTableEntreprise_millesime tableEntrepriseMillesime;
        private BRIDATOTableEtablissement tableEtablissement;
        private BRIDATOTableEtablissement_periode tableEtablissementPeriode;
        private BRIDATOTableEtablissement_adresse tableEtablissementAdresse;
        private BRIDATOTableLieu_travail tableLieuTravail;
        private BRIDATOTablePreavis tablePreavis;
        private BRIDATOTablePrime tablePrime;
        private BRIDATOTableRemuneration tableRemuneration;
        private BRIDATOTableRevenu_brut tableRevenuBrut;
        private BRIDATOTableSalarie tableSalarie;
        private BRIDATOTableSuspension_travail tableSuspensionTravail;
        private BRIDATOTableVersement_ops tableVersementOps;
        private BRIDATOTableResultat_ctrl tableResultatCtrl;
        private BRIDATOTableAffiliation_prev tableAffiliationPrev;
        private BRIDATOTableContact_dsn tableContactDsn;
        private BRIDATOTableParametrage_ops tableParametrageOps;
        private BRIDATOTableDeclaration_suspension_travail tableDeclarationSuspensionTravail;
        private BRIDATOTableDeclaration_arret_travail tableDeclarationArretTravail;
        private BRIDATOTableDeclaration_contrat tableDeclarationContrat;
        private BRIDATOTableDeclaration_modif_contrat tableDeclarationModifContrat;
        private BRIDATOTableDeclaration_modif_salarie tableDeclarationModifSalarie;
        private BRIDATOTableDeclaration_salarie tableDeclarationSalarie;
        private BRIDATOTableAnciennete tableAnciennete;
        private BRIDATOTableComposant_versement tableComposantVersement;
        private BRIDATOTableCotisation_etablissement tableCotisationEtablissement;
        private BRIDATOTablePenibilite tablePenibilite;
        private BRIDATOTableTemps_partiel_thera tableTempsPartielThera;
        private BRIDATOTableDeclaration_destinataire tableDeclarationDestinataire;
        private BRIDATOTableCaisse tableCaisse;
        private BRIDATOTableContrat_caisse tableContratCaisse;
        private BRIDATOTableDeclaration_contrat_caisse tableDeclarationContratCaisse;
        private BRIDATOTableChangement_adhesion tableChangementAdhesion;
        private BRIDATOTableAssujettissement_fiscal tableAssujettissementFiscal;
        private BRIDATOTableAffectation_fiscale tableAffectationFiscale;
        private BRIDATOTableDeclaration_caisse tableDeclarationCaisse;
        private BRIDATOTableTitre tableTitre;
        private BRIDATOTableRegularisation_pas tableRegularisationPas;
        private BRIDATOTableBeneficiaire_honoraire tableBeneficiaireHonoraire;
        private BRIDATOTableHonoraire tableHonoraire;
        private BRIDATOTableEtablissement_millesime tableEtablissementMillesime;
        private BRIDATOTableValidation_versement_ops tableValidationVersementOps;
        private BRIDATOTableAffil_retraite_a_tort tableAffilRetraiteATort;
        private BRIDATOTablePer_affil_retraite_a_tort tablePerAffilRetraiteATort;
        private BRIDATOTableBase_assuj_retraite_a_tort tableBaseAssujRetraiteATort;
        private BRIDATOTableBase_assuj_reg_vieill_a_tort tableBaseAssujRegVieillATort;
        private BRIDATOTableLigne_service tableLigneService;
        private BRIDATOTableCoords_bancaires_spec tableCoordsBancairesSpec;
        private BRIDATOTableCplt_oeth tableCpltOeth;
        private BRIDATOTableDonnees_prece_decl tableDonneesPreceDecl;
        private BRIDATOTableElt_revenu_net tableEltRevenuNet;
        #endregion

        /// <summary>Crée un contexte de données pour le dossier de la version 43.</summary>
        /// <param name="disposeCnx"><c>true</c> si la connexion doit être automatiquement détruite, sinon <c>false</c> et la connexion ne sera pas détruite.</param>
        public ContexteDossierPaie(bool disposeCnx) : base(disposeCnx)
        {
        }

        /// <summary>Crée un contexte de données pour le dossier de la version 43.</summary>
        /// <param name="cnx">Connexion à utiliser.</param>
        public ContexteDossierPaie(BRIDATO.SQL.BRIDATOBddCnx cnx) : base(cnx)
        {
        }

        /// <summary>
        /// Empty override: in this context no data step runs before the schema update, and all
        /// migration work is in ExecuterScriptDossierApresMiseAJour.
        /// </summary>
        public override void ExecuterScriptDossierAvantMiseAJour()
        {
        }

        /// <summary>
        /// Runs the data step for numVersionAvantMaj and every later version. Steps read and write
        /// through the cached accessors, so the same table objects are seen by the next step, with
        /// whatever their enregistrements hold, unless that step calls recupAll again. Several
        /// steps first check that their target table is empty so that a second run does not create
        /// rows twice.
        /// </summary>
        public override void ExecuterScriptDossierApresMiseAJour(int numVersionAvantMaj)
        {
            // The try covers the whole chain. A failure in any step, including the explicit throws
            // for an unknown periodicity or champ, becomes one Exception whose message is
            // MessageErreurScript filled with the starting version and the original message.
            // Because that throw leaves the method, RazCache is not called after a failure.
            try
            {
                // Case labels are the version before the update. Example: a dossier at version 9
                // enters case 9, then goes by goto case to 10, 11 and onward until the break after
                // the block shared by 21 to 42. A value of 43 or more, or a negative one, reaches
                // default and changes nothing.
                switch (numVersionAvantMaj)
                {
                    // Versions 0 to 5 share the first step. Parametrage_ops rows with idEta 0 are
                    // copied for each establishment that has bordereaux for their recipient, and
                    // FinContrat DSNs without a month then receive one.
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        {
                            // recupAll is called on TableParametrageOps before both queries below
                            // read its enregistrements.
                            this.TableParametrageOps.recupAll();
                            // Where and Except build deferred LINQ queries. They are evaluated
                            // again at each Count, FirstOrDefault and ToArray below, against what
                            // enregistrements holds at that moment, not once here.
                            var parametrageANePasExclure = TableParametrageOps.enregistrements.Where(p => p.idEta == 0);
                            // Except keeps the rows that are not in parametrageANePasExclure, that
                            // is the rows with an idEta other than 0, compared with the records'
                            // default equality.
                            var parametrageExclu = TableParametrageOps.enregistrements.Except(parametrageANePasExclure);

                            // Collects the per-establishment copies so they can be saved in one
                            // batch once every bordereau has been examined.
                            var parametragesAAjouter = new List<BRIDATOEnrParametrage_ops>();

                            // Without any idEta-0 row there is nothing to copy or delete, so the
                            // bordereaux are not loaded at all.
                            if (parametrageANePasExclure.Count() > 0)
                            {
                                TableBordereauCotisation.recupAll();
                                // Each bordereau becomes a pair of its sIdOps and the DSN whose
                                // idId equals its idOlddsn. First throws when no DSN matches,
                                // which aborts the update. Distinct drops repeated pairs,
                                // comparing both items with their own Equals, so one DSN with
                                // several bordereaux for the same sIdOps is handled once.
                                foreach (var identifiantDestinataireDsn in TableBordereauCotisation.enregistrements.Select(b => new Tuple<string, BRIDATOEnrDsn>(
                                                                                                                                    b.sIdOps,
                                                                                                                                    TableDsn.enregistrements.First(d => d.idId == b.idOlddsn))).Distinct())
                                {
                                    // po1 is an idEta-0 row for the same recipient identifier. po2
                                    // is an existing row with that identifier for the DSN's
                                    // establishment.
                                    var po1 = parametrageANePasExclure.FirstOrDefault(p => p.sOldidentdest == identifiantDestinataireDsn.Item1);
                                    var po2 = parametrageExclu.FirstOrDefault(p => p.sOldidentdest == identifiantDestinataireDsn.Item1 && p.idEta == identifiantDestinataireDsn.Item2.idEta);

                                    // A copy is made only when the general row exists and the
                                    // establishment has none. Example: an idEta-0 row for
                                    // identifier A, plus a bordereau for A in a DSN of
                                    // establishment 4 with no A row for 4, gives a new row with
                                    // idEta 4 and the bank and periodicity of the general row.
                                    if (po1 != null && po2 == null)
                                    {
                                        parametragesAAjouter.Add(new BRIDATOEnrParametrage_ops
                                        {
                                            idId = 0,
                                            sOldidentdest = po1.sOldidentdest,
                                            idBqe = po1.idBqe,
                                            sOldperiodicitepaiement = po1.sOldperiodicitepaiement,
                                            idEta = identifiantDestinataireDsn.Item2.idEta
                                        });
                                    }
                                }

                                if (parametragesAAjouter.Count() > 0)
                                {
                                    // The save comes before the delete below, so the copies exist
                                    // before their source rows are removed.
                                    TableParametrageOps.SauvegardeEnregistrements(parametragesAAjouter.ToArray());
                                }

                                // Every idEta-0 row is removed once the copies are saved, whether
                                // or not a bordereau used it.
                                TableParametrageOps.DeleteEnregistrements(parametrageANePasExclure.ToArray());
                            }

                            // Second part of this step: DSNs of nature FinContrat with an empty
                            // dDateMois take the end date of a linked contract.
                            TableDsn.recupAll();

                            // A local Dsn_contrat table object, not one of the cached fields,
                            // holds the links between DSNs and contracts. RazCache does not clear
                            // it.
                            var tableDsnCt = new BRIDATOTableDsn_contrat(cnx);
                            tableDsnCt.recupAll();

                            // The enumerator is driven by hand inside using, so it is disposed
                            // even if a save throws.
                            using (var dsnAModifier = TableDsn.enregistrements.Where(d => SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(d.sNature) == NatureDsn.FinContrat && string.IsNullOrEmpty(d.dDateMois)).GetEnumerator())
                            {
                                while (dsnAModifier.MoveNext())
                                {
                                    // When a DSN is linked to several contracts, the first link in
                                    // enregistrements gives the date. A DSN with no link keeps its
                                    // empty dDateMois.
                                    var premierCt = tableDsnCt.enregistrements.FirstOrDefault(dc => dc.oDsn.idId == dsnAModifier.Current.idId);

                                    if (premierCt != null)
                                    {
                                        // The contract's dDateFin string is copied unchanged into
                                        // dDateMois, and the DSN is saved at once.
                                        dsnAModifier.Current.dDateMois = premierCt.oContrat.dDateFin;
                                        TableDsn.SauvegardeEnregistrement(dsnAModifier.Current);
                                    }
                                }
                            }
                        }
                        // goto case continues with the next version's step. Each step below ends
                        // the same way until the final break.
                        goto case 6;
                    case 6:
                        {
                            // Declaration_suspension_travail rows are built from the suspensions
                            // only when that table is empty after recupAll, so a second run of
                            // this step does not duplicate them.
                            this.TableDeclarationSuspensionTravail.recupAll();

                            if (this.TableDeclarationSuspensionTravail.enregistrements.Count() == 0)
                            {
                                this.TableSuspensionTravail.recupAll();
                                this.TableDsn.recupAll();

                                var tableDsnCt = new BRIDATOTableDsn_contrat(cnx);
                                tableDsnCt.recupAll();

                                // Uses the Entites view of the DSN table, whose typed properties
                                // include Nature, Id and DateMoisDate, to keep only subrogatoire
                                // DSNs. DateMoisDate.Value throws for a DSN that has no month.
                                var dsnSt = TableDsn.Entites.Where(d => SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(d.Nature) == NatureDsn.Subrogatoire);
                                var declSt = new List<BRIDATOEnrDeclaration_suspension_travail>();

                                foreach (var suspension in this.TableSuspensionTravail.enregistrements)
                                {
                                    // A DSN is kept when Periode.Chevaucher returns true between
                                    // the period built from the DSN's year and month and the
                                    // period built from the suspension's start and end, both
                                    // parsed with the yyyyMMdd pattern.
                                    foreach (var dCheck in dsnSt.Where(d => new Periode(d.DateMoisDate.Value.Year, d.DateMoisDate.Value.Month).Chevaucher(new Periode(suspension.dDateDeb.Parse("yyyyMMdd"), suspension.dDateFin.Parse("yyyyMMdd")))))
                                    {
                                        // The DSN must also be linked through Dsn_contrat to the
                                        // contract of the suspension itself (idCt). A suspension
                                        // therefore gives one declaration row per such DSN.
                                        if (tableDsnCt.enregistrements.Any(dc => dc.oDsn.idId == dCheck.Id && dc.oContrat.idId == suspension.idCt))
                                        {
                                            // idSt points back to the source suspension and idDsn
                                            // to the DSN; the dates, contract and motive are
                                            // copied.
                                            declSt.Add(new BRIDATOEnrDeclaration_suspension_travail
                                            {
                                                idId = 0,
                                                dDateDeb = suspension.dDateDeb,
                                                dDateFin = suspension.dDateFin,
                                                idCt = suspension.idCt,
                                                idDsn = dCheck.Id,
                                                idSt = suspension.idId,
                                                sMotif = suspension.sMotif
                                            });
                                        }
                                    }
                                }

                                // One batch save; nothing is written when no suspension matched a
                                // DSN.
                                if (declSt.Count() > 0)
                                {
                                    this.TableDeclarationSuspensionTravail.SauvegardeEnregistrements(declSt.ToArray());
                                }
                            }

                            // Same pattern for work stoppages: rows are built only when
                            // Declaration_arret_travail is empty.
                            this.TableDeclarationArretTravail.recupAll();

                            if (this.TableDeclarationArretTravail.enregistrements.Count() == 0)
                            {
                                // Stoppages and DSNs are loaded, and a second local Dsn_contrat
                                // object is created, separate from the one used for suspensions.
                                this.TableArretTravail.recupAll();
                                this.TableDsn.recupAll();

                                var tableDsnCt = new BRIDATOTableDsn_contrat(cnx);
                                tableDsnCt.recupAll();

                                // Two DSN sets are used. Subrogatoire DSNs are matched by period,
                                // and DSN or V01 declarations are matched by a direct reference
                                // stored in idPasutilise1.
                                var dsnSubrogatoire = TableDsn.Entites.Where(d => SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(d.Nature) == NatureDsn.Subrogatoire);
                                var dsnLiees = TableDsn.enregistrements.Where(d => SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(d.sNature) == NatureDsn.DSN || SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(d.sNature) == NatureDsn.V01);
                                var declSt = new List<BRIDATOEnrDeclaration_arret_travail>();

                                foreach (var arret in this.TableArretTravail.enregistrements)
                                {
                                    // The overlap test uses dDateDjtp as the start of the stoppage
                                    // and dDateFinPrev as its end.
                                    foreach (var dCheck in dsnSubrogatoire.Where(d => new Periode(d.DateMoisDate.Value.Year, d.DateMoisDate.Value.Month).Chevaucher(new Periode(arret.dDateDjtp.Parse("yyyyMMdd"), arret.dDateFinPrev.Parse("yyyyMMdd")))))
                                    {
                                        // Here the link goes through the employee (idSal of the
                                        // linked contract), not the contract. The All test skips a
                                        // stoppage and DSN pair that is already in declSt.
                                        if (tableDsnCt.enregistrements.Any(dc => dc.oDsn.idId == dCheck.Id && dc.oContrat.idSal == arret.idSal) && declSt.All(dst => dst.idAt != arret.idId || dst.idDsn != dCheck.Id))
                                        {
                                            declSt.Add(new BRIDATOEnrDeclaration_arret_travail
                                            {
                                                bSubrogation = arret.bSubrogation,
                                                dDateAccident = arret.dDateAccident,
                                                dDateDebSub = arret.dDateDebSub,
                                                dDateDjtp = arret.dDateDjtp,
                                                dDateFin = arret.dDateFin,
                                                dDateFinPrev = arret.dDateFinPrev,
                                                dDateFinSub = arret.dDateFinSub,
                                                idAt = arret.idId,
                                                idBqe = arret.idBqe,
                                                idDsn = dCheck.Id,
                                                idId = 0,
                                                idSal = arret.idSal,
                                                sMotifDeb = arret.sMotifDeb,
                                                sMotifFin = arret.sMotifFin
                                            });
                                        }
                                    }

                                    // DSN or V01 declarations whose idPasutilise1 holds the
                                    // stoppage id also get a row for that stoppage, without any
                                    // period test.
                                    foreach (var dCheck in dsnLiees.Where(d => d.idPasutilise1 == arret.idId))
                                    {
                                        // Because dCheck.idPasutilise1 equals arret.idId here,
                                        // this test skips a DSN and stoppage pair that is already
                                        // in declSt.
                                        if (declSt.All(dst => dst.idDsn != dCheck.idId || dst.idAt != dCheck.idPasutilise1))
                                        {
                                            declSt.Add(new BRIDATOEnrDeclaration_arret_travail
                                            {
                                                bSubrogation = arret.bSubrogation,
                                                dDateAccident = arret.dDateAccident,
                                                dDateDebSub = arret.dDateDebSub,
                                                dDateDjtp = arret.dDateDjtp,
                                                dDateFin = arret.dDateFin,
                                                dDateFinPrev = arret.dDateFinPrev,
                                                dDateFinSub = arret.dDateFinSub,
                                                idAt = arret.idId,
                                                idBqe = arret.idBqe,
                                                idDsn = dCheck.idId,
                                                idId = 0,
                                                idSal = arret.idSal,
                                                sMotifDeb = arret.sMotifDeb,
                                                sMotifFin = arret.sMotifFin
                                            });
                                        }
                                    }
                                }

                                // One batch save covers both passes; nothing is written when no
                                // pair was found.
                                if (declSt.Count() > 0)
                                {
                                    this.TableDeclarationArretTravail.SauvegardeEnregistrements(declSt.ToArray());
                                }
                            }
                        }
                        goto case 7;
                    case 7:
                        // Case 7 rewrites the aggregated contributions. Rows flagged bPasutilise2
                        // are merged into the following unflagged row of their group, and the
                        // table is rebuilt from the result.
                        this.TableCotisationAgregee.recupAll();

                        if (this.TableCotisationAgregee.enregistrements.Count() > 0)
                        {
                            // The rewrite runs only on a non-empty table in which every row has
                            // rTauxDecl 0. Rebuilt rows carry the merged rate in rTauxDecl.
                            if (this.TableCotisationAgregee.enregistrements.All(c => c.rTauxDecl == 0))
                            {
                                // Drops rows where nothing is declared: the assessment amount is
                                // zero (entered value 0, or nothing entered and computed 0), the
                                // contribution amount is zero by the same rule, and for flagged
                                // rows rCotTauxCalc is also zero. Example: an unflagged row with
                                // no entered amounts and both computed amounts at 0 is dropped,
                                // while the same row flagged with rCotTauxCalc 5 is kept.
                                var cotisations = this.TableCotisationAgregee.enregistrements.Where(c => !((c.rAssMontantSaisi.HasValue && c.rAssMontantSaisi.Value == 0 || !c.rAssMontantSaisi.HasValue && c.rAssMontantCalc == 0) &&
                                                                                                           (c.rCotMontantSaisi.HasValue && c.rCotMontantSaisi.Value == 0 || !c.rCotMontantSaisi.HasValue && c.rCotMontantCalc == 0) &&
                                                                                                           (!c.bPasutilise2 || c.rCotTauxCalc == 0)));

                                // Collects the rebuilt rows. Flagged rows are never added
                                // themselves; only their amounts are.
                                var cotisASauver = new List<BRIDATOEnrCotisation_agregee>();

                                // The grouping key joins idBc, iOrdre and sCode as text with ";"
                                // between them. For idBc 10, iOrdre 2 and code "100", the key is
                                // "10;2;100". Any change here must also be made in the filter on the
                                // next line, or groups will come back empty.
                                foreach (var o in cotisations.Select(c => c.idBc.ToString() + ";" + c.iOrdre.ToString() + ";" + c.sCode).Distinct())
                                {
                                    // These three values carry the amounts of a flagged row to the
                                    // next unflagged row of the same group. They are declared
                                    // inside the group loop, so every group starts from 0.
                                    var rCotMontantSalCalc = 0.0;
                                    var rCotMontantPatCalc = 0.0;
                                    var rCotMontantPatSaisi = 0.0;

                                    // Sort key: idBc and iOrdre added as numbers, then sCode,
                                    // sAssQual and the text of !bPasutilise2. For idBc 10 and
                                    // iOrdre 2 the key starts with 12. A flagged row ends in False
                                    // and an unflagged one in True, so with equal sAssQual the
                                    // flagged row comes first and its amounts reach the unflagged
                                    // row after it.
                                    foreach (var c in cotisations.Where(c => c.idBc.ToString() + ";" + c.iOrdre.ToString() + ";" + c.sCode == o).OrderBy(c => (c.idBc + c.iOrdre).ToString() + c.sCode + c.sAssQual + (!c.bPasutilise2).ToString()))
                                    {
                                        // A flagged row only records its rate and amounts. If two
                                        // flagged rows come before one unflagged row, the second
                                        // overwrites the first.
                                        if (c.bPasutilise2)
                                        {
                                            rCotMontantSalCalc = c.rCotTauxCalc;
                                            rCotMontantPatCalc = c.rCotMontantCalc;
                                            rCotMontantPatSaisi = c.rCotMontantSaisi.HasValue ? c.rCotMontantSaisi.Value : 0.0;
                                        }
                                        else
                                        {
                                            // For code 801 the carried amounts are discarded, so
                                            // the unflagged row keeps only its own values.
                                            if (c.sCode == "801")
                                            {
                                                rCotMontantSalCalc = 0;
                                                rCotMontantPatCalc = 0;
                                                rCotMontantPatSaisi = 0;
                                            }

                                            // In the merged row, rates and amounts are added.
                                            // Example: flagged rCotTauxCalc 2.5 and
                                            // rCotMontantCalc 40, followed by unflagged 4 and 60,
                                            // give rCotTauxCalc 6.5, rCotMontantCalc 100 and
                                            // rTauxDecl 2.5. rCotMontantSaisi is a nullable sum,
                                            // so it stays null when the unflagged row has no
                                            // entered amount, even if the flagged one had one.
                                            cotisASauver.Add(new BRIDATOEnrCotisation_agregee
                                            {
                                                idId = 0,
                                                iOrdre = c.iOrdre,
                                                sCode = c.sCode,
                                                sAssQual = c.sAssQual,
                                                rAssMontantCalc = c.rAssMontantCalc,
                                                rAssMontantSaisi = c.rAssMontantSaisi,
                                                rCotMontantCalc = c.rCotMontantCalc + rCotMontantPatCalc,
                                                rCotMontantSaisi = c.rCotMontantSaisi + rCotMontantPatSaisi,
                                                rCotTauxCalc = c.rCotTauxCalc + rCotMontantSalCalc,
                                                rTauxDecl = rCotMontantSalCalc,
                                                sInsee = c.sInsee,
                                                idBc = c.idBc
                                            });

                                            // Reset after each unflagged row, so a flagged amount
                                            // is merged into one row only.
                                            rCotMontantSalCalc = 0;
                                            rCotMontantPatCalc = 0;
                                            rCotMontantPatSaisi = 0;
                                        }
                                    }
                                }

                                // razTable is called on the table before the rebuilt rows are
                                // saved. Filtered-out rows and flagged rows are not among the
                                // saved rows.
                                this.TableCotisationAgregee.razTable();
                                if (cotisASauver.Count() > 0)
                                {
                                    this.TableCotisationAgregee.SauvegardeEnregistrements(cotisASauver.ToArray());
                                }
                            }
                        }
                        goto case 8;
                    // Case 8 creates, without checking whether the tables are empty, one
                    // Declaration_contrat per Dsn_contrat link, copying the linked contract's
                    // fields, and one Declaration_salarie per distinct DSN and employee pair.
                    case 8:
                        {
                            var tableDsnCt = new BRIDATOTableDsn_contrat(cnx);
                            tableDsnCt.recupAll();

                            var dc = new List<BRIDATOEnrDeclaration_contrat>();
                            var ds = new List<BRIDATOEnrDeclaration_salarie>();

                            foreach (var dsnCt in tableDsnCt.enregistrements)
                            {
                                // bInclure is set to true on each created row. idDsn and idCt come
                                // from the link; the other fields come from the contract.
                                dc.Add(new BRIDATOEnrDeclaration_contrat
                                {
                                    bInclure = true,
                                    bTransaction = dsnCt.oContrat.bTransaction,
                                    dDateAdhAc = dsnCt.oContrat.dDateAdhAc,
                                    dDateConvGestion = dsnCt.oContrat.dDateConvGestion,
                                    dDateDeb = dsnCt.oContrat.dDateDeb,
                                    dDateDenAc = dsnCt.oContrat.dDateDenAc,
                                    dDateDjtp = dsnCt.oContrat.dDateDjtp,
                                    dDateEngLicenc = dsnCt.oContrat.dDateEngLicenc,
                                    dDateFin = dsnCt.oContrat.dDateFin,
                                    dDateFinPrev = dsnCt.oContrat.dDateFinPrev,
                                    dDateNotifRupture = dsnCt.oContrat.dDateNotifRupture,
                                    dDateSignRupture = dsnCt.oContrat.dDateSignRupture,
                                    idCt = dsnCt.oContrat.idId,
                                    idDsn = dsnCt.oDsn.idId,
                                    idEta = dsnCt.oContrat.idEta,
                                    idId = 0,
                                    idLt = dsnCt.oContrat.idLt,
                                    idSal = dsnCt.oContrat.idSal,
                                    rDedForfait = dsnCt.oContrat.rDedForfait,
                                    rDifRestant = dsnCt.oContrat.rDifRestant,
                                    rIndemnPreavis = dsnCt.oContrat.rIndemnPreavis,
                                    rNbCp = dsnCt.oContrat.rNbCp,
                                    rNbMoisCsp = dsnCt.oContrat.rNbMoisCsp,
                                    rSalNetH = dsnCt.oContrat.rSalNetH,
                                    rTpsTvl = dsnCt.oContrat.rTpsTvl,
                                    rTpsTvlRef = dsnCt.oContrat.rTpsTvlRef,
                                    sAffAc = dsnCt.oContrat.sAffAc,
                                    sAlsMos = dsnCt.oContrat.sAlsMos,
                                    sCaisseCp = dsnCt.oContrat.sCaisseCp,
                                    sComplPcs = dsnCt.oContrat.sComplPcs,
                                    sConvColl = dsnCt.oContrat.sConvColl,
                                    sEmploi = dsnCt.oContrat.sEmploi,
                                    sIntitule = dsnCt.oContrat.sIntitule,
                                    sModalite = dsnCt.oContrat.sModalite,
                                    sMotifExcDsn = dsnCt.oContrat.sMotifExcDsn,
                                    sMotifRecours = dsnCt.oContrat.sMotifRecours,
                                    sMotifRupture = dsnCt.oContrat.sMotifRupture,
                                    sNature = dsnCt.oContrat.sNature,
                                    sNumConvGestion = dsnCt.oContrat.sNumConvGestion,
                                    sNumero = dsnCt.oContrat.sNumero,
                                    sNumIntEmpl = dsnCt.oContrat.sNumIntEmpl,
                                    sPcs = dsnCt.oContrat.sPcs,
                                    sRegMaladie = dsnCt.oContrat.sRegMaladie,
                                    sRegVieillesse = dsnCt.oContrat.sRegVieillesse,
                                    sStatutAgirc = dsnCt.oContrat.sStatutAgirc,
                                    sStatutConv = dsnCt.oContrat.sStatutConv,
                                    sStatutEmploi = dsnCt.oContrat.sStatutEmploi,
                                    sStatutEtr = dsnCt.oContrat.sStatutEtr,
                                    sStatutPart = dsnCt.oContrat.sStatutPart,
                                    sTypeGestionAc = dsnCt.oContrat.sTypeGestionAc,
                                    sUniteTpsTvl = dsnCt.oContrat.sUniteTpsTvl
                                });

                                // The Any test on ds keeps one employee row per DSN, even when the
                                // employee has several contracts in it.
                                if (!ds.Any(s => s.idDsn == dsnCt.oDsn.idId && s.idSal == dsnCt.oContrat.idSal))
                                {
                                    // The employee is looked up among the rows TableSalarie
                                    // already holds, with no recupAll in this step, and its fields
                                    // are read directly. The contract's idSal must therefore match
                                    // one of those rows, or the step throws.
                                    var salarie = TableSalarie.enregistrements.FirstOrDefault(s => s.idId == dsnCt.oContrat.idSal);

                                    ds.Add(new BRIDATOEnrDeclaration_salarie
                                    {
                                        dNaissance = salarie.dNaissance,
                                        idDsn = dsnCt.oDsn.idId,
                                        idId = 0,
                                        idSal = salarie.idId,
                                        sCivilite = salarie.sCivilite,
                                        sCode = salarie.sCode,
                                        sCodeDistrib = salarie.sCodeDistrib,
                                        sCodePostal = salarie.sCodePostal,
                                        sCodeUe = salarie.sCodeUe,
                                        sCpltLoc = salarie.sCpltLoc,
                                        sLibVoie = salarie.sLibVoie,
                                        sLocalite = salarie.sLocalite,
                                        sMail = salarie.sMail,
                                        sNaissanceDep = salarie.sNaissanceDep,
                                        sNaissanceLieu = salarie.sNaissanceLieu,
                                        sNaissancePays = salarie.sNaissancePays,
                                        sNir = salarie.sNir,
                                        sNomFam = salarie.sNomFam,
                                        sNomUsage = salarie.sNomUsage,
                                        sNtt = salarie.sNtt,
                                        sPays = salarie.sPays,
                                        sPrenom = salarie.sPrenom,
                                        sServiceDistrib = salarie.sServiceDistrib
                                    });
                                }
                            }

                            // Both batches are saved after the loop; with no links, empty arrays
                            // are passed.
                            TableDeclarationContrat.SauvegardeEnregistrements(dc.ToArray());
                            TableDeclarationSalarie.SauvegardeEnregistrements(ds.ToArray());
                        }

                        {
                            // Second part of case 8: one Declaration_modif_contrat per
                            // Dsn_modif_contrat link, built from the modification record the link
                            // points to.
                            var dmcs = new List<BRIDATOEnrDeclaration_modif_contrat>();
                            var tableDsnCt = new BRIDATOTableDsn_modif_contrat(cnx);
                            tableDsnCt.recupAll();

                            foreach (var dsnMctr in tableDsnCt.enregistrements)
                            {
                                // The modification's dDateDeb is stored as dDateModif. A missing
                                // establishment or work place gives idEta or idLt 0.
                                dmcs.Add(new BRIDATOEnrDeclaration_modif_contrat
                                {
                                    dDateDebCt = dsnMctr.oModif_contrat.dDateDebCt,
                                    dDateModif = dsnMctr.oModif_contrat.dDateDeb,
                                    idCt = dsnMctr.oModif_contrat.oContrat.idId,
                                    idDsn = dsnMctr.oDsn.idId,
                                    idEta = dsnMctr.oModif_contrat.oEtablissement == null ? 0 : dsnMctr.oModif_contrat.oEtablissement.idId,
                                    idId = 0,
                                    idLt = dsnMctr.oModif_contrat.oLieu_travail == null ? 0 : dsnMctr.oModif_contrat.oLieu_travail.idId,
                                    rDedForfait = dsnMctr.oModif_contrat.rDedForfait,
                                    rTpsTvl = dsnMctr.oModif_contrat.rTpsTvl,
                                    rTpsTvlRef = dsnMctr.oModif_contrat.rTpsTvlRef,
                                    sAlsMos = dsnMctr.oModif_contrat.sAlsMos,
                                    sCaisseCp = dsnMctr.oModif_contrat.sCaisseCp,
                                    sComplPcs = dsnMctr.oModif_contrat.sComplPcs,
                                    sConvColl = dsnMctr.oModif_contrat.sConvColl,
                                    sIntitule = dsnMctr.oModif_contrat.sIntitule,
                                    sModalite = dsnMctr.oModif_contrat.sModalite,
                                    sMotifRecours = dsnMctr.oModif_contrat.sMotifRecours,
                                    sNature = dsnMctr.oModif_contrat.sNature,
                                    sNumero = dsnMctr.oModif_contrat.sNumero,
                                    sPcs = dsnMctr.oModif_contrat.sPcs,
                                    sStatutAgirc = dsnMctr.oModif_contrat.sStatutAgirc,
                                    sStatutConv = dsnMctr.oModif_contrat.sStatutConv,
                                    sStatutEtr = dsnMctr.oModif_contrat.sStatutEtr,
                                    sUniteTpsTvl = dsnMctr.oModif_contrat.sUniteTpsTvl
                                });
                            }

                            TableDeclarationModifContrat.SauvegardeEnregistrements(dmcs.ToArray());
                        }
                        goto case 9;
                    case 9:
                        // Case 9 opens with a bulk update on a new DSN table object. The field
                        // name iPhase comes from NomChamp applied to the property name read
                        // through an expression; the new value is 2 and the condition is iPhase =
                        // 0 or = NULL.
                        new BRIDATOTableDsn(cnx).UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrDsn), ObjectHelper.GetPropertyName(() => new BRIDATOEnrDsn().iPhase)), "2", string.Format("({0} = 0) OR ({0} = NULL)", BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrDsn), ObjectHelper.GetPropertyName(() => new BRIDATOEnrDsn().iPhase))));

                        {
                            // The caisse rebuild below runs only when TableCaisse holds no rows.
                            // It builds caisses, contract caisses and contract caisse
                            // declarations, first from the contribution bordereaux, then from
                            // Affiliation_prev rows, then from Irc rows.
                            if (this.TableCaisse.enregistrements.Count() == 0)
                            {
                                // These lists mirror what has been saved so far in this step.
                                // Lookups go through them rather than through the tables, and each
                                // holds the record returned by SauvegardeEnregistrement, so its
                                // idId can be reused.
                                var caisses = new List<BRIDATOEnrCaisse>();
                                var contrats = new List<BRIDATOEnrContrat_caisse>();
                                var declsCt = new List<BRIDATOEnrDeclaration_contrat_caisse>();

                                // For each bordereau: find or create the caisse for its sIdOps,
                                // typed Urssaf; then the contract caisse for that caisse and the
                                // DSN's establishment; then the declaration for that DSN and
                                // contract caisse. Finally the bordereau is linked to that
                                // declaration.
                                foreach (var bdx in TableBordereauCotisation.enregistrements)
                                {
                                    var caisseEc = caisses.FirstOrDefault(c => c.sOpsId == bdx.sIdOps);

                                    if (caisseEc == null)
                                    {
                                        caisseEc = TableCaisse.SauvegardeEnregistrement(new BRIDATOEnrCaisse
                                        {
                                            idId = 0,
                                            sLibelle = bdx.sLib,
                                            sOpsId = bdx.sIdOps,
                                            sType = TypeCaisse.Urssaf.EnChaine()
                                        });
                                        // The record returned by SauvegardeEnregistrement is kept,
                                        // and its idId is what the contract caisse below refers
                                        // to.
                                        caisses.Add(caisseEc);
                                    }

                                    // First throws when the bordereau's idOlddsn matches no DSN.
                                    var dsnEc = TableDsn.enregistrements.First(d => d.idId == bdx.idOlddsn);

                                    var contratCaisseEc = contrats.FirstOrDefault(c => c.idCai == caisseEc.idId && c.idEta == dsnEc.idEta);
                                    if (contratCaisseEc == null)
                                    {
                                        // The per-establishment Parametrage_ops row made by the
                                        // version 0 to 5 step supplies the bank and periodicity.
                                        // Without one, bank 0 and periodicity M are used.
                                        var po = TableParametrageOps.enregistrements.FirstOrDefault(po2 => po2.sOldidentdest == bdx.sIdOps && po2.idEta == dsnEc.idEta);

                                        // New contract caisse: bank from the settings, mode 05,
                                        // and an empty delegataire, entity, reference and payer
                                        // SIRET.
                                        contratCaisseEc = TableContratCaisse.SauvegardeEnregistrement(new BRIDATOEnrContrat_caisse
                                        {
                                            idOldbqe = po == null ? 0 : po.idBqe,
                                            idCai = caisseEc.idId,
                                            idEta = dsnEc.idEta,
                                            idId = 0,
                                            sOlddelegataire = "",
                                            sEntite = "",
                                            sOldmodepaiement = "05",
                                            sPeriodicitePaiment = po == null ? "M" : po.sOldperiodicitepaiement,
                                            sReference = "",
                                            sOldsiretpayeur = ""
                                        });
                                        contrats.Add(contratCaisseEc);
                                    }

                                    // One declaration per DSN and contract caisse, however many
                                    // bordereaux point to it.
                                    var declContratCaisse = declsCt.FirstOrDefault(d => d.idOlddsn == dsnEc.idId && d.idCc == contratCaisseEc.idId);
                                    if (declContratCaisse == null)
                                    {
                                        // The declaration copies the contract caisse's fields and
                                        // the caisse's label, sOpsId and type into its sOld
                                        // fields. Cases 14 and 15 later rebuild the caisses from
                                        // these copies.
                                        declContratCaisse = TableDeclarationContratCaisse.SauvegardeEnregistrement(new BRIDATOEnrDeclaration_contrat_caisse
                                        {
                                            idOldbqe = contratCaisseEc.idOldbqe,
                                            idCc = contratCaisseEc.idId,
                                            idOlddsn = dsnEc.idId,
                                            idId = 0,
                                            sOlddelegataire = contratCaisseEc.sOlddelegataire,
                                            sEntite = contratCaisseEc.sEntite,
                                            sIdTech = "",
                                            sOldlibelle = caisseEc.sLibelle,
                                            sOldmodepaiement = contratCaisseEc.sOldmodepaiement,
                                            sOldopsid = caisseEc.sOpsId,
                                            sPeriodicitePaiement = contratCaisseEc.sPeriodicitePaiment,
                                            sPersonnelCouvert = "",
                                            sReference = contratCaisseEc.sReference,
                                            sOldsiretpayeur = contratCaisseEc.sOldsiretpayeur,
                                            sOldtype = caisseEc.sType
                                        });
                                        declsCt.Add(declContratCaisse);
                                    }

                                    // idDcc links the bordereau to its declaration, and the
                                    // bordereau is saved at once.
                                    bdx.idDcc = declContratCaisse.idId;
                                    TableBordereauCotisation.SauvegardeEnregistrement(bdx);
                                }

                                // recupAll is called on the bordereaux after the idDcc saves and
                                // before the payments read idDcc.
                                this.TableBordereauCotisation.recupAll();
                                // Each Versement_ops row takes the idDcc of its bordereau
                                // (idOldbc) and mode 05. First throws when that bordereau is
                                // missing.
                                foreach (var versement in this.TableVersementOps.enregistrements)
                                {
                                    var bdc = TableBordereauCotisation.enregistrements.First(b => b.idId == versement.idOldbc);
                                    versement.idOlddcc = bdc.idDcc;
                                    versement.sModePaiment = "05";
                                    TableVersementOps.SauvegardeEnregistrement(versement);
                                }

                                TableDeclarationContratCaisse.recupAll();
                                this.TableVersementOps.recupAll();

                                // For each Urssaf declaration with a bank (idOldbqe not 0),
                                // missing payment rows are created, one per full calendar month
                                // rattachement period of its bordereaux.
                                foreach (var declContratCaisse in TableDeclarationContratCaisse.enregistrements.Where(b => SoltaZa.Entites.Autres.TypeCaisseExtension.ToTypeCaisse(b.sOldtype) == TypeCaisse.Urssaf && b.idOldbqe != 0))
                                {
                                    var dsnEnCours = TableDsn.enregistrements.First(d => d.idId == declContratCaisse.idOlddsn);
                                    // The list starts with the declaration itself. Quarterly
                                    // declarations add those of the two earlier months, hence the
                                    // capacity of 3.
                                    var listeDeclContratCaisse = new List<BRIDATOEnrDeclaration_contrat_caisse>(3) { declContratCaisse };

                                    // Only M and T are accepted. Any other text throws and aborts
                                    // the whole update.
                                    switch (declContratCaisse.sPeriodicitePaiement)
                                    {
                                        case "M":
                                            break;

                                        case "T":
                                            // Quarterly payment is handled at the DSN of month 3,
                                            // 6, 9 or 12. For any other month, continue moves to
                                            // the next declaration, so no payment is created
                                            // there.
                                            var dateDsn = dsnEnCours.dDateMois.Parse("yyyyMMdd").Value;
                                            if (!new int[] { 3, 6, 9, 12 }.Contains(dateDsn.Month))
                                            {
                                                continue;
                                            }

                                            // Earlier DSNs of the quarter must share nature,
                                            // champ, establishment and fraction, and have idLiee
                                            // 0. Their dDateMois string must equal the current
                                            // month minus one or two months formatted as yyyyMMdd,
                                            // day included.
                                            foreach (var dsnTrimestre in TableDsn.enregistrements.Where(d => d.idLiee == 0 && d.sNature == dsnEnCours.sNature && d.sChamp == dsnEnCours.sChamp && d.idEta == dsnEnCours.idEta && d.iFraction == dsnEnCours.iFraction &&
                                                                                                             (d.dDateMois == dateDsn.AddMonths(-1).ToString("yyyyMMdd") || d.dDateMois == dateDsn.AddMonths(-2).ToString("yyyyMMdd"))))
                                            {
                                                // For each such DSN, the last DSN linked to it is
                                                // used, and its declarations for the same contract
                                                // caisse join the list.
                                                var dsnFinale = TableDsn.TrouverDerniereDeclarationLiee(dsnTrimestre);
                                                listeDeclContratCaisse.AddRange(TableDeclarationContratCaisse.enregistrements.Where(dcc => dcc.idOlddsn == dsnFinale.idId && dcc.idCc == declContratCaisse.idCc));
                                            }
                                            break;

                                        default:
                                            throw new Exception(declContratCaisse.sPeriodicitePaiement + " n'est pas une périodicité de paiment valide.");
                                    }

                                    // Payments already linked to any declaration of the list. The
                                    // query is deferred, so it is evaluated at each Any below.
                                    var versements = TableVersementOps.enregistrements.Where(v => listeDeclContratCaisse.Any(d => d.idId == v.idOlddcc));

                                    var versementsAAjout = new List<BRIDATOEnrVersement_ops>();
                                    // Bordereaux of the list are grouped by their rattachement
                                    // start and end joined with ";".
                                    foreach (var listBdx in TableBordereauCotisation.enregistrements.Where(b => listeDeclContratCaisse.Any(d => d.idId == b.idDcc)).GroupBy(b => b.dDateDebRatt + ";" + b.dDateFinRatt))
                                    {
                                        // Only groups whose period is a whole calendar month are
                                        // considered: the start must end in 01, and the end must
                                        // equal the start plus one month minus one day. A start on
                                        // day 01 of a 30-day month needs an end on day 30 of that
                                        // month; any other period produces no payment.
                                        if (listBdx.First().dDateDebRatt.EndsWith("01"))
                                        {
                                            var dateFin = listBdx.First().dDateFinRatt;
                                            var dateBdx = listBdx.First().dDateDebRatt.Parse("yyyyMMdd").Value;
                                            dateBdx = dateBdx.AddMonths(1).AddDays(-1);

                                            // No payment is created when one with the same start
                                            // and end already exists for the list.
                                            if (dateFin == dateBdx.ToString("yyyyMMdd") && !versements.Any(v => v.dDateDeb == listBdx.First().dDateDebRatt && v.dDateFin == listBdx.First().dDateFinRatt))
                                            {
                                                // The amount is the sum over the group's aggregated
                                                // contributions, each taking its entered
                                                // rCotMontantSaisi when present, else
                                                // rCotMontantCalc. Example: one contribution
                                                // computed at 100 with 90 entered and another
                                                // computed at 50 with nothing entered give 140.
                                                var sumRcotMtCalc = TableCotisationAgregee.enregistrements.Where(c => listBdx.Any(b => c.idBc == b.idId)).Sum(c => c.rCotMontantSaisi ?? c.rCotMontantCalc);

                                                // The new payment belongs to the monthly or
                                                // quarter-end declaration, takes its bank and mode,
                                                // and has no entered amount.
                                                versementsAAjout.Add(new BRIDATOEnrVersement_ops
                                                {
                                                    idId = 0,
                                                    idBqe = declContratCaisse.idOldbqe,
                                                    dDateDeb = listBdx.First().dDateDebRatt,
                                                    dDateFin = listBdx.First().dDateFinRatt,
                                                    rMontantSaisi = null,
                                                    rMontantCalc = sumRcotMtCalc,
                                                    idOlddcc = declContratCaisse.idId,
                                                    sModePaiment = declContratCaisse.sOldmodepaiement,
                                                    dDatePaiment = "",
                                                    sSiretPayeur =""
                                                });
                                            }
                                        }
                                    }

                                    if (versementsAAjout.Count() > 0)
                                    {
                                        TableVersementOps.SauvegardeEnregistrements(versementsAAjout.ToArray());
                                    }
                                }

                                // Second source: Affiliation_prev rows with a provident contract
                                // (idCp not 0) are re-created for each subrogatoire DSN. Each is
                                // linked to a caisse of type Prevoyance keyed by the organism, and
                                // to a contract caisse per establishment and reference.
                                var affilsPrevAAjout = new List<BRIDATOEnrAffiliation_prev>();
                                var tableContratPrev = new BRIDATOTableContrat_prev(cnx);
                                var tableOrgaPrev = new BRIDATOTableOrganisme_prev(cnx);
                                // Counters for sIdTech, one per DSN id for declarations and one
                                // per text key idDsn,idSal for affiliations. The first value for a
                                // key is 1, and each later use adds 1. The ##0 format writes the
                                // integer without padding, giving 1, 2 and later 10.
                                var dictIdTechDecl = new Dictionary<long, int>();
                                var dictIdTechAffilPrev = new Dictionary<string, int>();
                                
                                foreach (var affiliationPrev in TableAffiliationPrev.enregistrements.Where(a => a.idCp != 0))
                                {
                                    // The contract and organism tables are new local objects whose
                                    // enregistrements are read directly. First throws when no row
                                    // matches idCp.
                                    var contratPrev = tableContratPrev.enregistrements.First(cp => cp.idId == affiliationPrev.idCp);
                                    // Organism rows are matched through their oContrat_prev link,
                                    // not through their own idId.
                                    var organismePrev = tableOrgaPrev.enregistrements.First(o => o.oContrat_prev.idId == affiliationPrev.idCp);

                                    /* Au cas où on a déjà sauvegardé une caisse */
                                    var caisseEc = caisses.FirstOrDefault(c => c.sOpsId == organismePrev.sOrganisme);
                                    if (caisseEc == null)
                                    {
                                        caisseEc = TableCaisse.SauvegardeEnregistrement(new BRIDATOEnrCaisse
                                        {
                                            idId = 0,
                                            sLibelle = organismePrev.sOrganisme,
                                            sOpsId = organismePrev.sOrganisme,
                                            sType = TypeCaisse.Prevoyance.EnChaine()
                                        });
                                        caisses.Add(caisseEc);
                                    }

                                    // The contract caisse lookup also compares the reference, so
                                    // two provident contracts of the same organism and
                                    // establishment with different references get two rows.
                                    var contratCaisseEc = contrats.FirstOrDefault(cc => cc.idCai == caisseEc.idId && cc.idEta == contratPrev.oEtablissement.idId && cc.sReference == contratPrev.sReference);
                                    if (contratCaisseEc == null)
                                    {
                                        contratCaisseEc = TableContratCaisse.SauvegardeEnregistrement(new BRIDATOEnrContrat_caisse
                                        {
                                            idOldbqe = 0,
                                            idCai = caisseEc.idId,
                                            idEta = contratPrev.oEtablissement.idId,
                                            idId = 0,
                                            sOlddelegataire = organismePrev.sDelegataire,
                                            sEntite = "",
                                            sOldmodepaiement = "",
                                            sPeriodicitePaiment = "M",
                                            sReference = contratPrev.sReference,
                                            sOldsiretpayeur = ""
                                        });
                                        contrats.Add(contratCaisseEc);
                                    }

                                    // Each contract declaration of the affiliation's contract is a
                                    // candidate.
                                    foreach (var declCt in TableDeclarationContrat.enregistrements.Where(d => d.idCt == affiliationPrev.idCt))
                                    {
                                        var dsnEc = TableDsn.enregistrements.First(d => d.idId == declCt.idDsn);

                                        // Only subrogatoire DSNs get a provident affiliation here;
                                        // contract declarations in DSNs of other natures are
                                        // skipped.
                                        if (SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(dsnEc.sNature) == NatureDsn.Subrogatoire)
                                        {
                                            // Reuses a declaration already made for this DSN and
                                            // contract caisse, whether it came from the bordereaux
                                            // or from an earlier affiliation.
                                            var declContratCaisse = declsCt.FirstOrDefault(dcc => dcc.idOlddsn == dsnEc.idId && dcc.idCc == contratCaisseEc.idId);
                                            if (declContratCaisse == null)
                                            {
                                                // Only declarations created here get a numbered
                                                // sIdTech; those created from bordereaux or Irc rows
                                                // keep an empty one.
                                                declContratCaisse = TableDeclarationContratCaisse.SauvegardeEnregistrement(new BRIDATOEnrDeclaration_contrat_caisse
                                                {
                                                    idOldbqe = contratCaisseEc.idOldbqe,
                                                    idCc = contratCaisseEc.idId,
                                                    idOlddsn = dsnEc.idId,
                                                    idId = 0,
                                                    sOlddelegataire = contratCaisseEc.sOlddelegataire,
                                                    sEntite = contratCaisseEc.sEntite,
                                                    sIdTech = dictIdTechDecl.ContainsKey(dsnEc.idId) ? (++dictIdTechDecl[dsnEc.idId]).ToString("##0") : (dictIdTechDecl[dsnEc.idId] = 1).ToString("##0"),
                                                    sOldlibelle = caisseEc.sLibelle,
                                                    sOldmodepaiement = contratCaisseEc.sOldmodepaiement,
                                                    sOldopsid = caisseEc.sOpsId,
                                                    sPeriodicitePaiement = contratCaisseEc.sPeriodicitePaiment,
                                                    sPersonnelCouvert = "",
                                                    sReference = contratCaisseEc.sReference,
                                                    sOldsiretpayeur = contratCaisseEc.sOldsiretpayeur,
                                                    sOldtype = caisseEc.sType
                                                });
                                                declsCt.Add(declContratCaisse);
                                            }

                                            // The new affiliation is linked to the contract
                                            // declaration (idDc) and to the contract caisse
                                            // declaration (idDcc). Dates, counts, option and
                                            // population are copied from the old row.
                                            affilsPrevAAjout.Add(new BRIDATOEnrAffiliation_prev
                                            {
                                                dDateDeb = affiliationPrev.dDateDeb,
                                                dDateFin = affiliationPrev.dDateFin,
                                                idDc = declCt.idId,
                                                idDcc = declContratCaisse.idId,
                                                idId = 0,
                                                iNbAd = affiliationPrev.iNbAd,
                                                iNbAdAdulte = affiliationPrev.iNbAdAdulte,
                                                iNbAdAutre = affiliationPrev.iNbAdAutre,
                                                iNbAdEnfant = affiliationPrev.iNbAdEnfant,
                                                iNbEnfant = affiliationPrev.iNbEnfant,
                                                sOption = affiliationPrev.sOption,
                                                sPopulation = affiliationPrev.sPopulation,
                                                sIdTech = dictIdTechAffilPrev.ContainsKey(declCt.idDsn + "," + declCt.idSal) ? (++dictIdTechAffilPrev[declCt.idDsn + "," + declCt.idSal]).ToString("##0") : (dictIdTechAffilPrev[declCt.idDsn + "," + declCt.idSal] = 1).ToString("##0")
                                            });
                                        }
                                    }
                                }

                                // razTable is called before the rebuilt affiliations are saved.
                                // The Irc affiliations below are saved one by one after this call.
                                TableAffiliationPrev.razTable();
                                if (affilsPrevAAjout.Count() > 0)
                                {
                                    TableAffiliationPrev.SauvegardeEnregistrements(affilsPrevAAjout.ToArray());
                                }

                                // Third source: Irc rows, except code 90000 and the codes RETA and
                                // RETC in any letter case.
                                foreach (var irc in new BRIDATOTableIrc(cnx).enregistrements.Where(c => c.sCode != "90000" && c.sCode.ToUpper() != "RETA" && c.sCode.ToUpper() != "RETC"))
                                {
                                    var caisseEc = caisses.FirstOrDefault(c => c.sOpsId == irc.sCode);
                                    if (caisseEc == null)
                                    {
                                        // A caisse created from an Irc code gets the code as
                                        // sOpsId and a label suffixed with (Phase 2 uniquement).
                                        // Its type is chosen by the switch below.
                                        caisseEc = new BRIDATOEnrCaisse
                                        {
                                            idId = 0,
                                            sLibelle = irc.sCode + " (Phase 2 uniquement)",
                                            sOpsId = irc.sCode
                                        };

                                        // CRPCEN, CRPNPAC and IRCANTEC, compared in upper case,
                                        // map to their own types; any other code becomes Retraite.
                                        switch (irc.sCode.ToUpper())
                                        {
                                            case "CRPCEN":
                                                caisseEc.sType = TypeCaisse.IrcCrpcen.EnChaine();
                                                break;
                                            case "CRPNPAC":
                                                caisseEc.sType = TypeCaisse.IrcCrpnpac.EnChaine();
                                                break;
                                            case "IRCANTEC":
                                                caisseEc.sType = TypeCaisse.IrcAntec.EnChaine();
                                                break;
                                            default:
                                                caisseEc.sType = TypeCaisse.Retraite.EnChaine();
                                                break;
                                        }

                                        caisseEc = TableCaisse.SauvegardeEnregistrement(caisseEc);
                                        caisses.Add(caisseEc);
                                    }

                                    // One contract caisse per caisse and DSN establishment, with
                                    // monthly periodicity and no reference.
                                    var contratCaisseEc = contrats.FirstOrDefault(cc => cc.idCai == caisseEc.idId && cc.idEta == irc.oDsn.idEta);
                                    if (contratCaisseEc == null)
                                    {
                                        contratCaisseEc = TableContratCaisse.SauvegardeEnregistrement(new BRIDATOEnrContrat_caisse
                                        {
                                            idOldbqe = 0,
                                            idCai = caisseEc.idId,
                                            idEta = irc.oDsn.idEta,
                                            idId = 0,
                                            sOlddelegataire = "",
                                            sEntite = "",
                                            sOldmodepaiement = "",
                                            sPeriodicitePaiment = "M",
                                            sReference = "",
                                            sOldsiretpayeur = ""
                                        });
                                        contrats.Add(contratCaisseEc);
                                    }

                                    var declContratCaisse = declsCt.FirstOrDefault(cc => cc.idCc == contratCaisseEc.idId && cc.idOlddsn == irc.oDsn.idId);
                                    if (declContratCaisse == null)
                                    {
                                        declContratCaisse = TableDeclarationContratCaisse.SauvegardeEnregistrement(new BRIDATOEnrDeclaration_contrat_caisse
                                        {
                                            idOldbqe = contratCaisseEc.idOldbqe,
                                            idCc = contratCaisseEc.idId,
                                            idOlddsn = irc.oDsn.idId,
                                            idId = 0,
                                            sOlddelegataire = contratCaisseEc.sOlddelegataire,
                                            sEntite = contratCaisseEc.sEntite,
                                            sIdTech = "",
                                            sOldlibelle = caisseEc.sLibelle,
                                            sOldmodepaiement = contratCaisseEc.sOldmodepaiement,
                                            sOldopsid = caisseEc.sOpsId,
                                            sPeriodicitePaiement = contratCaisseEc.sPeriodicitePaiment,
                                            sPersonnelCouvert = "",
                                            sReference = contratCaisseEc.sReference,
                                            sOldsiretpayeur = contratCaisseEc.sOldsiretpayeur,
                                            sOldtype = caisseEc.sType
                                        });
                                        declsCt.Add(declContratCaisse);
                                    }

                                    // An affiliation is written only when the Irc contract has a
                                    // declaration in the same DSN.
                                    var declCt = TableDeclarationContrat.enregistrements.FirstOrDefault(d => d.idCt == irc.oContrat.idId && d.idDsn == irc.oDsn.idId);

                                    if (declCt != null)
                                    {
                                        // Saved at once with empty dates and zero counts; the
                                        // option holds the Irc code in upper case.
                                        TableAffiliationPrev.SauvegardeEnregistrement(new BRIDATOEnrAffiliation_prev
                                        {
                                            dDateDeb = "",
                                            dDateFin = "",
                                            idDc = declCt.idId,
                                            idDcc = declContratCaisse.idId,
                                            idId = 0,
                                            iNbAd = 0,
                                            iNbAdAdulte = 0,
                                            iNbAdAutre = 0,
                                            iNbAdEnfant = 0,
                                            iNbEnfant = 0,
                                            sOption = irc.sCode.ToUpper(),
                                            sPopulation = ""
                                        });
                                    }
                                }

                                // Proportional contributions with an sIdOps are linked to the
                                // declaration of the same sIdOps and DSN, the DSN being found
                                // through the base and then the payment. Any missing link leaves
                                // idDcc unchanged.
                                foreach (var cotis in TableCotisationProportionnelle.enregistrements.Where(c => !string.IsNullOrEmpty(c.sIdOps)))
                                {
                                    var baseAss = TableBaseAssujettie.enregistrements.FirstOrDefault(b => b.idId == cotis.idBa);
                                    if (baseAss != null)
                                    {
                                        var versement = TableVersement.enregistrements.FirstOrDefault(v => v.idId == baseAss.idVer);
                                        if (versement != null)
                                        {
                                            var declContratCaisse = declsCt.FirstOrDefault(dcc => dcc.sOldopsid == cotis.sIdOps && dcc.idOlddsn == versement.idDsn);
                                            if (declContratCaisse != null)
                                            {
                                                cotis.idDcc = declContratCaisse.idId;
                                                TableCotisationProportionnelle.SauvegardeEnregistrement(cotis);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        {
                            // When the contact table holds exactly one row and its idDsn is 0,
                            // that contact is copied onto each DSN or V01 declaration, with type
                            // 01 when its type is empty.
                            if (TableContactDsn.enregistrements.Count() == 1 && TableContactDsn.enregistrements.First().idDsn == 0)
                            {
                                this.TableDsn.recupAll();
                                var ctEc = TableContactDsn.enregistrements.First();

                                foreach (var dsn in TableDsn.enregistrements.Where(d => SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(d.sNature) == NatureDsn.DSN || SoltaZa.Entites.Autres.Dsn.NatureDsnExtension.ToNatureDsn(d.sNature) == NatureDsn.V01))
                                {
                                    TableContactDsn.SauvegardeEnregistrement(new BRIDATOEnrContact_dsn
                                    {
                                        idId = 0,
                                        idDsn = dsn.idId,
                                        sMail = ctEc.sMail,
                                        sNom = ctEc.sNom,
                                        sTel = ctEc.sTel,
                                        sType = string.IsNullOrEmpty(ctEc.sType) ? "01" : ctEc.sType
                                    });
                                }

                                // The original row is deleted after the copies, so on a later run
                                // the single-row test with idDsn 0 no longer holds.
                                TableContactDsn.DeleteEnregistrement(ctEc);
                            }
                        }
                        goto case 10;
                    case 10:
                        {
                            // Case 10: a separate DSN table object supplies both the bulk update
                            // and the outilSQL used to quote literals.
                            var dsnTableAccess = new BRIDATOTableDsn(cnx);
                            // Sets dhDateheureConst, on rows where it is NULL or the quoted empty
                            // text, to an expression joining the dDateConst column and the quoted
                            // text 120000 with +. Each row's new value is therefore built from its
                            // own dDateConst.
                            dsnTableAccess.UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrDsn), ObjectHelper.GetPropertyName(() => new BRIDATOEnrDsn().dhDateheureConst)),
                                                                 string.Format("{0} + {1}",
                                                                                BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrDsn), ObjectHelper.GetPropertyName(() => new BRIDATOEnrDsn().dDateConst)),
                                                                                dsnTableAccess.outilSQL.Quote("120000")),
                                                                 string.Format("({0} = NULL) OR ({0} = {1})",
                                                                                BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrDsn), ObjectHelper.GetPropertyName(() => new BRIDATOEnrDsn().dhDateheureConst)),
                                                                                dsnTableAccess.outilSQL.Quote("")));
                        }
                        goto case 11;
                    case 11:
                        {
                            // Case 11 sets bExclure to the text of true on rows whose entered
                            // value is 0, or is NULL with a computed value of 0. The same
                            // condition is applied to Activite on its measure fields, and to
                            // Prime, Revenu_brut and Cplt_base_assujettie on their amount fields.
                            new BRIDATOTableActivite(cnx).UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrActivite), ObjectHelper.GetPropertyName(() => new BRIDATOEnrActivite().bExclure)),
                                                                            true.ToString(),
                                                                            string.Format("({0} = 0) OR (({0} = NULL) AND ({1} = 0))",
                                                                                            BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrActivite), ObjectHelper.GetPropertyName(() => new BRIDATOEnrActivite().rMesureSaisi)),
                                                                                            BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrActivite), ObjectHelper.GetPropertyName(() => new BRIDATOEnrActivite().rMesureCalc))
                                                                                          )
                                                                            );
                            new BRIDATOTablePrime(cnx).UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrPrime), ObjectHelper.GetPropertyName(() => new BRIDATOEnrPrime().bExclure)),
                                                                         true.ToString(),
                                                                         string.Format("({0} = 0) OR (({0} = NULL) AND ({1} = 0))",
                                                                                        BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrPrime), ObjectHelper.GetPropertyName(() => new BRIDATOEnrPrime().rMontantSaisi)),
                                                                                        BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrPrime), ObjectHelper.GetPropertyName(() => new BRIDATOEnrPrime().rMontantCalc))
                                                                                      )
                                                                         );
                            new BRIDATOTableRevenu_brut(cnx).UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrRevenu_brut), ObjectHelper.GetPropertyName(() => new BRIDATOEnrRevenu_brut().bExclure)),
                                                                               true.ToString(),
                                                                               string.Format("({0} = 0) OR (({0} = NULL) AND ({1} = 0))",
                                                                                                BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrRevenu_brut), ObjectHelper.GetPropertyName(() => new BRIDATOEnrRevenu_brut().rMontantSaisi)),
                                                                                                BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrRevenu_brut), ObjectHelper.GetPropertyName(() => new BRIDATOEnrRevenu_brut().rMontantCalc))
                                                                                              )
                                                                               );
                            new BRIDATOTableCplt_base_assujettie(cnx).UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrCplt_base_assujettie), ObjectHelper.GetPropertyName(() => new BRIDATOEnrCplt_base_assujettie().bExclure)),
                                                                                        true.ToString(),
                                                                                        string.Format("({0} = 0) OR (({0} = NULL) AND ({1} = 0))",
                                                                                                        BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrCplt_base_assujettie), ObjectHelper.GetPropertyName(() => new BRIDATOEnrCplt_base_assujettie().rMontantSaisi)),
                                                                                                        BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrCplt_base_assujettie), ObjectHelper.GetPropertyName(() => new BRIDATOEnrCplt_base_assujettie().rMontantCalc))
                                                                                                      )
                                                                                        );

                            // For proportional contributions, both the assessment amount and the
                            // contribution amount must be zero by that rule.
                            new BRIDATOTableCotisation_proportionnelle(cnx).UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrCotisation_proportionnelle), ObjectHelper.GetPropertyName(() => new BRIDATOEnrCotisation_proportionnelle().bExclure)),
                                                                                              true.ToString(),
                                                                                              string.Format("(({0} = 0) OR (({0} = NULL) AND ({1} = 0))) AND (({2} = 0) OR (({2} = NULL) AND ({3} = 0)))",
                                                                                                              BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrCotisation_proportionnelle), ObjectHelper.GetPropertyName(() => new BRIDATOEnrCotisation_proportionnelle().rAssMontantSaisi)),
                                                                                                              BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrCotisation_proportionnelle), ObjectHelper.GetPropertyName(() => new BRIDATOEnrCotisation_proportionnelle().rAssMontantCalc)),
                                                                                                              BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrCotisation_proportionnelle), ObjectHelper.GetPropertyName(() => new BRIDATOEnrCotisation_proportionnelle().rCotMontantSaisi)),
                                                                                                              BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrCotisation_proportionnelle), ObjectHelper.GetPropertyName(() => new BRIDATOEnrCotisation_proportionnelle().rCotMontantCalc))
                                                                                                            )
                                                                                              );

                            // Bases with a non-zero computed amount but an entered amount of
                            // exactly 0 are collected, except when the contract declaration for
                            // their payment's DSN and contract has nature 29. They are then
                            // flagged bExclure by a single update.
                            var idBaseAssujToDelete = new List<long>();
                            // recupAll is called on TableDeclarationContrat before the lookups
                            // below read its rows by idDsn and idCt.
                            this.TableDeclarationContrat.recupAll();
                            // The bases are read from a new table object, not through the cached
                            // TableBaseAssujettie.
                            foreach (var baseAssujettie in new BRIDATOTableBase_assujettie(cnx).enregistrements.Where(b => b.rMontantCalc != 0 && b.rMontantSaisi.HasValue && b.rMontantSaisi.Value == 0))
                            {
                                var versement = TableVersement.enregistrements.FirstOrDefault(v => v.idId == baseAssujettie.idVer);
                                if (versement != null)
                                {
                                    // The contract declaration is found from the payment's DSN and
                                    // contract; a base without a payment or declaration is not
                                    // flagged.
                                    var declCt = TableDeclarationContrat.enregistrements.FirstOrDefault(c => c.idDsn == versement.idDsn && c.idCt == versement.idCt);
                                    if (declCt != null && declCt.sNature != "29")
                                    {
                                        idBaseAssujToDelete.Add(baseAssujettie.idId);
                                    }
                                }
                            }

                            // The update is skipped when no id was collected, so
                            // construitConditionIn never receives an empty array.
                            if (idBaseAssujToDelete.Count() >  0)
                            {
                                new BRIDATOTableBase_assujettie(cnx).UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrBase_assujettie), ObjectHelper.GetPropertyName(() => new BRIDATOEnrBase_assujettie().bExclure)),
                                                                                                                    true.ToString(),
                                                                                        TableBaseAssujettie.outilSQL.construitConditionIn(idBaseAssujToDelete.ToArray(),
                                                                                                                                            BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrBase_assujettie), ObjectHelper.GetPropertyName(() => new BRIDATOEnrBase_assujettie().idId))));
                            }

                            // Second part of case 10: computed payments of quarterly Urssaf
                            // declarations are removed. recupAll is first called on the three
                            // tables involved.
                            this.TableDeclarationContratCaisse.recupAll();
                            this.TableVersementOps.recupAll();
                            this.TableDsn.recupAll();

                            var versementsASuppr = new List<BRIDATOEnrVersement_ops>();

                            // Only Urssaf declarations with periodicity T are examined; a
                            // declaration whose DSN is missing is skipped.
                            foreach (var caisse in this.TableDeclarationContratCaisse.enregistrements.Where(b => SoltaZa.Entites.Autres.TypeCaisseExtension.ToTypeCaisse(b.sOldtype) == TypeCaisse.Urssaf && b.sPeriodicitePaiement == "T"))
                            {
                                var dsnEnCours = TableDsn.enregistrements.FirstOrDefault(d => d.idId == caisse.idOlddsn);

                                if (dsnEnCours != null)
                                {
                                    var dateDsn = dsnEnCours.dDateMois.Parse("yyyyMMdd").Value;

                                    /* Si ce n'est pas une déclaration trimestrielle */
                                    if (!new int[] { 3, 6, 9, 12 }.Contains(dateDsn.Month))
                                    {
                                        // For a DSN outside months 3, 6, 9 and 12, every payment
                                        // of the declaration with no entered amount is removed.
                                        // This matches case 9, which creates quarterly payments
                                        // only at month 3, 6, 9 or 12.
                                        var versements = TableVersementOps.enregistrements.Where(v => v.idOlddcc == caisse.idId && !v.rMontantSaisi.HasValue);

                                        if (versements.Count() > 0)
                                        {
                                            versementsASuppr.AddRange(versements);
                                        }
                                    }
                                    /* Sinon, si c'est une DSN trimestrielle */
                                    else
                                    {
                                        // At a quarter-end DSN, a payment without an entered
                                        // amount is removed only when an entered payment of the
                                        // same declaration has the same computed amount, start and
                                        // end.
                                        var versements = TableVersementOps.enregistrements.Where(v => v.idOlddcc == caisse.idId);
                                        var versementsSaisis = versements.Where(v => v.rMontantSaisi.HasValue);

                                        // versementsSaisis is itself a deferred query, run again
                                        // for each Contains and Any.
                                        foreach (var versement in versements.Where(v => !versementsSaisis.Contains(v)))
                                        {
                                            // Example: an entered payment and an unentered one,
                                            // both computed at 300 for the same period, lead to
                                            // the unentered one being deleted. If the computed
                                            // amounts differ, both stay.
                                            if (versementsSaisis.Any(v => v.rMontantCalc == versement.rMontantCalc && v.dDateDeb == versement.dDateDeb && v.dDateFin == versement.dDateFin))
                                            {
                                                versementsASuppr.Add(versement);
                                            }
                                        }
                                    }
                                }
                            }

                            if (versementsASuppr.Count() > 0)
                            {
                                // All selected payments are deleted in one call after the loop.
                                TableVersementOps.DeleteEnregistrements(versementsASuppr.ToArray());
                            }
                        }
                        goto case 12;
                    // Cases 12 and 13 reduce the Declaration_destinataire rows sharing an idDsn
                    // and an sCode to one row.
                    case 12:
                    case 13:
                        {
                            this.TableDeclarationDestinataire.recupAll();

                            // The key is idDsn;sCode, and ToList materializes the groups before
                            // any delete. Example: three rows for DSN 8 and code A keep the first
                            // in enregistrements order and delete the other two.
                            foreach (var doublons in this.TableDeclarationDestinataire.enregistrements.GroupBy(dd => dd.idDsn.ToString() + ";" + dd.sCode).Where(g => g.Count() > 1).ToList())
                            {
                                // Skip(1) keeps the first row of each group.
                                this.TableDeclarationDestinataire.DeleteEnregistrements(doublons.Skip(1).ToArray());
                            }
                        }
                        goto case 14;
                    case 14:
                    case 15:
                        {
                            // Cases 14 and 15 build Declaration_caisse rows and rebuild caisses,
                            // contract caisses and payment settings from the sOld fields kept on
                            // each contract caisse declaration. This runs only when
                            // Declaration_caisse is empty.
                            this.TableDeclarationCaisse.recupAll();

                            if (this.TableDeclarationCaisse.enregistrements.Count() == 0)
                            {
                                var caisses = new List<BRIDATOEnrCaisse>();
                                var contrats = new List<BRIDATOEnrContrat_caisse>();
                                var parametrages = new List<BRIDATOEnrParametrage_ops>();
                                var declsCaisse = new List<BRIDATOEnrDeclaration_caisse>();
                                // The capacity is the Declaration_caisse count, which is 0 here
                                // because of the test above.
                                var declsCtCaisse = new List<BRIDATOEnrDeclaration_contrat_caisse>(this.TableDeclarationCaisse.enregistrements.Count());

                                this.TableDeclarationContratCaisse.recupAll();
                                this.TableDsn.recupAll();
                                // A separate Versement_ops table object carries the bulk updates
                                // this step makes on payments.
                                var versementsOpsAccess = new BRIDATOTableVersement_ops(cnx);

                                // razTable is called on TableCaisse, TableContratCaisse and
                                // TableParametrageOps, each followed by recupAll, before the
                                // rebuild. The local lists above, not those tables, are used to
                                // find rows already created.
                                this.TableCaisse.razTable();
                                this.TableCaisse.recupAll();
                                this.TableContratCaisse.razTable();
                                this.TableContratCaisse.recupAll();
                                this.TableParametrageOps.razTable();
                                this.TableParametrageOps.recupAll();

                                foreach (var declCtCaisse in this.TableDeclarationContratCaisse.enregistrements)
                                {
                                    // Declarations whose DSN is missing are skipped and keep their
                                    // links.
                                    var dsn = TableDsn.enregistrements.FirstOrDefault(d => d.idId == declCtCaisse.idOlddsn);

                                    if (dsn != null)
                                    {
                                        // A caisse is now keyed by sOpsId and delegataire
                                        // together, and it takes the declaration's type and label.
                                        var caisse = caisses.FirstOrDefault(c => c.sOpsId == declCtCaisse.sOldopsid && c.sDelegataire == declCtCaisse.sOlddelegataire);
                                        if (caisse == null)
                                        {
                                            caisse = TableCaisse.SauvegardeEnregistrement(new BRIDATOEnrCaisse
                                            {
                                                idId = 0,
                                                sDelegataire = declCtCaisse.sOlddelegataire,
                                                sLibelle = declCtCaisse.sOldlibelle,
                                                sOpsId = declCtCaisse.sOldopsid,
                                                sType = declCtCaisse.sOldtype
                                            });
                                            caisses.Add(caisse);
                                        }

                                        // One Declaration_caisse per caisse and DSN, carrying a
                                        // copy of the caisse's fields.
                                        var declCaisse = declsCaisse.FirstOrDefault(dc => dc.idCai == caisse.idId && dc.idDsn == dsn.idId);
                                        if (declCaisse == null)
                                        {
                                            declCaisse = TableDeclarationCaisse.SauvegardeEnregistrement(new BRIDATOEnrDeclaration_caisse
                                            {
                                                idId = 0,
                                                idCai = caisse.idId,
                                                idDsn = dsn.idId,
                                                sDelegataire = caisse.sDelegataire,
                                                sLibelle = caisse.sLibelle,
                                                sOpsId = caisse.sOpsId,
                                                sType = caisse.sType
                                            });
                                            declsCaisse.Add(declCaisse);
                                        }

                                        // Contract caisse key: caisse, establishment, reference,
                                        // entity and population type. An empty periodicity becomes
                                        // M.
                                        var contratCaisse = contrats.FirstOrDefault(cc => cc.idCai == caisse.idId && cc.idEta == dsn.idEta && cc.sReference == declCtCaisse.sReference && cc.sEntite == declCtCaisse.sEntite && cc.sTypePop == declCtCaisse.sTypePop);
                                        if (contratCaisse == null)
                                        {
                                            contratCaisse = TableContratCaisse.SauvegardeEnregistrement(new BRIDATOEnrContrat_caisse
                                            {
                                                idCai = caisse.idId,
                                                idEta = dsn.idEta,
                                                idId = 0,
                                                sEntite = declCtCaisse.sEntite,
                                                sPeriodicitePaiment = string.IsNullOrEmpty(declCtCaisse.sPeriodicitePaiement) ? "M" : declCtCaisse.sPeriodicitePaiement,
                                                sReference = declCtCaisse.sReference,
                                                sTypePop = declCtCaisse.sTypePop
                                            });
                                            contrats.Add(contratCaisse);
                                        }

                                        // 0 stands for no payer establishment found.
                                        long idEtaPayeur = 0;
                                        // Payer establishment: a 14-character sOldsiretpayeur
                                        // whose first 9 characters equal the sSiren of the first
                                        // Entreprise row. Its last 5 characters are then looked up
                                        // as an establishment sNic. The length test runs first, so
                                        // Substring is never called on a shorter text; any other
                                        // value leaves idEtaPayeur at 0.
                                        if (!string.IsNullOrEmpty(declCtCaisse.sOldsiretpayeur) && declCtCaisse.sOldsiretpayeur.Length == 14 && TableEntreprise.enregistrements.First().sSiren == declCtCaisse.sOldsiretpayeur.Substring(0, 9))
                                        {
                                            var etablissementPayeur = TableEtablissement.enregistrements.FirstOrDefault(eta => eta.sNic == declCtCaisse.sOldsiretpayeur.Substring(9, 5));
                                            if (etablissementPayeur != null)
                                            {
                                                idEtaPayeur = etablissementPayeur.idId;
                                            }
                                        }

                                        // One Parametrage_ops row per caisse and establishment.
                                        // The first declaration met supplies its bank, mode and
                                        // payer.
                                        var parametrage = parametrages.FirstOrDefault(po => po.idCai == caisse.idId && po.idEta == dsn.idEta);
                                        if (parametrage == null)
                                        {
                                            parametrage = TableParametrageOps.SauvegardeEnregistrement(new BRIDATOEnrParametrage_ops
                                            {
                                                idId = 0,
                                                idBqe = declCtCaisse.idOldbqe,
                                                idCai = caisse.idId,
                                                idEta = dsn.idEta,
                                                iJourPaiement = 0,
                                                sModePaiment = declCtCaisse.sOldmodepaiement,
                                                idEtaPayeur = idEtaPayeur
                                            });
                                            parametrages.Add(parametrage);
                                        }

                                        // The declaration is updated in memory and saved with the
                                        // others in one batch after the loop.
                                        declCtCaisse.idCc = contratCaisse.idId;
                                        declCtCaisse.idDc = declCaisse.idId;
                                        // The same M default used for the contract caisse is
                                        // written back onto the declaration.
                                        declCtCaisse.sPeriodicitePaiement = string.IsNullOrEmpty(declCtCaisse.sPeriodicitePaiement) ? "M" : declCtCaisse.sPeriodicitePaiement;
                                        declsCtCaisse.Add(declCtCaisse);

                                        // The condition selects Versement_ops rows whose idOlddcc
                                        // is this declaration. Two bulk updates then set their
                                        // idDc and their sEntite, the latter quoted with
                                        // outilSQL.Quote.
                                        var conditionVersement = string.Format("({0} = {1})", BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrVersement_ops), ObjectHelper.GetPropertyName(() => new BRIDATOEnrVersement_ops().idOlddcc)), declCtCaisse.idId);
                                        versementsOpsAccess.UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrVersement_ops), ObjectHelper.GetPropertyName(() => new BRIDATOEnrVersement_ops().idDc)), declCaisse.idId.ToString(), conditionVersement);
                                        versementsOpsAccess.UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrVersement_ops), ObjectHelper.GetPropertyName(() => new BRIDATOEnrVersement_ops().sEntite)), versementsOpsAccess.outilSQL.Quote(declCtCaisse.sEntite), conditionVersement);
                                    }
                                }

                                // The updated declarations are saved after the payment updates
                                // above, which only need their idId.
                                if (declsCtCaisse.Count() > 0)
                                {
                                    this.TableDeclarationContratCaisse.SauvegardeEnregistrements(declsCtCaisse.ToArray());
                                }

                                // Runs once, after all declarations: payments with a computed
                                // amount other than 0 and an entered amount of 0 get bExclure
                                // true.
                                versementsOpsAccess.UpdateEnregistrements(BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrVersement_ops), ObjectHelper.GetPropertyName(() => new BRIDATOEnrVersement_ops().bExclure)),
                                                                          true.ToString(),
                                                                          string.Format("({0} <> 0) AND ({1} = 0)",
                                                                                          BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrVersement_ops), ObjectHelper.GetPropertyName(() => new BRIDATOEnrVersement_ops().rMontantCalc)),
                                                                                          BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrVersement_ops), ObjectHelper.GetPropertyName(() => new BRIDATOEnrVersement_ops().rMontantSaisi))));
                            }
                        }
                        goto case 16;
                    case 16:
                        {
                            // Case 16: an empty or NULL payment periodicity becomes M in
                            // Contrat_caisse and in Declaration_contrat_caisse. The value is
                            // written as the literal "M" in double quotes, and the condition
                            // compares with "" in the same way.
                            var champPeriodicite = BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrContrat_caisse), ObjectHelper.GetPropertyName(() => new BRIDATOEnrContrat_caisse().sPeriodicitePaiment));
                            new BRIDATOTableContrat_caisse(cnx).UpdateEnregistrements(champPeriodicite, "\"M\"", string.Format("({0} = \"\") OR ({0} = NULL)", champPeriodicite));

                            champPeriodicite = BridatoEntityExtension.NomChamp(typeof(BRIDATOEnrDeclaration_contrat_caisse), ObjectHelper.GetPropertyName(() => new BRIDATOEnrDeclaration_contrat_caisse().sPeriodicitePaiement));
                            new BRIDATOTableDeclaration_contrat_caisse(cnx).UpdateEnregistrements(champPeriodicite, "\"M\"", string.Format("({0} = \"\") OR ({0} = NULL)", champPeriodicite));
                        }
                        goto case 17;
                    case 17:
                        {
                            // Case 17 calls recupAll and then razTable on
                            // Cotisation_etablissement. The grouping then reads enregistrements as
                            // they stand, and each group is saved as a new row.
                            this.TableCotisationEtablissement.recupAll();
                            this.TableCotisationEtablissement.razTable();

                            // Key: idDcc, sCode and both rattachement dates joined without a
                            // separator.
                            foreach (var groupeCotisations in this.TableCotisationEtablissement.enregistrements.GroupBy(c => c.idDcc.ToString() + c.sCode + c.dDateDebRatt + c.dDateFinRatt))
                            {
                                var premiereCotisation = groupeCotisations.First();

                                // One row per group: the entered amount is the sum of rValeur, the
                                // computed amount is 0, and the row is not excluded. Example: two
                                // rows of one group with rValeur 10 and 15 give one row with
                                // rMontantSaisi 25.
                                this.TableCotisationEtablissement.SauvegardeEnregistrement(new BRIDATOEnrCotisation_etablissement
                                {
                                    bExclure = false,
                                    dDateDebRatt = premiereCotisation.dDateDebRatt,
                                    dDateFinRatt = premiereCotisation.dDateFinRatt,
                                    idDcc = premiereCotisation.idDcc,
                                    idId = 0,
                                    rMontantCalc = 0,
                                    rMontantSaisi = groupeCotisations.Sum(c => c.rValeur),
                                    sCode = premiereCotisation.sCode
                                });
                            }
                        }
                        goto case 18;
                    case 18:
                        {
                            // Case 18 fills sSiretEtab on contract modifications that have an
                            // establishment but no SIRET.
                            this.TableDeclarationModifContrat.recupAll();
                            this.TableEtablissement.recupAll();
                            this.TableEntreprise.recupAll();

                            // Only modifications with an idEta other than 0 and an empty
                            // sSiretEtab are completed, so rows that already hold a SIRET are left
                            // unchanged.
                            foreach (var modif in this.TableDeclarationModifContrat.enregistrements.Where(dmc => dmc.idEta != 0 && string.IsNullOrEmpty(dmc.sSiretEtab)))
                            {
                                var etablissementModif = TableEtablissement.enregistrements.FirstOrDefault(eta => eta.idId == modif.idEta);

                                if (etablissementModif != null)
                                {
                                    // The SIRET is built from the sSiren of the first Entreprise
                                    // row followed by the establishment's sNic. Modifications
                                    // whose establishment is missing are left as they are.
                                    modif.sSiretEtab = TableEntreprise.enregistrements.First().sSiren + etablissementModif.sNic;
                                    TableDeclarationModifContrat.SauvegardeEnregistrement(modif);
                                }
                            }
                        }
                        goto case 19;
                    case 19:
                    case 20:
                        {
                            // Cases 19 and 20 set sDepot to 01 or 02 on each DSN where it is
                            // empty.
                            TableDsn.recupAll();

                            // ToList fixes the set of DSNs before any save changes sDepot.
                            var dsnToUpdate = TableDsn.enregistrements.Where(d => string.IsNullOrEmpty(d.sDepot)).ToList();

                            if (dsnToUpdate.Count > 0)
                            {
                                TableDeclarationContrat.recupAll();

                                foreach (var dsn in dsnToUpdate)
                                {
                                    // Subrogatoire DSNs choose by sChamp. Every other nature uses
                                    // the default rule: 02 when a contract declaration of the DSN
                                    // has sRegMaladie 300, otherwise 01.
                                    switch (dsn.sNature.ToNatureDsn())
                                    {
                                        case NatureDsn.Subrogatoire:
                                            {
                                                switch (dsn.sChamp)
                                                {
                                                    case "01":
                                                        // For champ 01 of type Prevision or
                                                        // PrevisionPeriodique, the test covers all contract
                                                        // declarations of the DSN's establishment, not just
                                                        // those of the DSN. Example: if establishment 3 has
                                                        // any contract declaration with regime 300, such a
                                                        // DSN of establishment 3 gets 02.
                                                        if (dsn.sType.ToTypeDsn() == TypeDsn.Prevision || dsn.sType.ToTypeDsn() == TypeDsn.PrevisionPeriodique)
                                                        {
                                                            if (TableDeclarationContrat.enregistrements.Any(dc => dc.idEta == dsn.idEta && dc.sRegMaladie == "300"))
                                                            {
                                                                dsn.sDepot = "02";
                                                            }
                                                            else
                                                            {
                                                                dsn.sDepot = "01";
                                                            }

                                                            break;
                                                        }
                                                        else
                                                        {
                                                            // Other types with champ 01 use only the DSN's own
                                                            // contract declarations.
                                                            if (TableDeclarationContrat.enregistrements.Any(dc => dc.idDsn == dsn.idId && dc.sRegMaladie == "300"))
                                                            {
                                                                dsn.sDepot = "02";
                                                            }
                                                            else
                                                            {
                                                                dsn.sDepot = "01";
                                                            }

                                                            break;
                                                        }
                                                    // Champ 02 always gives 02 and champ 03 always gives
                                                    // 01.
                                                    case "02":
                                                        {
                                                            dsn.sDepot = "02";
                                                            break;
                                                        }
                                                    case "03":
                                                        {
                                                            dsn.sDepot = "01";
                                                            break;
                                                        }
                                                    default:
                                                        {
                                                            // An unknown champ ends the update; the catch adds
                                                            // the version to this message.
                                                            throw new Exception(string.Format("\"{0}\" n'est pas un champ valide.", dsn.sChamp));
                                                        }
                                                }

                                                break;
                                            }
                                        default:
                                            if (TableDeclarationContrat.enregistrements.Any(dc => dc.idDsn == dsn.idId && dc.sRegMaladie == "300"))
                                            {
                                                dsn.sDepot = "02";
                                            }
                                            else
                                            {
                                                dsn.sDepot = "01";
                                            }
                                            break;
                                    }

                                    // Each DSN is saved inside the loop, right after its sDepot is
                                    // set.
                                    TableDsn.SauvegardeEnregistrement(dsn);
                                }
                            }
                        }
                        goto case 21;
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:
                        // Cases 21 to 42 link notice records that have no DSN (idDsn 0) to the DSN
                        // that ends their contract.
                        TableDsn.recupAll();
                        TablePreavis.recupAll();
                        TableDeclarationContrat.recupAll();

                        // Only notices with idDsn 0 are touched, so a second run leaves notices
                        // that are already linked alone.
                        foreach (var preavis in TablePreavis.enregistrements.Where(p => p.idDsn == 0))
                        {
                            // DSN ids of the contract's declarations. The query is deferred, so it
                            // is evaluated for each DSN tested below.
                            var idDsnDeclCt = TableDeclarationContrat.enregistrements.Where(dc => dc.idCt == preavis.idCt).Select(dc => dc.idDsn);
                            // The first DSN among them with nature FinContrat or FinContratUnique
                            // is used. A notice with none keeps idDsn 0.
                            var dsn = TableDsn.enregistrements.FirstOrDefault(d => idDsnDeclCt.Contains(d.idId) && (d.sNature.ToNatureDsn() == NatureDsn.FinContrat || d.sNature.ToNatureDsn() == NatureDsn.FinContratUnique));

                            if (dsn != null)
                            {
                                // The chain of linked declarations is followed to its last one. If
                                // that one has type Annule, the notice takes its idLiee; otherwise
                                // it takes its own id. Example: a final DSN 20 of type Annule with
                                // idLiee 12 gives idDsn 12.
                                var dsnFinale = TableDsn.TrouverDerniereDeclarationLiee(dsn);
                                preavis.idDsn = (dsnFinale.sType.ToTypeDsn() == TypeDsn.Annule ? dsnFinale.idLiee : dsnFinale.idId);
                                TablePreavis.SauvegardeEnregistrement(preavis);
                            }
                        }

                        // The only break in the chain: after this last step, control leaves the
                        // switch.
                        break;

                    // Versions without a case, 43 and above or negative, change nothing but still
                    // reach RazCache.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The new exception keeps only the version and the inner message, not the caught
                // exception itself.
                throw new Exception(string.Format(ContexteDossierPaie.MessageErreurScript, numVersionAvantMaj, ex.Message));
            }

            // Runs only after the switch completes without an exception, so the next read of any
            // accessor gets a new table object instead of one the steps modified.
            this.RazCache();
        }

        #region Propriétés BRIDATO.

        /// <summary>Retourne la table opérateur d'activité.</summary>
        public BRIDATOTableActivite TableActivite
        {
            // Lazy accessor: the first read creates the table object on cnx and stores it in its
            // field, and later reads return that same object until RazCache. The accessors below
            // follow the same pattern.
            get
            {
                if (tableActivite == null)
                {
                    tableActivite = new BRIDATOTableActivite(cnx);
                }

                return tableActivite;
            }
        }


        /// <summary>Retourne la table opérateur d'arret_travail.</summary>
        public BRIDATOTableArret_travail TableArretTravail
        {
            // Case 6 reads the stoppages from this object to build Declaration_arret_travail rows.
            get
            {
                if (tableArretTravail == null)
                {
                    tableArretTravail = new BRIDATOTableArret_travail(cnx);
                }

                return tableArretTravail;
            }
        }


        /// <summary>Retourne la table opérateur de base_assujettie.</summary>
        public BRIDATOTableBase_assujettie TableBaseAssujettie
        {
            // Case 9 finds a proportional contribution's base here by idBa. The case 10 flagging
            // reads and updates bases through separate table objects, but builds its IN condition
            // with this object's outilSQL.
            get
            {
                if (tableBaseAssujettie == null)
                {
                    tableBaseAssujettie = new BRIDATOTableBase_assujettie(cnx);
                }

                return tableBaseAssujettie;
            }
        }


        /// <summary>Retourne la table opérateur de banque.</summary>
        public BRIDATOTableBanque TableBanque
        {
            get
            {
                if (tableBanque == null)
                {
                    tableBanque = new BRIDATOTableBanque(cnx);
                }

                return tableBanque;
            }
        }


        /// <summary>Retourne la table opérateur de bordereau_cotisation.</summary>
        public BRIDATOTableBordereau_cotisation TableBordereauCotisation
        {
            // The cached bordereau table is shared by the version 0 to 5 step and by case 9, which
            // links each bordereau to a contract caisse declaration through idDcc.
            get
            {
                if (tableBordereauCotisation == null)
                {
                    tableBordereauCotisation = new BRIDATOTableBordereau_cotisation(cnx);
                }

                return tableBordereauCotisation;
            }
        }


        /// <summary>Retourne la table opérateur de versement.</summary>
        public BRIDATOTableVersement TableVersement
        {
            // Cases 9 and 10 find a base's payment here by idVer.
            get
            {
                if (tableVersement == null)
                {
                    tableVersement = new BRIDATOTableVersement(cnx);
                }

                return tableVersement;
            }
        }


        /// <summary>Retourne la table opérateur de contrat.</summary>
        public BRIDATOTableContrat TableContrat
        {
            get
            {
                if (tableContrat == null)
                {
                    tableContrat = new BRIDATOTableContrat(cnx);
                }

                return tableContrat;
            }
        }


        /// <summary>Retourne la table opérateur de cotisation agrégée.</summary>
        public BRIDATOTableCotisation_agregee TableCotisationAgregee
        {
            // Case 7 rebuilds this table, and case 9 reads its rows to sum payment amounts.
            get
            {
                if (tableCotisationAgregee == null)
                {
                    tableCotisationAgregee = new BRIDATOTableCotisation_agregee(cnx);
                }

                return tableCotisationAgregee;
            }
        }


        /// <summary>Retourne la table opérateur de cotisation proportionnelle.</summary>
        public BRIDATOTableCotisation_proportionnelle TableCotisationProportionnelle
        {
            // Case 9 sets idDcc on rows of this cached object. Case 11 flags bExclure through a
            // separate table object.
            get
            {
                if (tableCotisationProportionnelle == null)
                {
                    tableCotisationProportionnelle = new BRIDATOTableCotisation_proportionnelle(cnx);
                }

                return tableCotisationProportionnelle;
            }
        }


        /// <summary>Retourne la table opérateur de cplt_base_assujettie.</summary>
        public BRIDATOTableCplt_base_assujettie TableCpltBaseAssujettie
        {
            get
            {
                if (tableCpltBaseAssujettie == null)
                {
                    tableCpltBaseAssujettie = new BRIDATOTableCplt_base_assujettie(cnx);
                }

                return tableCpltBaseAssujettie;
            }
        }


        /// <summary>Retourne la table opérateur de dsn.</summary>
        public BRIDATOTableDsn TableDsn
        {
            // Many steps read DSN rows through this cached object. Cases 9 and 10 also create
            // separate BRIDATOTableDsn objects for bulk updates, which do not pass through this
            // cache.
            get
            {
                if (tableDsn == null)
                {
                    tableDsn = new BRIDATOTableDsn(cnx);
                }

                return tableDsn;
            }
        }


        /// <summary>Retourne la table opérateur d'entreprise.</summary>
        public BRIDATOTableEntreprise TableEntreprise
        {
            // Cases 14, 15 and 18 take the SIREN from the first row of this table, and First
            // throws when it is empty.
            get
            {
                if (tableEntreprise == null)
                {
                    tableEntreprise = new BRIDATOTableEntreprise(cnx);
                }

                return tableEntreprise;
            }
        }

        /// <summary>Retourne la table opérateur d'entreprise_millesime.</summary>
        public BRIDATOTableEntreprise_millesime TableEntrepriseMillesime
        {
            get
            {
                if (tableEntrepriseMillesime == null)
                {
                    tableEntrepriseMillesime = new BRIDATOTableEntreprise_millesime(cnx);
                }

                return tableEntrepriseMillesime;
            }
        }


        /// <summary>Retourne la table opérateur d'etablissement.</summary>
        public BRIDATOTableEtablissement TableEtablissement
        {
            // Cases 14 and 15 match establishments here by sNic, and case 18 by idId.
            get
            {
                if (tableEtablissement == null)
                {
                    tableEtablissement = new BRIDATOTableEtablissement(cnx);
                }

                return tableEtablissement;
            }
        }


        /// <summary>Retourne la table opérateur d'etablissement_periode.</summary>
        public BRIDATOTableEtablissement_periode TableEtablissementPeriode
        {
            get
            {
                if (tableEtablissementPeriode == null)
                {
                    tableEtablissementPeriode = new BRIDATOTableEtablissement_periode(cnx);
                }

                return tableEtablissementPeriode;
            }
        }


        /// <summary>Retourne la table opérateur d'etablissement_adresse.</summary>
        public BRIDATOTableEtablissement_adresse TableEtablissementAdresse
        {
            get
            {
                if (tableEtablissementAdresse == null)
                {
                    tableEtablissementAdresse = new BRIDATOTableEtablissement_adresse(cnx);
                }

                return tableEtablissementAdresse;
            }
        }


        /// <summary>Retourne la table opérateur de lieu_travail.</summary>
        public BRIDATOTableLieu_travail TableLieuTravail
        {
            get
            {
                if (tableLieuTravail == null)
                {
                    tableLieuTravail = new BRIDATOTableLieu_travail(cnx);
                }

                return tableLieuTravail;
            }
        }


        /// <summary>Retourne la table opérateur de preavis.</summary>
        public BRIDATOTablePreavis TablePreavis
        {
            // The last block of the update script, for versions 21 to 42, reads and saves notices
            // through this object.
            get
            {
                if (tablePreavis == null)
                {
                    tablePreavis = new BRIDATOTablePreavis(cnx);
                }

                return tablePreavis;
            }
        }


        /// <summary>Retourne la table opérateur de prime.</summary>
        public BRIDATOTablePrime TablePrime
        {
            get
            {
                if (tablePrime == null)
                {
                    tablePrime = new BRIDATOTablePrime(cnx);
                }

                return tablePrime;
            }
        }


        /// <summary>Retourne la table opérateur de remuneration.</summary>
        public BRIDATOTableRemuneration TableRemuneration
        {
            get
            {
                if (tableRemuneration == null)
                {
                    tableRemuneration = new BRIDATOTableRemuneration(cnx);
                }

                return tableRemuneration;
            }
        }


        /// <summary>Retourne la table opérateur de revenu_brut.</summary>
        public BRIDATOTableRevenu_brut TableRevenuBrut
        {
            get
            {
                if (tableRevenuBrut == null)
                {
                    tableRevenuBrut = new BRIDATOTableRevenu_brut(cnx);
                }

                return tableRevenuBrut;
            }
        }


        /// <summary>Retourne la table opérateur de salarie.</summary>
        public BRIDATOTableSalarie TableSalarie
        {
            // Case 8 reads employee rows from this object to fill Declaration_salarie.
            get
            {
                if (tableSalarie == null)
                {
                    tableSalarie = new BRIDATOTableSalarie(cnx);
                }

                return tableSalarie;
            }
        }


        /// <summary>Retourne la table opérateur de suspension_travail.</summary>
        public BRIDATOTableSuspension_travail TableSuspensionTravail
        {
            // Case 6 reads suspensions from this object to build Declaration_suspension_travail
            // rows.
            get
            {
                if (tableSuspensionTravail == null)
                {
                    tableSuspensionTravail = new BRIDATOTableSuspension_travail(cnx);
                }

                return tableSuspensionTravail;
            }
        }


        /// <summary>Retourne la table opérateur de validation_versement_ops.</summary>
        public BRIDATOTableValidation_versement_ops TableValidationVersementOps
        {
            // Same lazy pattern, written with this. No step of the update script reads this table.
            get
            {
                if (this.tableValidationVersementOps == null)
                {
                    this.tableValidationVersementOps = new BRIDATOTableValidation_versement_ops(cnx);
                }

                return this.tableValidationVersementOps;
            }
        }

        /// <summary>Retourne la table opérateur de versement_ops.</summary>
        public BRIDATOTableVersement_ops TableVersementOps
        {
            // Cases 9 and 10 read and save payments through this object. Cases 14 and 15 write to
            // Versement_ops through a separate BRIDATOTableVersement_ops object.
            get
            {
                if (tableVersementOps == null)
                {
                    tableVersementOps = new BRIDATOTableVersement_ops(cnx);
                }

                return tableVersementOps;
            }
        }


        /// <summary>Retourne la table opérateur de resultat_ctrl.</summary>
        public BRIDATOTableResultat_ctrl TableResultatCtrl
        {
            get
            {
                if (tableResultatCtrl == null)
                {
                    tableResultatCtrl = new BRIDATOTableResultat_ctrl(cnx);
                }

                return tableResultatCtrl;
            }
        }


        /// <summary>Retourne la table opérateur de affiliation_prev.</summary>
        public BRIDATOTableAffiliation_prev TableAffiliationPrev
        {
            // Case 9 calls razTable on this table and saves the rebuilt provident affiliations and
            // the Irc affiliations through it.
            get
            {
                if (tableAffiliationPrev == null)
                {
                    tableAffiliationPrev = new BRIDATOTableAffiliation_prev(cnx);
                }

                return tableAffiliationPrev;
            }
        }


        /// <summary>Retourne la table opérateur de contact_dsn.</summary>
        public BRIDATOTableContact_dsn TableContactDsn
        {
            // Case 9 copies a single unlinked contact onto each DSN or V01 declaration through
            // this object.
            get
            {
                if (tableContactDsn == null)
                {
                    tableContactDsn = new BRIDATOTableContact_dsn(cnx);
                }

                return tableContactDsn;
            }
        }


        /// <summary>Retourne la table opérateur de parametrage_ops.</summary>
        public BRIDATOTableParametrage_ops TableParametrageOps
        {
            // Written by the version 0 to 5 step, read in case 9 for bank and periodicity, then
            // cleared with razTable and rebuilt in cases 14 and 15.
            get
            {
                if (tableParametrageOps == null)
                {
                    tableParametrageOps = new BRIDATOTableParametrage_ops(cnx);
                }

                return tableParametrageOps;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_suspension_travail.</summary>
        public BRIDATOTableDeclaration_suspension_travail TableDeclarationSuspensionTravail
        {
            // The emptiness of this table gates the creation of suspension declarations in case 6.
            get
            {
                if (tableDeclarationSuspensionTravail == null)
                {
                    tableDeclarationSuspensionTravail = new BRIDATOTableDeclaration_suspension_travail(cnx);
                }

                return tableDeclarationSuspensionTravail;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_arret_travail.</summary>
        public BRIDATOTableDeclaration_arret_travail TableDeclarationArretTravail
        {
            // The emptiness of this table gates the creation of stoppage declarations in case 6.
            get
            {
                if (tableDeclarationArretTravail == null)
                {
                    tableDeclarationArretTravail = new BRIDATOTableDeclaration_arret_travail(cnx);
                }

                return tableDeclarationArretTravail;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_contrat.</summary>
        public BRIDATOTableDeclaration_contrat TableDeclarationContrat
        {
            // Rows created in case 8 are read by case 9 for affiliations, by case 10, by cases 19
            // and 20, and by the block for versions 21 to 42.
            get
            {
                if (tableDeclarationContrat == null)
                {
                    tableDeclarationContrat = new BRIDATOTableDeclaration_contrat(cnx);
                }

                return tableDeclarationContrat;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_modif_contrat.</summary>
        public BRIDATOTableDeclaration_modif_contrat TableDeclarationModifContrat
        {
            // Filled in case 8, then completed with sSiretEtab in case 18.
            get
            {
                if (tableDeclarationModifContrat == null)
                {
                    tableDeclarationModifContrat = new BRIDATOTableDeclaration_modif_contrat(cnx);
                }

                return tableDeclarationModifContrat;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_modif_salarie.</summary>
        public BRIDATOTableDeclaration_modif_salarie TableDeclarationModifSalarie
        {
            get
            {
                if (tableDeclarationModifSalarie == null)
                {
                    tableDeclarationModifSalarie = new BRIDATOTableDeclaration_modif_salarie(cnx);
                }

                return tableDeclarationModifSalarie;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_salarie.</summary>
        public BRIDATOTableDeclaration_salarie TableDeclarationSalarie
        {
            get
            {
                if (tableDeclarationSalarie == null)
                {
                    tableDeclarationSalarie = new BRIDATOTableDeclaration_salarie(cnx);
                }

                return tableDeclarationSalarie;
            }
        }


        /// <summary>Retourne la table opérateur de anciennete.</summary>
        public BRIDATOTableAnciennete TableAnciennete
        {
            get
            {
                if (tableAnciennete == null)
                {
                    tableAnciennete = new BRIDATOTableAnciennete(cnx);
                }

                return tableAnciennete;
            }
        }


        /// <summary>Retourne la table opérateur de composant_versement.</summary>
        public BRIDATOTableComposant_versement TableComposantVersement
        {
            get
            {
                if (tableComposantVersement == null)
                {
                    tableComposantVersement = new BRIDATOTableComposant_versement(cnx);
                }

                return tableComposantVersement;
            }
        }


        /// <summary>Retourne la table opérateur de cotisation_etablissement.</summary>
        public BRIDATOTableCotisation_etablissement TableCotisationEtablissement
        {
            // Case 17 regroups the rows of this table into one row per key.
            get
            {
                if (tableCotisationEtablissement == null)
                {
                    tableCotisationEtablissement = new BRIDATOTableCotisation_etablissement(cnx);
                }

                return tableCotisationEtablissement;
            }
        }


        /// <summary>Retourne la table opérateur de penibilite.</summary>
        public BRIDATOTablePenibilite TablePenibilite
        {
            get
            {
                if (tablePenibilite == null)
                {
                    tablePenibilite = new BRIDATOTablePenibilite(cnx);
                }

                return tablePenibilite;
            }
        }


        /// <summary>Retourne la table opérateur de temps_partiel_thera.</summary>
        public BRIDATOTableTemps_partiel_thera TableTempsPartielThera
        {
            get
            {
                if (tableTempsPartielThera == null)
                {
                    tableTempsPartielThera = new BRIDATOTableTemps_partiel_thera(cnx);
                }

                return tableTempsPartielThera;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_destinataire.</summary>
        public BRIDATOTableDeclaration_destinataire TableDeclarationDestinataire
        {
            // Cases 12 and 13 delete duplicate rows through this object.
            get
            {
                if (tableDeclarationDestinataire == null)
                {
                    tableDeclarationDestinataire = new BRIDATOTableDeclaration_destinataire(cnx);
                }

                return tableDeclarationDestinataire;
            }
        }

        /// <summary>Retourne la table opérateur de caisse.</summary>
        public BRIDATOTableCaisse TableCaisse
        {
            // Case 9 fills this table only when it is empty. Cases 14 and 15 call razTable on it
            // and rebuild it keyed by sOpsId and delegataire.
            get
            {
                if (tableCaisse == null)
                {
                    tableCaisse = new BRIDATOTableCaisse(cnx);
                }

                return tableCaisse;
            }
        }

        /// <summary>Retourne la table opérateur de contrat_caisse.</summary>
        public BRIDATOTableContrat_caisse TableContratCaisse
        {
            // Case 9 creates contract caisses here, and cases 14 and 15 rebuild them with an extra
            // key on entity and population type.
            get
            {
                if (tableContratCaisse == null)
                {
                    tableContratCaisse = new BRIDATOTableContrat_caisse(cnx);
                }

                return tableContratCaisse;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_contrat_caisse.</summary>
        public BRIDATOTableDeclaration_contrat_caisse TableDeclarationContratCaisse
        {
            // Created in case 9, filtered by type and periodicity in case 10, and given idCc and
            // idDc in cases 14 and 15.
            get
            {
                if (tableDeclarationContratCaisse == null)
                {
                    tableDeclarationContratCaisse = new BRIDATOTableDeclaration_contrat_caisse(cnx);
                }

                return tableDeclarationContratCaisse;
            }
        }


        /// <summary>Retourne la table opérateur de changement_adhesion.</summary>
        public BRIDATOTableChangement_adhesion TableChangementAdhesion
        {
            get
            {
                if (tableChangementAdhesion == null)
                {
                    tableChangementAdhesion = new BRIDATOTableChangement_adhesion(cnx);
                }

                return tableChangementAdhesion;
            }
        }


        /// <summary>Retourne la table opérateur de assujettissement_fiscal.</summary>
        public BRIDATOTableAssujettissement_fiscal TableAssujettissementFiscal
        {
            get
            {
                if (tableAssujettissementFiscal == null)
                {
                    tableAssujettissementFiscal = new BRIDATOTableAssujettissement_fiscal(cnx);
                }

                return tableAssujettissementFiscal;
            }
        }


        /// <summary>Retourne la table opérateur de affectation_fiscale.</summary>
        public BRIDATOTableAffectation_fiscale TableAffectationFiscale
        {
            get
            {
                if (tableAffectationFiscale == null)
                {
                    tableAffectationFiscale = new BRIDATOTableAffectation_fiscale(cnx);
                }

                return tableAffectationFiscale;
            }
        }


        /// <summary>Retourne la table opérateur de declaration_caisse.</summary>
        public BRIDATOTableDeclaration_caisse TableDeclarationCaisse
        {
            // The emptiness of this table gates the rebuild done in cases 14 and 15.
            get
            {
                if (tableDeclarationCaisse == null)
                {
                    tableDeclarationCaisse = new BRIDATOTableDeclaration_caisse(cnx);
                }

                return tableDeclarationCaisse;
            }
        }


        /// <summary>Retourne la table opérateur de titre.</summary>
        public BRIDATOTableTitre TableTitre
        {
            get
            {
                if (tableTitre == null)
                {
                    tableTitre = new BRIDATOTableTitre(cnx);
                }

                return tableTitre;
            }
        }


        /// <summary>Retourne la table opérateur de regularisation_pas.</summary>
        public BRIDATOTableRegularisation_pas TableRegularisationPas
        {
            get
            {
                if (tableRegularisationPas == null)
                {
                    tableRegularisationPas = new BRIDATOTableRegularisation_pas(cnx);
                }

                return tableRegularisationPas;
            }
        }


        /// <summary>Retourne la table opérateur de beneficiaire_honoraire.</summary>
        public BRIDATOTableBeneficiaire_honoraire TableBeneficiaireHonoraire
        {
            get
            {
                if (tableBeneficiaireHonoraire == null)
                {
                    tableBeneficiaireHonoraire = new BRIDATOTableBeneficiaire_honoraire(cnx);
                }

                return tableBeneficiaireHonoraire;
            }
        }


        /// <summary>Retourne la table opérateur de honoraire.</summary>
        public BRIDATOTableHonoraire TableHonoraire
        {
            get
            {
                if (tableHonoraire == null)
                {
                    tableHonoraire = new BRIDATOTableHonoraire(cnx);
                }

                return tableHonoraire;
            }
        }

        /// <summary>Retourne la table opérateur de etablissement_millesime.</summary>
        public BRIDATOTableEtablissement_millesime TableEtablissementMillesime
        {
            get
            {
                if (tableEtablissementMillesime == null)
                {
                    tableEtablissementMillesime = new BRIDATOTableEtablissement_millesime(cnx);
                }

                return tableEtablissementMillesime;
            }
        }

        /// <summary>Retourne la table opérateur de affil_retraite_a_tort.</summary>
        public BRIDATOTableAffil_retraite_a_tort TableAffilRetraiteATort
        {
            get
            {
                if (tableAffilRetraiteATort == null)
                {
                    tableAffilRetraiteATort = new BRIDATOTableAffil_retraite_a_tort(cnx);
                }

                return tableAffilRetraiteATort;
            }
        }

        /// <summary>Retourne la table opérateur de per_affil_retraite_a_tort.</summary>
        public BRIDATOTablePer_affil_retraite_a_tort TablePerAffilRetraiteATort
        {
            get
            {
                if (tablePerAffilRetraiteATort == null)
                {
                    tablePerAffilRetraiteATort = new BRIDATOTablePer_affil_retraite_a_tort(cnx);
                }

                return tablePerAffilRetraiteATort;
            }
        }

        /// <summary>Retourne la table opérateur de base_assuj_retraite_a_tort.</summary>
        public BRIDATOTableBase_assuj_retraite_a_tort TableBaseAssujRetraiteATort
        {
            get
            {
                if (tableBaseAssujRetraiteATort == null)
                {
                    tableBaseAssujRetraiteATort = new BRIDATOTableBase_assuj_retraite_a_tort(cnx);
                }

                return tableBaseAssujRetraiteATort;
            }
        }

        /// <summary>Retourne la table opérateur de base_assuj_reg_vieill_a_tort.</summary>
        public BRIDATOTableBase_assuj_reg_vieill_a_tort TableBaseAssujRegVieillATort
        {
            get
            {
                if (tableBaseAssujRegVieillATort == null)
                {
                    tableBaseAssujRegVieillATort = new BRIDATOTableBase_assuj_reg_vieill_a_tort(cnx);
                }

                return tableBaseAssujRegVieillATort;
            }
        }

        /// <summary>Retourne la table opérateur de ligne_service.</summary>
        public BRIDATOTableLigne_service TableLigneService
        {
            get
            {
                if (tableLigneService == null)
                {
                    tableLigneService = new BRIDATOTableLigne_service(cnx);
                }

                return tableLigneService;
            }
        }

        /// <summary>Retourne la table opérateur de coords_bancaires_spec.</summary>
        public BRIDATOTableCoords_bancaires_spec TableCoordsBancairesSpec
        {
            get
            {
                if (tableCoordsBancairesSpec == null)
                {
                    tableCoordsBancairesSpec = new BRIDATOTableCoords_bancaires_spec(cnx);
                }

                return tableCoordsBancairesSpec;
            }
        }

        /// <summary>Retourne la table opérateur de cplt_oeth.</summary>
        public BRIDATOTableCplt_oeth TableCpltOeth
        {
            get
            {
                if (tableCpltOeth == null)
                {
                    tableCpltOeth = new BRIDATOTableCplt_oeth(cnx);
                }

                return tableCpltOeth;
            }
        }

        /// <summary>Retourne la table opérateur de donnees_prece_decl.</summary>
        public BRIDATOTableDonnees_prece_decl TableDonneesPreceDecl
        {
            get
            {
                if (tableDonneesPreceDecl == null)
                {
                    tableDonneesPreceDecl = new BRIDATOTableDonnees_prece_decl(cnx);
                }

                return tableDonneesPreceDecl;
            }
        }

        /// <summary>Retourne la table opérateur de elt_revenu_net.</summary>
        public BRIDATOTableElt_revenu_net TableEltRevenuNet
        {
            get
            {
                if (tableEltRevenuNet == null)
                {
                    tableEltRevenuNet = new BRIDATOTableElt_revenu_net(cnx);
                }

                return tableEltRevenuNet;
            }
        }

        #endregion

        #region Cache
        
        /// <summary>Réinitialise le cache de toutes les tables.</summary>
        public void RazCache()
        {
            // Sets every cached table field back to null, including tables no step touches, so
            // each accessor builds a new object on its next read.
            tableActivite = null;
            tableAffiliationPrev = null;
            tableArretTravail = null;
            tableBanque = null;
            tableBaseAssujettie = null;
            tableBordereauCotisation = null;
            tableContactDsn = null;
            tableContrat = null;
            tableCotisationAgregee = null;
            tableCotisationProportionnelle = null;
            tableCpltBaseAssujettie = null;
            tableDsn = null;
            tableEntreprise = null;
            tableEntrepriseMillesime = null;
            tableEtablissement = null;
            tableEtablissementAdresse = null;
            tableEtablissementPeriode = null;
            tableLieuTravail = null;
            tableParametrageOps = null;
            tablePreavis = null;
            tablePrime = null;
            tableRemuneration = null;
            tableResultatCtrl = null;
            tableRevenuBrut = null;
            tableSalarie = null;
            tableSuspensionTravail = null;
            tableVersement = null;
            tableVersementOps = null;
            tableDeclarationSuspensionTravail = null;
            tableDeclarationArretTravail = null;
            tableDeclarationContrat = null;
            tableDeclarationModifContrat = null;
            tableDeclarationModifSalarie = null;
            tableDeclarationSalarie = null;
            tableAnciennete = null;
            tableComposantVersement = null;
            tableCotisationEtablissement = null;
            tablePenibilite = null;
            tableTempsPartielThera = null;
            tableDeclarationDestinataire = null;
            tableCaisse = null;
            tableContratCaisse = null;
            tableDeclarationContratCaisse = null;
            tableChangementAdhesion = null;
            tableAssujettissementFiscal = null;
            tableAffectationFiscale = null;
            tableDeclarationCaisse = null;
            tableTitre = null;
            tableRegularisationPas = null;
            tableBeneficiaireHonoraire = null;
            tableHonoraire = null;
            tableEtablissementMillesime = null;
            tableValidationVersementOps = null;
            tableAffilRetraiteATort = null;
            tablePerAffilRetraiteATort = null;
            tableBaseAssujRetraiteATort = null;
            tableBaseAssujRegVieillATort = null;
            tableLigneService = null;
            tableCoordsBancairesSpec = null;
            tableCpltOeth = null;
            tableDonneesPreceDecl = null;
            tableEltRevenuNet = null;

            // GC.Collect forces a full garbage collection right after the references are dropped,
            // so the released table objects can be reclaimed at once rather than at some later
            // collection.
            GC.Collect();
        }
        #endregion
    }
}
