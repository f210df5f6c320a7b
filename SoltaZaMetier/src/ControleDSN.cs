/*
 * Runs extra consistency checks on a DSN record and saves each finding through
 * TableResultatCtrl.SauvegardeEnregistrement on the dossier context reached via metierDsn.
 * AjouterControlesBridato is the entry point: it calls the versement check, then the ICCP check,
 * then AjouterControlePreavis. The versement check sums payment operations and aggregated
 * contributions for each reporting period of each declared contract-fund link and compares the two
 * totals. After phase 2 it also warns about funds that have no payment in the month after the DSN
 * month. The ICCP check flags primes of type "020" paid under contracts tied to a paid-leave fund
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Bridato.UtilsDivers;

using SoltaZa.Entites.Autres;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Standard;
using SoltaZa.Contexte.Dossier;


namespace SoltaZa.Metier
{
    internal partial class ControleDSN
    {
        private const int ChronoAppelDsnCtl = 1;
        private const int ChronoMajDsnCtl = 2;
        private const int ChronoTraiteXmldsnctl = 3;
        private const int ChronoAjouterControleVersements = 4;

        private bool autoriserMaj = false;

        private IEnumerable<DsnControle> listeDsnControle = null;

        /// <summary>
        /// Gives access to every table the checks read and write. It starts null, so it must be
        /// assigned before AjouterControlesBridato is called, or the first table access throws a
        /// NullReferenceException.
        /// </summary>
        private IMetierDsn metierDsn = null;

        private BlocDsn lignesDsnDuFichier = null;  //  Les lignes du fichier de DSN sélectionné

        /// <summary>
        /// Runs the checks one after another on the same DSN record with no exception handling, so
        /// an exception in the versement check (for example an unknown payment periodicity) stops
        /// the later checks from running.
        /// </summary>
        private void AjouterControlesBridato(BRIDATOEnrDsn dsn)
        {
            AjouterControleVersements(dsn);
            AjouterControleIccp(dsn);
            AjouterControlePreavis(dsn);
        }

        /// <summary>
        /// Only ordinary, non-anticipated declarations are checked. Principal-regularisation and
        /// relance declarations are also skipped while iPhase is 2 or less. It saves one error
        /// (iTypeMsg 1) for each contract-fund link whose period totals differ. When iPhase exceeds
        /// 2, it also saves one warning (iTypeMsg 0) for each fund that has links but no payment
        /// operation in the month after the DSN month.
        /// </summary>
        private void AjouterControleVersements(BRIDATOEnrDsn dsn)
        {
            if (dsn.sNature.ToNatureDsn() != NatureDsn.Ordinaire || dsn.bAnticipee)
                return;

            if (dsn.iPhase <= 2 && (dsn.sType.ToTypeDsn() == TypeDsn.PrincipaleRegularisation || dsn.sType.ToTypeDsn() == TypeDsn.Relance))
                return;

            // Fund declarations are limited to this DSN by idDsn, and contract-fund links to those
            // whose idDc points to one of them. The missing-payment check at the end uses both
            // lists again.
            var listeCaissesDeclaration = metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse.enregistrements.Where(t => t.idDsn == dsn.idId).ToList();

            var listeDeclContratCaisse = metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContratCaisse.enregistrements.Where(t => listeCaissesDeclaration.Any(dc => dc.idId == t.idDc)).ToList();

            // Funds whose type maps to TypeCaisse.Aucune are left out of this comparison and of
            // the missing-payment check.
            foreach (BRIDATOEnrDeclaration_caisse declCaisse in listeCaissesDeclaration.Where(t => t.sType.ToTypeCaisse() != TypeCaisse.Aucune))
            {
                foreach (BRIDATOEnrDeclaration_contrat_caisse declContratCaisse in listeDeclContratCaisse.Where(t => t.idDc == declCaisse.idId))
                {
                    DateTime moisPrincipalDeclare, dateDsn;
                    List<BRIDATOEnrBordereau_cotisation> bordereaux;
                    // Both lists start with the current fund and link, and only the quarterly
                    // branch adds to them.
                    List<BRIDATOEnrDeclaration_caisse> listeDeclCaisse = new List<BRIDATOEnrDeclaration_caisse>() { declCaisse };
                    List<BRIDATOEnrDeclaration_contrat_caisse> listeDeclContratCaisseLiees = new List<BRIDATOEnrDeclaration_contrat_caisse>() { declContratCaisse };

                    // Only "M" and "T" are accepted. Any other value, including null, reaches
                    // default and throws, which aborts the whole check.
                    switch (declContratCaisse.sPeriodicitePaiement)
                    {
                        case "M":
                            //  Si DSN mensuelle, on prend normalement les versements sur le mois courant et les versements sur les mois précédents (mois sans DSN)
                            break;
                        case "T":
                            //  Si DSN trimestrielle, on vérifie que la DSN soit en fin de trimestre. Si ce n'est pas le cas, on ne l'inclue pas dans le contrôle.
                            int moisDsn = int.Parse(dsn.dDateMois.Substring(4, 2));
                            moisPrincipalDeclare = dsn.dDateMois.Parse("yyyyMMdd").Value;
                            int decalage = 0;

                            //  Si le dernier bordereau de cotisation déjà soumis correspond à un trimestre, pas besoin de le décaler de 1 pour vérifier s'il est bien en fin de trimestre
                            if (metierDsn.MetierAccesDonnees.ContexteDossier.TableBordereauCotisation.enregistrements.Where(t => !t.dDateDebRatt.StartsWith(moisPrincipalDeclare.ToString("yyyyMM"))).Any())
                                decalage = 1;

                            // With moisDsn 4, decalage 1 gives 3 and the check goes on, while
                            // decalage 0 gives 4 and continue skips this link without saving
                            // anything.
                            if (!new int[] { 3, 6, 9, 12 }.Contains(moisDsn - decalage))
                                continue;

                            dateDsn = dsn.dDateMois.Parse("yyyyMMdd").Value;

                            // For each DSN dated before this one, the last declaration linked to
                            // it is found, and its fund declarations and their contract-fund links
                            // are added to the lists.
                            foreach (BRIDATOEnrDsn dsnPrecedente in metierDsn.MetierAccesDonnees.ContexteDossier.TableDsn.enregistrements.Where(t => t.dDateMois.ToDateTime() < dateDsn))
                            {
                                BRIDATOEnrDsn dsnFinale = metierDsn.MetierAccesDonnees.ContexteDossier.TableDsn.TrouverDerniereDeclarationLiee(dsnPrecedente);

                                listeDeclCaisse.AddRange(metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse.enregistrements.Where(t => t.idDsn == dsnFinale.idId));
                                listeDeclContratCaisseLiees.AddRange(metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContratCaisse.enregistrements.Where(t => listeDeclCaisse.Any(dc => dc.idDsn == dsnFinale.idId && dc.idId == t.idDc)));
                            }

                            break;
                        default:
                            throw new Exception(declContratCaisse.sPeriodicitePaiement + " n'est pas une périodicité de paiment valide.");
                    }

                    // Payment operations for this fund declaration and this link's entity, leaving
                    // out excluded ones, are grouped by a "dateDeb;dateFin" key. Each amount is
                    // rMontantSaisi when it is set, otherwise rMontantCalc.
                    var listeTypeMontant = metierDsn.MetierAccesDonnees.ContexteDossier.TableVersementOps.enregistrements
                                                   .Where(t => t.idDc == declCaisse.idId
                                                            && t.sEntite == declContratCaisse.sEntite
                                                            && !t.bExclure)
                                                   .GroupBy(t => t.dDateDeb + ";" + t.dDateFin, (key, grp) => new Tuple<string, double>(key, grp.Sum(t => t.rMontantSaisi ?? t.rMontantCalc)))
                                                   .ToList();

                    bordereaux = metierDsn.MetierAccesDonnees.ContexteDossier.TableBordereauCotisation.enregistrements
                                          .Where(t => t.idDcc == declContratCaisse.idId).ToList();

                    // Aggregated contributions from this link's slips are grouped by their slip's
                    // attachment period in the same "deb;fin" form, so the two lists can be
                    // matched by string key. Here too the entered amount is used in place of the
                    // calculated one when it is set.
                    var listeMontant = metierDsn.MetierAccesDonnees.ContexteDossier.TableCotisationAgregee.enregistrements
                                                .Where(t => bordereaux.Select(w => w.idId).Contains(t.idBc))
                                                .GroupBy(t => bordereaux.First(w => w.idId == t.idBc).dDateDebRatt + ";" + bordereaux.First(w => w.idId == t.idBc).dDateFinRatt, (key, grp) => new Tuple<string, double>(key, grp.Sum(t => t.rCotMontantSaisi ?? t.rCotMontantCalc)))
                                                .ToList();

                    var sbMsg = new StringBuilder();
                    // The union of keys also covers periods found on only one side, and a missing
                    // side counts as 0. A period with 150 of contributions and no payments is
                    // reported as 150 against 0.
                    foreach (string periode in listeTypeMontant.Select(t => t.Item1).Union(listeMontant.Select(t => t.Item1).ToList()))
                    {
                        Tuple<string, double> mtcotis = listeMontant.FirstOrDefault(t => t.Item1 == periode);
                        Tuple<string, double> mtver = listeTypeMontant.FirstOrDefault(t => t.Item1 == periode);
                        string dateDebPer = periode.Substring(0, periode.IndexOf(';'));
                        string dateFinPer = periode.Substring(periode.IndexOf(';') + 1);
                        double mtCotisation = mtcotis != null ? mtcotis.Item2 : 0;
                        double mtVersement = mtver != null ? mtver.Item2 : 0;

                        // The totals are doubles compared for exact equality. Key dates are
                        // yyyyMMdd and are rewritten as dd/MM/yyyy, so 20240131 becomes
                        // 31/01/2024.
                        if (mtCotisation != mtVersement)
                            sbMsg.AppendLine($"Pour la période {"du " + dateDebPer.Substring(6, 2) + "/" + dateDebPer.Substring(4, 2) + "/" + dateDebPer.Substring(0, 4) + " au " + dateFinPer.Substring(6, 2) + "/" + dateFinPer.Substring(4, 2) + "/" + dateFinPer.Substring(0, 4)}, le montant total de cotisation ({mtCotisation}) " +
                                                $"est différent du montant total des versements ({mtVersement}).");
                    }

                    // All mismatching periods of one link go into a single error record that
                    // targets the link. Trim removes the last line break added by AppendLine.
                    if (sbMsg.Length != 0)
                        metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(new BRIDATOEnrResultat_ctrl()
                        {
                            idCible = declContratCaisse.idId,
                            idId = 0,
                            iTypeMsg = 1,
                            idDsn = dsn.idId,
                            sMsg = sbMsg.ToString().Trim(),
                            sSegment = "S21.G00.22.001"
                        });
                }
            }

            if (dsn.iPhase > 2)
            {
                // The month after the DSN month, in yyyyMM form. "20241201" gives "202501".
                var moisP1Dsn = (dsn.dDateMois.Parse("yyyyMMdd").Value.AddMonths(1)).ToString("yyyyMM");

                foreach (BRIDATOEnrDeclaration_caisse caisse in listeCaissesDeclaration.Where(t => t.sType.ToTypeCaisse() != TypeCaisse.Aucune))
                {
                    // Any payment operation in the table whose payment date starts with that month
                    // counts, whatever fund it belongs to. The result is therefore the same for
                    // every fund in this loop.
                    var versementsTrouves = metierDsn.MetierAccesDonnees.ContexteDossier.TableVersementOps.enregistrements.Where(t => t.dDatePaiment.StartsWith(moisP1Dsn)).Any();
                    var cc = listeDeclContratCaisse.Where(t => t.idDc == caisse.idId).ToList();

                    if (!versementsTrouves)
                    {
                        int decalageMois = 0;
                        // For a mandatory complementary fund, decalageMois becomes 1 when any
                        // proportional contribution of its links points to a subject base in
                        // TableBaseAssujettie.
                        if (caisse.sType.ToTypeCaisse() == TypeCaisse.ComplementaireObligatoire)
                        {
                            var cotis = metierDsn.MetierAccesDonnees.ContexteDossier.TableCotisationProportionnelle.enregistrements.Where(t => cc.Any(w => w.idId == t.idDcc)).ToList();
                            decalageMois = metierDsn.MetierAccesDonnees.ContexteDossier.TableBaseAssujettie.enregistrements.Where(t => cotis.Any(w => w.idBa == t.idId)).ToList().Count() > 0 ? 1 : 0;
                        }

                        //  Mois A = Mois DSN (Mois de création de la DSN)
                        //  Mois D = Mois principal déclaré (très souvent Mois A - 1)
                        //  Mois Dp1 = Mois D + 1
                        //  Décalage mois = Si complémentaire obligatoire et cotisations proportionnelles, pas non décalable, on décale de 1
                        switch (int.Parse(dsn.dDateMois.Substring(4, 2)) + decalageMois)
                        {
                            // Every branch, default included, saves the same warning when cc has
                            // at least one link. The month plus decalageMois only decides which
                            // branch runs, not what is saved.
                            case 12:    //  Mensuelle et principal déclaré (M - 1) = Décembre (12)
                                // A fund with no contract-fund link gets no warning, even when no
                                // payment was found.
                                if (cc.Any())
                                    metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(new BRIDATOEnrResultat_ctrl()
                                    {
                                        idCible = caisse.idId,
                                        idId = 0,
                                        iTypeMsg = 0,
                                        idDsn = dsn.idId,
                                        sMsg = $"La caisse \"{caisse.sLibelle}\" est présente dans la déclaration, mais ne fait l'objet d'aucun versement.",
                                        sSegment = "S21.G00.20.001"
                                    });
                                break;
                            case 6:     //  Trimestrielle et principal déclaré (M - 1) = Juin (6)
                                if (cc.Any())
                                    metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(new BRIDATOEnrResultat_ctrl()
                                    {
                                        idCible = caisse.idId,
                                        idId = 0,
                                        iTypeMsg = 0,
                                        idDsn = dsn.idId,
                                        sMsg = $"La caisse \"{caisse.sLibelle}\" est présente dans la déclaration, mais ne fait l'objet d'aucun versement.",
                                        sSegment = "S21.G00.20.001"
                                    });
                                break;
                            case 3:     //  Mensuelle et principal déclaré (M - 1) = Mars (3)
                            case 9:     //  Trimestrielle et principal déclaré (M - 1) = Septembre (9)
                                if (cc.Any())
                                    metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(new BRIDATOEnrResultat_ctrl()
                                    {
                                        idCible = caisse.idId,
                                        idId = 0,
                                        iTypeMsg = 0,
                                        idDsn = dsn.idId,
                                        sMsg = $"La caisse \"{caisse.sLibelle}\" est présente dans la déclaration, mais ne fait l'objet d'aucun versement.",
                                        sSegment = "S21.G00.20.001"
                                    });
                                break;
                            default:
                                if (cc.Any())
                                    metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(new BRIDATOEnrResultat_ctrl()
                                    {
                                        idCible = caisse.idId,
                                        idId = 0,
                                        iTypeMsg = 0,
                                        idDsn = dsn.idId,
                                        sMsg = $"La caisse \"{caisse.sLibelle}\" est présente dans la déclaration, mais ne fait l'objet d'aucun versement.",
                                        sSegment = "S21.G00.20.001"
                                    });
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the contracts of this DSN that are included and have a non-empty sCaisseCp other
        /// than "97" or "98". If none remain, the method returns without saving anything.
        /// </summary>
        private void AjouterControleIccp(BRIDATOEnrDsn dsn)
        {
            List<BRIDATOEnrDeclaration_contrat> contratsBtp = metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContrat.enregistrements
                                                                   .Where(dc => dc.idDsn == dsn.idId
                                                                             && dc.bInclure
                                                                             && !String.IsNullOrEmpty(dc.sCaisseCp) && dc.sCaisseCp != "97" && dc.sCaisseCp != "98")
                                                                   .ToList();
            if (contratsBtp.Count() == 0)
                return;

            // Versements of this DSN are kept only when they were paid under one of the selected
            // contracts.
            IEnumerable<BRIDATOEnrVersement> versements = metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement.enregistrements.Where(p => p.idDsn == dsn.idId && contratsBtp.Any(dc => dc.idCt == p.idCt)).ToList();

            // Each prime of type "020" attached to such a versement gets its own error record that
            // targets the prime, so two such primes give two records.
            foreach (BRIDATOEnrPrime enrPrime in metierDsn.MetierAccesDonnees.ContexteDossier.TablePrime.enregistrements.Where(p => p.sType == "020" && versements.Any(v => v.idId == p.idVer)))
            {
                metierDsn.MetierAccesDonnees.ContexteDossier.TableResultatCtrl.SauvegardeEnregistrement(new BRIDATOEnrResultat_ctrl()
                {
                    idCible = enrPrime.idId,
                    idId = 0,
                    iTypeMsg = 1,
                    idDsn = dsn.idId,
                    sMsg = "Un contrat rattaché à une caisse de congés du bâtiment ne devrait pas avoir d'indemnité compensatrice de congés payés.",
                    sSegment = "S21.G00.52.001"
                });
            }
        }
    }
}
