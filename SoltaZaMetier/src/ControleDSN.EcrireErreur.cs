/*
 * Records one integration-control error as a ResultatCtrl row and tries to link it to the stored
 * record that the error concerns. EcrireErreur reads the shared static Erreur, the tables of
 * metierDsn's ContexteDossier, listeDsnControle and lignesDsnDuFichier, so the caller must fill
 * all of these first. It checks that the DSN exists and takes the rubric's first control entry. It
 * then dispatches on the rubric's structure (S10, S20, S21, S89) and on its block number to search
 * the matching table, setting CibleId and sometimes Segment. Errors with no control entry get only
 * an S21.79 search. A target still missing is then taken, where possible, from the error's work
 * line, contract or employee, and the row is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Metier
{
    internal partial class ControleDSN
    {
        #region methodes privées


        /// <summary>
        /// Ecrit une erreur retournée par les contrôles d'intégration
        /// </summary>
        private void EcrireErreur()
        {
            // Builds the result row for the current Erreur and tries to point CibleId at the one
            // stored record the error concerns. Segment starts as the error's own rubric and is
            // changed only where the target is a record of another block.
            var resCtrl = new ResultatCtrl();
            // Every field below is read from the shared static Erreur, so the row reflects
            // whatever error the caller set just before this call.
            resCtrl.DsnId = Erreur.IdDsn;
            // The error text is stored as it is; nothing later in this method changes Msg.
            resCtrl.Msg = Erreur.LibErreur;
            // Segment may later become S21.G93.40, S21.G00.40, S21.G00.30 or S89.G00.32, depending
            // on the branch taken and on the fallback.
            resCtrl.Segment = Erreur.Rubrique;
            // TypeMsg is copied unchanged and never takes part in choosing a branch.
            resCtrl.TypeMsg = Erreur.TypeErreur;
            // SegmentCdc is never reassigned, so it keeps the original rubric when Segment is
            // redirected. For example, rubric S21.G00.41.010 keeps SegmentCdc S21.G00.41.010 while
            // Segment becomes S21.G00.40.
            resCtrl.SegmentCdc = Erreur.Rubrique;
            // The DSN must exist; every lookup below filters by its Id or by Erreur.IdDsn.
            var laDsn = BRIDATOTableDsn.EnrToEntite(
                    metierDsn.MetierAccesDonnees.ContexteDossier.TableDsn.enregistrements.FirstOrDefault(d => d.idId == Erreur.IdDsn));
            // laDsn.Id filters most lookups below, while the fund-declaration searches of blocks
            // 15, 20, 22, 23, 55, 70, 71 and 82 filter on Erreur.IdDsn directly.
            if (laDsn == null)
            {
                // An error for a DSN missing from TableDsn stops processing with an exception
                // instead of saving a row with no DSN.
                throw new Exception(string.Format("Aucune DSN trouvée pour l'id {0}", Erreur.IdDsn));
            }

            // Only the first control entry for this rubric is used, even when the list holds
            // several. When none exists, the block lookup is skipped and only the S21.79 special
            // case and the fallback can set a target.
            var dsnControle =
                    listeDsnControle.FirstOrDefault(dc => dc.Segment == Erreur.Rubrique);
            // Errors about a missing subgroup or block have no record of their own to point at, so
            // they go straight to the fallback. Categorie is compared lowercased, so its case does
            // not matter. A null Categorie throws here when a control was found.
            if (dsnControle != null && Erreur.Categorie.ToLower() != "sous-groupe absent"
                    && Erreur.Categorie.ToLower() != "bloc absent")
            {
                // Rubric is expected in the form "Sxx.Gyy.zz.nnn", e.g. "S21.G00.40.001" gives
                // radical[0]="S21" and radical[2]="40". Fewer than three parts throws
                // IndexOutOfRangeException in the S20/S21/S89 branches.
                var radical = Erreur.Rubrique.Split('.');
                // Structure codes are matched exactly and case-sensitively. A rubric such as
                // "s21.G00.40.001" lands in the default case and returns without saving anything.
                switch (radical[0])
                {
                    // Header block: no target record, so the error falls to the fallback.
                    case "S10":
                        // With a control found, the dsnControle == null block further down is
                        // skipped, so an S10 error goes straight to the context fallback and is
                        // then saved.
                        break;
                    // Only S20 blocks 07 and 08 are searched, among this DSN's contact rows and
                    // recipient declarations.
                    case "S20":
                        // This inner switch has no default. Any other S20 block falls out with
                        // CibleId still 0 and reaches the fallback and the save, unlike S21 and
                        // S89, whose defaults return.
                        switch (radical[2])
                        {
                            // Block 07: the candidates are the contact rows whose idDsn is this
                            // DSN.
                            case "07":
                                // ToList runs before the call, so TrouverObjetsErreur receives a
                                // fixed list rather than a live query over the table.
                                var contacts =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier.TableContactDsn
                                                        .enregistrements.Where(d => d.idDsn == laDsn.Id)
                                                        .ToList(), dsnControle, laDsn);
                                // Several matching contacts are ambiguous, so a target is set only
                                // for exactly one match.
                                if (contacts.Count() == 1)
                                {
                                    // The stored row's idId becomes the target of the saved
                                    // result.
                                    resCtrl.CibleId = contacts.First().idId;
                                }
                                // With zero or several contacts, CibleId stays 0 here and the
                                // fallback below decides the target.
                                break;
                            // Block 08 follows the same rule as block 07, over this DSN's
                            // recipient declarations.
                            case "08":
                                var destinataires =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationDestinataire
                                                        .enregistrements.Where(d => d.idDsn == laDsn.Id)
                                                        .ToList(), dsnControle, laDsn);
                                // Only a single recipient match is accepted; zero or two or more
                                // leave the choice to the fallback.
                                if (destinataires.Count() == 1)
                                {
                                    resCtrl.CibleId = destinataires.First().idId;
                                }
                                break;
                        }
                        // Leaves the S20 case for the dsnControle check and the fallback.
                        break;
                    // Apart from blocks 06, 11, 16 and 72, the S21 cases may search candidates by
                    // following parent links such as idDsn, idDc, idDcc, idVer or idBa, and hand
                    // the list to TrouverObjetsErreur.
                    case "S21":
                        // The block number is compared as text, so a case label such as "40"
                        // matches only that exact two-character part.
                        switch (radical[2])
                        {
                            // Block 06 runs no search and no DSN filter. The target is whichever
                            // company row comes first in TableEntreprise.
                            case "06":
                                // Assumes at least one company row. First() throws on an empty
                                // table, and only the first company is used.
                                resCtrl.CibleId = metierDsn.MetierAccesDonnees.ContexteDossier.TableEntreprise.enregistrements.First().idId;
                                break;
                            case "11":
                                // Site errors point at the site of the DSN itself, with no search.
                                resCtrl.CibleId = laDsn.EtablissementId;
                                // If the DSN's EtablissementId is 0, CibleId still counts as
                                // unset, and the fallback may replace it with a work line,
                                // contract or employee.
                                break;
                            // The braces give this case its own scope, so declCaisse and caisseErr
                            // can be declared again in blocks 20, 22 and 23.
                            case "15":
                            {
                                // Only fund declarations of type "09" are searched for this block.
                                var declCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse
                                                .enregistrements.Where(
                                                        t => t.idDsn == Erreur.IdDsn && t.sType == "09")
                                                .ToList();
                                // Contract-level fund rows are linked to their fund declaration by
                                // idDc. For example, a row with idDc 12 is kept only if a type
                                // "09" declaration with idId 12 belongs to this DSN.
                                var listcaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationContratCaisse.enregistrements.Where(
                                                        dcc => declCaisse.Any(dc => dcc.idDc == dc.idId))
                                                .ToList();
                                // Unlike the S20 cases, any positive number of matches is accepted
                                // here.
                                var declContratCaisse = TrouverObjetsErreur(listcaisse, dsnControle, laDsn);
                                //Tout d'abord chercher un déclaration de contrat
                                if (declContratCaisse.Count() > 0)
                                {
                                    // The first match follows the order of
                                    // TableDeclarationContratCaisse's records, as Where keeps the
                                    // source order.
                                    resCtrl.CibleId = declContratCaisse.First().idId;
                                    // This break exits the block-15 case, so the fund-level search
                                    // below runs only when no contract-level row matched.
                                    break;
                                }
                                //Sinon si une déclaration de caisse existe
                                var caisseErr = TrouverObjetsErreur(declCaisse, dsnControle, laDsn);
                                // Falls back to the fund declaration but stores the id of its
                                // first contract-level row. First() throws if that fund has no row
                                // in listcaisse.
                                if (caisseErr.Count() == 1)
                                {
                                    resCtrl.CibleId =
                                            listcaisse.First(
                                                            dcc => dcc.idDc == caisseErr.First().idId)
                                                    .idId;
                                }
                                break;
                            }
                            // Block 16 sets nothing, so the error relies on the fallback.
                            case "16":
                                break;
                            // Block 20 takes every fund declaration of this DSN, with no type
                            // filter, unlike the type "09" filter of block 15.
                            case "20":
                            {
                                var declCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse
                                                .enregistrements.Where(
                                                        t => t.idDsn == Erreur.IdDsn)
                                                .ToList();
                                // Operational payments hang under fund declarations by idDc.
                                var versOps =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersementOps
                                                .enregistrements.Where(
                                                        vo => declCaisse.Any(dc => vo.idDc == dc.idId))
                                                .ToList();
                                // Any positive count is enough here, and the first matching
                                // payment is used even when several match.
                                var versOpsErr = TrouverObjetsErreur(versOps, dsnControle, laDsn);

                                //Tout d'abord chercher un versement
                                if (versOpsErr.Count() > 0)
                                {
                                    resCtrl.CibleId = versOpsErr.First().idId;
                                    // Skips the fund-level search once a payment has matched.
                                    break;
                                }
                                //Sinon si une déclaration de caisse existe
                                var caisseErr = TrouverObjetsErreur(declCaisse, dsnControle, laDsn);
                                // The fund itself is never the target. A single matching fund only
                                // leads to one of its payments.
                                if (caisseErr.Count() == 1)
                                {
                                    // Targets the first payment linked to the matching fund;
                                    // throws if the fund has no payment in versOps.
                                    resCtrl.CibleId =
                                            versOps.First(
                                                            vo => vo.idDc == caisseErr.First().idId)
                                                    .idId;
                                }
                                break;
                            }
                            case "22":
                            {
                                // Contribution slips hang under contract-fund declarations of type
                                // "14" only: fund, then contract-fund, then slip.
                                var declCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse
                                                .enregistrements.Where(
                                                        t => t.idDsn == Erreur.IdDsn && t.sType == "14").ToList();
                                // Keeps the contract-fund rows whose idDc points at one of the
                                // type "14" declarations above.
                                var declCtCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationContratCaisse.enregistrements.Where(
                                                        dcc => declCaisse.Any(dc => dcc.idDc == dc.idId))
                                                .ToList();
                                // Slips are tied to contract-fund rows through idDcc compared with
                                // the row's idId.
                                var bordereau =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableBordereauCotisation.enregistrements.Where(
                                                        t => declCtCaisse.Any(v => v.idId == t.idDcc))
                                                .ToList();
                                // Any number of slip matches is accepted, and the first one is
                                // taken.
                                var bordereauErr = TrouverObjetsErreur(bordereau, dsnControle, laDsn);

                                //Tout d'abord chercher un bordereau
                                if (bordereauErr.Count() > 0)
                                {
                                    resCtrl.CibleId = bordereauErr.First().idId;
                                    // Ends block 22 before the contract-fund search is tried.
                                    break;
                                }
                                //Sinon si une déclaration pour le contrat de caisse
                                var declContratCaisseErr = TrouverObjetsErreur(declCtCaisse, dsnControle, laDsn);
                                // Here too any positive count is enough, and the first
                                // contract-fund match decides which slip is used.
                                if (declContratCaisseErr.Count() > 0)
                                {
                                    // Targets the first slip of the matching contract-fund
                                    // declaration. First() throws when that declaration has no
                                    // slip.
                                    resCtrl.CibleId = bordereau.First(
                                            b => b.idDcc == declContratCaisseErr.First().idId).idId;
                                }
                                break;
                            }
                            // Block 23 rebuilds the same fund, contract-fund and slip chain as
                            // block 22, then goes one level further down.
                            case "23":
                            {
                                var declCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse
                                                .enregistrements.Where(
                                                        t => t.idDsn == Erreur.IdDsn && t.sType == "14").ToList();
                                var declCtCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationContratCaisse.enregistrements.Where(
                                                        dcc => declCaisse.Any(dc => dcc.idDc == dc.idId))
                                                .ToList();
                                // The slips only scope the aggregated contributions below; they
                                // are never a target in this block.
                                var bordereau =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableBordereauCotisation.enregistrements.Where(
                                                        t => declCtCaisse.Any(v => v.idId == t.idDcc))
                                                .ToList();
                                // Aggregated contributions are reached through their slips; the
                                // first match wins when several match.
                                var cotisationErr =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier
                                                        .TableCotisationAgregee.enregistrements.Where(
                                                                t => bordereau.Any(v => v.idId == t.idBc))
                                                        .ToList(), dsnControle, laDsn);
                                // Zero matches leave CibleId at 0 for the fallback; otherwise the
                                // first match is used with no ambiguity check.
                                if (cotisationErr.Count() <= 0) break;
                                resCtrl.CibleId = cotisationErr.First().idId;
                                break;
                            }
                            // Block 30 targets an employee declaration of this DSN.
                            case "30":
                            {
                                // An employee already resolved by the control is used directly,
                                // without searching.
                                if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    // The employee row attached to the error is used as it is,
                                    // whatever the DSN tables contain.
                                    resCtrl.CibleId = Erreur.DeclarationSalarie.idId;
                                    break;
                                }
                                // Distinct drops entries that are equal under the rows' default
                                // equality before the search.
                                var declsal =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier
                                                        .TableDeclarationSalarie.enregistrements
                                                        .Where(c => c.idDsn == laDsn.Id).Distinct().ToList(),
                                                dsnControle, laDsn);
                                // Zero or several employees leave the target to the fallback.
                                // There DeclarationSalarie is null, so only a work line or a
                                // contract can still set it.
                                if (declsal.Count() != 1) break;
                                resCtrl.CibleId = declsal.First().idId;
                                break;
                            }
                            // Block 31 looks for a single employee-change row of this DSN.
                            case "31":
                            {
                                // ToList materialises the query so that Count and First below do
                                // not re-run it.
                                IEnumerable<BRIDATOEnrDeclaration_modif_salarie> modifsal =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationModifSalarie
                                                .enregistrements.Where(ms => ms.idDsn == laDsn.Id).ToList();
                                // With a known employee only that employee's changes are searched.
                                // Otherwise the changes of every employee declared in this DSN are
                                // searched.
                                if (Erreur.DeclarationSalarie != null)
                                {
                                    // The employee filter is passed as a deferred query here,
                                    // while the other branch passes a list.
                                    modifsal = TrouverObjetsErreur(
                                            modifsal.Where(
                                                            ms => ms.idSal == Erreur.DeclarationSalarie.idSal),
                                            dsnControle, laDsn);
                                }
                                else
                                {
                                    // The employees of this DSN are read so that changes can be
                                    // matched to them by idSal.
                                    var salaries =
                                            metierDsn.MetierAccesDonnees.ContexteDossier
                                                    .TableDeclarationSalarie.enregistrements
                                                    .Where(c => c.idDsn == laDsn.Id).Distinct()
                                                    .ToList();
                                    // Changes whose idSal matches no employee of this DSN are
                                    // dropped before the search.
                                    modifsal = TrouverObjetsErreur(
                                            modifsal.Where(m => salaries.Any(s => s.idSal == m.idSal))
                                                    .ToList(), dsnControle, laDsn);
                                }

                                // Exactly one change is needed; otherwise CibleId stays 0.
                                if (modifsal.Count() != 1) break;
                                resCtrl.CibleId = modifsal.First().idId;
                                break;
                            }
                            // Block 34 searches hardship rows.
                            case "34":
                            {
                                // Declared without a value because both branches below assign it.
                                IEnumerable<BRIDATOEnrPenibilite> penibilites;
                                // With no known contract, every hardship row of every DSN is
                                // searched, not just this one. A unique match is then less likely.
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    // Hardship rows hang under the contract by idDc, compared with
                                    // the contract's idId.
                                    penibilites =
                                            TrouverObjetsErreur(
                                                    metierDsn.MetierAccesDonnees.ContexteDossier
                                                            .TablePenibilite.enregistrements.Where(ms => ms.idDc == Erreur.DeclarationContrat.idId)
                                                            .ToList(), dsnControle, laDsn);
                                }
                                else
                                {
                                    penibilites =
                                            TrouverObjetsErreur(
                                                    metierDsn.MetierAccesDonnees.ContexteDossier
                                                            .TablePenibilite.enregistrements, dsnControle, laDsn);
                                }
                                // Besides the count check, a null result from TrouverObjetsErreur
                                // is handled here and leads to the fallback.
                                if (penibilites == null || penibilites.Count() != 1) break;
                                resCtrl.CibleId = penibilites.First().idId;
                                break;
                            }
                            // Blocks 40 and 62 share one search over contracts and then their work
                            // lines.
                            case "40":
                            case "62":
                            {
                                // A work line wins over the contract, and the segment is moved to
                                // the work-line block so the user lands there.
                                if (ControleDSN.Erreur.LigneService != null)
                                {
                                    resCtrl.Segment = "S21.G93.40";
                                    // Only the work line is stored, even when a contract is also
                                    // set on the error.
                                    resCtrl.CibleId = ControleDSN.Erreur.LigneService.idId;
                                    break;
                                }
                                // A known contract comes next and keeps the original Segment.
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    resCtrl.CibleId = ControleDSN.Erreur.DeclarationContrat.idId;
                                    break;
                                }
                                // The candidates start as every contract declaration of this DSN.
                                IEnumerable<BRIDATOEnrDeclaration_contrat> listeContrats =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContrat
                                                .enregistrements.Where(dc => dc.idDsn == laDsn.Id).ToList();
                                // A known employee narrows the contracts by idSal before the
                                // search.
                                if (Erreur.DeclarationSalarie != null)
                                {
                                    listeContrats = TrouverObjetsErreur(listeContrats
                                            .Where(c => c.idSal == Erreur.DeclarationSalarie.idSal).ToList(), dsnControle, laDsn);
                                }
                                else
                                {
                                    listeContrats =
                                        TrouverObjetsErreur(listeContrats, dsnControle, laDsn);
                                }
                                // A single contract match sets the target and ends the case.
                                if (listeContrats.Count() == 1)
                                {
                                    // The contract's idId is stored while Segment still holds the
                                    // error's own rubric.
                                    resCtrl.CibleId = listeContrats.First().idId;
                                    break;
                                }
                                // Two or more contract matches are ambiguous and give up. Zero
                                // matches switch to a search among the work lines of the same
                                // contracts, without the employee-level TrouverObjetsErreur
                                // filter.
                                if (listeContrats.Count() != 0) break;
                                // The segment changes before any work line is found. If none is
                                // chosen, the fallback keeps S21.G93.40, unless a known employee
                                // makes it reset Segment to the rubric or to S21.G00.30.
                                resCtrl.Segment = "S21.G93.40";
                                // The contracts are read again because listeContrats now holds the
                                // empty search result.
                                listeContrats =
                                    metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContrat
                                        .enregistrements.Where(dc => dc.idDsn == laDsn.Id).ToList();
                                // Only the employee filter is applied again, with no
                                // TrouverObjetsErreur call on the contracts.
                                if (Erreur.DeclarationSalarie != null)
                                {
                                    listeContrats = listeContrats
                                            .Where(dc => dc.idSal == Erreur.DeclarationSalarie.idSal).ToList();
                                }

                                // ls stays a deferred query, so Count, TrouverObjetsErreur and
                                // First each enumerate TableLigneService again.
                                var ls =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableLigneService
                                                .enregistrements.Where(
                                                        ls2 =>
                                                                listeContrats.Any(
                                                                        dc =>
                                                                                dc.idId ==
                                                                                ls2.idDc));
                                // The error filter is applied only when several work lines exist;
                                // a single line is taken as is.
                                if (ls.Count() > 1)
                                {
                                    ls = TrouverObjetsErreur(ls, dsnControle, laDsn);
                                }
                                // No line, or several lines left after the filter, leave CibleId
                                // at 0.
                                if (ls.Count() != 1) break;
                                // The work line's idId is stored under the S21.G93.40 segment set
                                // above.
                                resCtrl.CibleId = ls.First().idId;
                                break;
                            }
                            case "41":
                            {
                                // Changes are shown on the contract block, so the segment is
                                // forced to S21.G00.40 before any target is chosen.
                                resCtrl.Segment = "S21.G00.40";
                                // A known contract is the target at once.
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    // Segment was forced just above, so even this direct target
                                    // shows on S21.G00.40.
                                    resCtrl.CibleId = ControleDSN.Erreur.DeclarationContrat.idId;
                                    break;
                                }
                                // Every contract declaration of this DSN is a candidate.
                                IEnumerable<BRIDATOEnrDeclaration_contrat> dctrs =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContrat
                                                .enregistrements.Where(dc => dc.idDsn == laDsn.Id).ToList();
                                // The employee filter is applied only when the DSN holds more than
                                // one contract. It is also deferred, so Count and First below
                                // re-run it.
                                if (dctrs.Count() > 1 && ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    dctrs = dctrs
                                            .Where(c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal);
                                }
                                // A DSN with a single contract gives it directly, with no employee
                                // check. For example, a lone contract is chosen even when the
                                // error's employee has another idSal.
                                if (dctrs.Count() == 1)
                                {
                                    resCtrl.CibleId = dctrs.First().idId;
                                    break;
                                }
                                // With zero or several contracts, the changes of those contracts
                                // in this DSN are matched by idCt.
                                IEnumerable<BRIDATOEnrDeclaration_modif_contrat> modifCts =
                                            metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationModifContrat.enregistrements.Where(
                                                        m =>
                                                                m.idDsn == laDsn.Id && dctrs.Any(c => c.idCt == m.idCt))
                                                .ToList();
                                modifCts = TrouverObjetsErreur(modifCts, dsnControle, laDsn);
                                // A single change is required before the contract can be resolved
                                // from it.
                                if (modifCts.Count() != 1) break;
                                // The target is the contract, found through the unique change's
                                // idCt. First() throws if no contract of dctrs shares that idCt.
                                resCtrl.CibleId = dctrs.First(c => c.idCt == modifCts.First().idCt).idId;
                                break;
                            }
                            // Block 44 searches the tax-liability rows of this DSN.
                            case "44":
                            {
                                // Excluded tax-liability rows are never targeted.
                                var basesAss2 = TrouverObjetsErreur(
                                             metierDsn.MetierAccesDonnees.ContexteDossier.TableAssujettissementFiscal.enregistrements.Where(af => af.idDsn == laDsn.Id && !af.bExclure)
                                                     .ToList(), dsnControle, laDsn);
                                if (basesAss2.Count() != 1) break;
                                // Only a single match is accepted as the target.
                                resCtrl.CibleId = basesAss2.First().idId;
                                break;
                            }
                            // Block 50 searches the payments themselves.
                            case "50":
                            {
                                // The payments of this DSN are the starting set.
                                IEnumerable<BRIDATOEnrVersement> versements = metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                            .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                            .ToList();
                                // Payments are narrowed by the known contract, else by the known
                                // employee's contracts, else they are not narrowed. The same chain
                                // is used for blocks 51 to 56, 78, 79 and 81.
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    // Payments are tied to contracts by idCt, compared here with
                                    // the known contract's idCt.
                                    versements = TrouverObjetsErreur(
                                            versements.Where(
                                                            v => v.idCt == ControleDSN.Erreur.DeclarationContrat.idCt)
                                                    .ToList(), dsnControle, laDsn);
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    // The employee's contracts come from TableContrat with no DSN
                                    // filter, and payments are matched on their idCt against those
                                    // contracts' idId.
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements =
                                            TrouverObjetsErreur(
                                                    versements.Where(v => contrats.Any(c => c.idId == v.idCt))
                                                            .ToList(), dsnControle, laDsn);
                                }
                                else
                                {
                                    versements = TrouverObjetsErreur(versements, dsnControle, laDsn);
                                }
                                // Zero or several payment matches leave the target unset.
                                if (versements.Count() != 1) break;
                                resCtrl.CibleId = versements.First().idId;
                                break;
                            }
                            // Block 51 never passes payments through TrouverObjetsErreur; they
                            // only scope the pay items.
                            case "51":
                            {
                                // This is the same starting set as block 50.
                                var versements =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                                .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                                .ToList();
                                // The contract filter is applied directly, without any search
                                // call.
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    versements = versements.Where(
                                            v => v.idCt == ControleDSN.Erreur.DeclarationContrat.idCt).ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements = versements.Where(
                                            v => contrats.Any(c => c.idId == v.idCt)).ToList();
                                }
                                // Excluded pay items are never candidates.
                                var remunerations =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableRemuneration
                                                .enregistrements.Where(rem => rem.bExclure == false)
                                                .Where(rem => versements.Any(v => v.idId == rem.idVer)).ToList();
                                // Resolved in three steps, each used only when the previous one
                                // leaves several items: the only item, then the only item on the
                                // known work line, then the error filter.
                                if (remunerations.Count() == 1)
                                {
                                    // A single pay item wins with no filter, even if it sits on
                                    // another work line than the error's.
                                    resCtrl.CibleId = remunerations.First().idId;
                                    break;
                                }
                                // Narrowing by work line can leave zero items; the error filter
                                // then runs on an empty list and no target is set.
                                if (ControleDSN.Erreur.LigneService != null)
                                {
                                    remunerations = remunerations.Where(r => r.idLs == ControleDSN.Erreur.LigneService.idId).ToList();
                                }
                                if (remunerations.Count() == 1)
                                {
                                    // After the work-line step, a single remaining item wins with
                                    // no search call.
                                    resCtrl.CibleId = remunerations.First().idId;
                                    break;
                                }
                                // ToList keeps remunerations a list, so Count and First below work
                                // on one result.
                                remunerations = TrouverObjetsErreur(remunerations, dsnControle, laDsn).ToList();
                                if (remunerations.Count() != 1) break;
                                // This is reached only when the search left exactly one pay item.
                                resCtrl.CibleId = remunerations.First().idId;
                                break;
                            }
                            // Block 52 scopes payments as block 51 does, then searches the
                            // non-excluded bonuses.
                            case "52":
                            {
                                var versements = metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                        .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                        .ToList();
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    versements = versements.Where(
                                            p => p.idCt == ControleDSN.Erreur.DeclarationContrat.idCt).ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements = versements.Where(
                                            v => contrats.Any(c => c.idId == v.idCt)).ToList();
                                }
                                // Bonuses are linked to payments by idVer.
                                var primes =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier.TablePrime.enregistrements.Where(
                                                                p => p.bExclure == false)
                                                        .Where(p => versements.Any(v => v.idId == p.idVer))
                                                        .ToList(), dsnControle, laDsn);
                                if (primes.Count() != 1) break;
                                // Only a single bonus match is stored.
                                resCtrl.CibleId = primes.First().idId;
                                break;
                            }
                            // Block 53 goes one level deeper: payments, then pay items, then
                            // activity rows.
                            case "53":
                            {
                                var versements =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                                .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                                .ToList();
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    versements =
                                            versements.Where(
                                                            v =>
                                                                    v.idCt ==
                                                                    ControleDSN.Erreur.DeclarationContrat.idCt)
                                                    .ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements =
                                            versements.Where(
                                                            v =>
                                                                    contrats.Any(
                                                                            c =>
                                                                                    c.idId ==
                                                                                    v.idCt))
                                                    .ToList();
                                }
                                // Only the non-excluded pay items of the selected payments are
                                // kept, matched by idVer.
                                var rems =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableRemuneration
                                                .enregistrements.Where(r => r.bExclure == false)
                                                .Where(r => versements.Any(v => v.idId == r.idVer)).ToList();
                                // Activity rows are reached through the non-excluded pay items of
                                // the selected payments.
                                var rp =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier.TableActivite.enregistrements
                                                        .Where(a => a.bExclure == false).Where(a => rems.Any(r => r.idId == a.idRem))
                                                        .ToList(), dsnControle, laDsn);
                                if (rp.Count() != 1) break;
                                // Only a single activity match is stored.
                                resCtrl.CibleId = rp.First().idId;
                                break;
                            }
                            // Block 54 searches the non-excluded gross-income rows of the selected
                            // payments.
                            case "54":
                            {
                                var versements =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                                .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                                .ToList();
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    versements = versements.Where(
                                            v => v.idCt == ControleDSN.Erreur.DeclarationContrat.idCt).ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements = versements.Where(
                                            v => contrats.Any(c => c.idId == v.idCt)).ToList();
                                }
                                var revBrut =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier.TableRevenuBrut.enregistrements
                                                        .Where(r => r.bExclure == false)
                                                        .Where(r => versements.Any(v => v.idId == r.idVer))
                                                        .ToList(), dsnControle, laDsn);
                                if (revBrut.Count() != 1) break;
                                // Only a single gross-income match is stored.
                                resCtrl.CibleId = revBrut.First().idId;
                                break;
                            }
                            // Block 55 does not use the contract or employee context.
                            case "55":
                            {
                                // Fund declarations of type "09" for this DSN start the chain.
                                var declCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse
                                                .enregistrements.Where(
                                                        t => t.idDsn == Erreur.IdDsn && t.sType == "09")
                                                .ToList();
                                // Operational payments under those funds, linked by idDc.
                                var versOps =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersementOps
                                                .enregistrements.Where(
                                                        vo => declCaisse.Any(dc => vo.idDc == dc.idId))
                                                .ToList();
                                // Payment components are reached through payments to type "09"
                                // funds; the first match is taken.
                                var compVersOps = TrouverObjetsErreur(
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableComposantVersement.enregistrements.Where(
                                                        t => versOps.Any(v => v.idId == t.idVo))
                                                .ToList(), dsnControle, laDsn);
                                if (compVersOps.Count() <= 0) break;
                                resCtrl.CibleId = compVersOps.First().idId;
                                break;
                            }
                            // Block 56 scopes payments as block 50 does, then searches withholding
                            // regularisations.
                            case "56":
                            {
                                var versements =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                                .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                                .ToList();
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    versements = versements.Where(
                                            p => p.idCt == ControleDSN.Erreur.DeclarationContrat.idCt).ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements = versements.Where(
                                            v => contrats.Any(c => c.idId == v.idCt)).ToList();
                                }
                                // No bExclure filter is applied to these regularisation rows.
                                var regularisations =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier.TableRegularisationPas.enregistrements
                                                        .Where(reg => versements.Any(v => v.idId == reg.idVer))
                                                        .ToList(), dsnControle, laDsn);
                                if (regularisations.Count() != 1) break;
                                // Only a single regularisation match is stored.
                                resCtrl.CibleId = regularisations.First().idId;
                                break;
                            }
                            // Block 58 searches net-income elements.
                            case "58":
                            {
                                // Every payment of this DSN, with no further narrowing.
                                var versements =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                                .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                                .ToList();
                                // No contract or employee filter here: every payment of the DSN is
                                // searched.
                                var eltRevNet =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier
                                                        .TableEltRevenuNet.enregistrements.Where(
                                                                ern => versements.Any(v => v.idId == ern.idVer))
                                                        .ToList(), dsnControle, laDsn);
                                if (eltRevNet.Count() != 1) break;
                                // Only a single net-income match is stored.
                                resCtrl.CibleId = eltRevNet.First().idId;
                                break;
                            }
                            // Block 60 searches the work stoppages of this DSN.
                            case "60":
                            {
                                IEnumerable<BRIDATOEnrDeclaration_arret_travail> arretTrav =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationArretTravail.enregistrements
                                                .Where(dat => dat.idDsn == laDsn.Id)
                                                .ToList();
                                // A known employee narrows the stoppages by idSal; the contract is
                                // not used here.
                                if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    arretTrav =
                                            TrouverObjetsErreur(
                                                    arretTrav.Where(
                                                                    a =>
                                                                            a.idSal ==
                                                                            ControleDSN.Erreur.DeclarationSalarie
                                                                                    .idSal)
                                                            .ToList(), dsnControle, laDsn);
                                }
                                else
                                {
                                    arretTrav = TrouverObjetsErreur(arretTrav, dsnControle, laDsn);
                                }
                                if (arretTrav.Count() != 1) break;
                                // Only a single stoppage match is stored.
                                resCtrl.CibleId = arretTrav.First().idId;
                                break;
                            }
                            // Block 63 searches notice periods.
                            case "63":
                            {
                                IEnumerable<BRIDATOEnrPreavis> preavis;
                                if (Erreur.DeclarationContrat != null)
                                {
                                    // Notices are linked to contracts by idCt, compared with the
                                    // known contract's idCt.
                                    preavis = TrouverObjetsErreur(
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TablePreavis.enregistrements
                                                    .Where(p => p.idCt == Erreur.DeclarationContrat.idCt)
                                                    .ToList(), dsnControle, laDsn);
                                }
                                else
                                {
                                    // Without a known contract, notices are looked up through the
                                    // site's contracts, narrowed by employee when one is known.
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idEta == laDsn.EtablissementId)
                                                    .ToList();
                                    // The employee filter narrows the site's contracts, not the
                                    // notices directly.
                                    if (ControleDSN.Erreur.DeclarationSalarie != null)
                                    {
                                        contrats =
                                                contrats.Where(
                                                                c =>
                                                                        c.idSal ==
                                                                        ControleDSN.Erreur.DeclarationSalarie
                                                                                .idSal).ToList();
                                    }
                                    // Notices are searched when their idCt matches the idId of one
                                    // of the remaining contracts.
                                    preavis = TrouverObjetsErreur(
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TablePreavis.enregistrements
                                                    .Where(p => contrats.Any(c => c.idId == p.idCt))
                                                    .ToList(), dsnControle, laDsn);
                                }
                                if (preavis.Count() != 1) break;
                                // Only a single notice match is stored.
                                resCtrl.CibleId = preavis.First().idId;
                                break;
                            }
                            // Block 65 searches the work suspensions of this DSN.
                            case "65":
                            {
                                IEnumerable<BRIDATOEnrDeclaration_suspension_travail> suspTrav =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationSuspensionTravail.enregistrements
                                                .Where(dst => dst.idDsn == laDsn.Id).ToList();
                                // A known contract narrows by idCt; a known employee on its own is
                                // not used.
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    suspTrav =
                                            TrouverObjetsErreur(
                                                    suspTrav.Where(
                                                                    s =>
                                                                            s.idCt ==
                                                                            ControleDSN.Erreur.DeclarationContrat
                                                                                    .idCt)
                                                            .ToList(), dsnControle, laDsn);
                                }
                                else
                                {
                                    suspTrav = TrouverObjetsErreur(suspTrav, dsnControle, laDsn);
                                }
                                if (suspTrav.Count() != 1) break;
                                // Only a single suspension match is stored.
                                resCtrl.CibleId = suspTrav.First().idId;
                                break;
                            }
                            // Block 66 searches therapeutic part-time rows.
                            case "66":
                            {
                                IEnumerable<BRIDATOEnrTemps_partiel_thera> tempsPartiels;
                                // A known employee limits the rows to those under that employee's
                                // stoppages.
                                if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    // Work stoppages are taken for the employee across all DSNs,
                                    // not only this one.
                                    var arretTrav =
                                            metierDsn.MetierAccesDonnees.ContexteDossier
                                                    .TableDeclarationArretTravail.enregistrements
                                                    .Where(p => p.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    // Part-time rows hang under stoppages by idDat.
                                    tempsPartiels = TrouverObjetsErreur(
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableTempsPartielThera
                                                    .enregistrements.Where(t => arretTrav.Any(a => a.idId == t.idDat))
                                                    .ToList(), dsnControle, laDsn);
                                }
                                else
                                {
                                    // Without a known employee, every therapeutic part-time row of
                                    // every DSN is searched.
                                    tempsPartiels = TrouverObjetsErreur(
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableTempsPartielThera
                                                    .enregistrements, dsnControle, laDsn);
                                }
                                if (tempsPartiels.Count() != 1) break;
                                // Only a single part-time match is stored.
                                resCtrl.CibleId = tempsPartiels.First().idId;
                                break;
                            }
                            // Block 70 searches provident affiliations under type "09" funds.
                            case "70":
                            {
                                var declCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse
                                                .enregistrements.Where(
                                                        t => t.idDsn == Erreur.IdDsn && t.sType == "09")
                                                .ToList();
                                // Contract-fund rows of those funds, linked by idDc.
                                var declCtCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationContratCaisse.enregistrements.Where(
                                                        dcc => declCaisse.Any(dc => dcc.idDc == dc.idId))
                                                .ToList();
                                // Affiliations are tied to contract-fund rows by idDcc.
                                var affPrevs = TrouverObjetsErreur(
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableAffiliationPrev.enregistrements.Where(
                                                        t => declCtCaisse.Any(v => v.idId == t.idDcc))
                                                .ToList(), dsnControle, laDsn);
                                // Any positive count accepts the first affiliation.
                                if (affPrevs.Count() <= 0) break;
                                resCtrl.CibleId = affPrevs.First().idId;
                                break;
                            }
                            // Block 71 also searches provident affiliations, but under other fund
                            // types and with contract or employee narrowing.
                            case "71":
                            {
                                // An organisation code of "90000" on the line's block is skipped
                                // with no target. The indexer throws if the block has no
                                // S21.G00.71.002 rubric or is not found.
                                if (
                                        lignesDsnDuFichier.TrouverBlocLigne(Erreur.NumLigne)
                                                .Rubriques["S21.G00.71.002"] == "90000")
                                    break;
                                // Only fund declarations of types 01, 07, 08 and 11 lead to the
                                // affiliations searched for this block.
                                var declCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse
                                                .enregistrements.Where(
                                                        t =>
                                                                t.idDsn == Erreur.IdDsn &&
                                                                (t.sType == "01" || t.sType == "07" ||
                                                                        t.sType == "08" || t.sType == "11"))
                                                .ToList();
                                var declCtCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationContratCaisse.enregistrements.Where(
                                                        dcc => declCaisse.Any(dc => dcc.idDc == dc.idId))
                                                .ToList();
                                // Every affiliation under those contract-fund rows, before any
                                // narrowing.
                                IEnumerable<BRIDATOEnrAffiliation_prev> affPrevs2 =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableAffiliationPrev.enregistrements.Where(
                                                        t => declCtCaisse.Any(v => v.idId == t.idDcc))
                                                .ToList();
                                // A known contract keeps the affiliations whose idDc equals the
                                // contract's idId.
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    affPrevs2 =
                                            affPrevs2.Where(
                                                            a => a.idDc == ControleDSN.Erreur.DeclarationContrat.idId)
                                                    .ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    // This reads the contract declarations of this DSN, unlike
                                    // block 50's payment filter, which reads TableContrat.
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier
                                                    .TableDeclarationContrat.enregistrements.Where(
                                                            dc =>
                                                                    dc.idDsn == laDsn.Id &&
                                                                    dc.idSal ==
                                                                    ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    // Affiliations are kept when their idDc matches the idId of
                                    // one of those contracts.
                                    affPrevs2 =
                                            affPrevs2.Where(a => contrats.Any(c => c.idId == a.idDc))
                                                    .ToList();
                                }
                                // The first remaining affiliation is used even when several
                                // remain.
                                affPrevs2 = TrouverObjetsErreur(affPrevs2, dsnControle, laDsn);
                                if (affPrevs2.Count() <= 0)break;
                                resCtrl.CibleId = affPrevs2.First().idId;
                                break;
                            }
                            // Block 72 sets nothing and relies on the fallback.
                            case "72":
                                break;
                            case "78":
                            {
                                // When the line's block gives a technical affiliation id and a
                                // contract is known, the bases are taken from that affiliation.
                                // Otherwise they are found through the payments.
                                var bloc78 = lignesDsnDuFichier.TrouverBlocLigne(Erreur.NumLigne);
                                // bloc78 is checked for null and for the key before the indexer
                                // below reads S21.G00.78.005.
                                if (ControleDSN.Erreur.DeclarationContrat != null && bloc78 != null && bloc78.Rubriques.ContainsKey("S21.G00.78.005"))
                                {
                                    // Affiliations must belong to the known contract and carry the
                                    // same technical id as the line's rubric.
                                    var aff =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableAffiliationPrev
                                                    .enregistrements.Where(
                                                            a =>a.idDc == Erreur.DeclarationContrat.idId
                                                                && a.sIdTech == bloc78.Rubriques["S21.G00.78.005"])
                                                    .ToList();
                                    // Bases are linked to affiliations by idAp, and no bExclure
                                    // filter applies on this path.
                                    var basesAss = TrouverObjetsErreur(
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableBaseAssujettie
                                                    .enregistrements.Where(
                                                            b => aff.Any(a => a.idId == b.idAp))
                                                    .ToList(), dsnControle, laDsn);
                                    // When this path finds no base, the break ends block 78, so
                                    // the payment-based search below is not tried.
                                    if (basesAss.Count() <= 0) break;
                                    resCtrl.CibleId = basesAss.First().idId;
                                    break;
                                }

                                // Payment path: the payments of this DSN, narrowed much as in
                                // block 50.
                                var versements = metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                        .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                        .ToList();
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    versements =
                                            versements.Where(
                                                            v => v.idCt == ControleDSN.Erreur.DeclarationContrat.idCt)
                                                    .ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    // For a known employee, the contract declarations of this DSN
                                    // are used and matched to payments on idCt against idCt, not
                                    // idId as in block 50.
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationContrat
                                                    .enregistrements.Where(
                                                            dc =>
                                                                    dc.idDsn == laDsn.Id &&
                                                                    dc.idSal ==
                                                                    ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements =
                                            versements.Where(
                                                            v =>
                                                                    contrats.Any(
                                                                            c =>
                                                                                    c.idCt ==
                                                                                    v.idCt))
                                                    .ToList();
                                }
                                // Excluded bases are skipped in the payment-based search; the
                                // first match is used.
                                var basesAssErr = TrouverObjetsErreur(
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableBaseAssujettie
                                                .enregistrements.Where(
                                                        ba => !ba.bExclure && versements.Any(v => v.idId == ba.idVer))
                                                .ToList(), dsnControle, laDsn);
                                if (basesAssErr.Count() <= 0) break;
                                resCtrl.CibleId = basesAssErr.First().idId;
                                break;
                            }
                            // Block 79 searches base complements through the payments and their
                            // bases.
                            case "79":
                            {
                                var versements =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                                .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                                .ToList();
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    versements =
                                            versements.Where(
                                                            v => v.idCt == ControleDSN.Erreur.DeclarationContrat.idCt)
                                                    .ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements =
                                            versements.Where(
                                                            v =>
                                                                    contrats.Any(
                                                                            c =>
                                                                                    c.idId ==
                                                                                    v.idCt))
                                                    .ToList();
                                }
                                // Bases of the selected payments by idVer; excluded bases are kept
                                // here, unlike in block 78's payment path.
                                var basesAss =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableBaseAssujettie
                                                .enregistrements.Where(
                                                        ba => versements.Any(v => v.idId == ba.idVer))
                                                .ToList();
                                // Excluded base complements are never targeted.
                                var cpltBas = TrouverObjetsErreur(
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableCpltBaseAssujettie.enregistrements.Where(
                                                        c =>
                                                                c.bExclure == false &&
                                                                basesAss.Any(ba => ba.idId == c.idBa))
                                                .ToList(), dsnControle, laDsn);
                                if (cpltBas.Count() != 1) break;
                                // Only a single complement match is stored.
                                resCtrl.CibleId = cpltBas.First().idId;
                                break;
                            }
                            // Block 81 searches proportional contributions under the bases of the
                            // selected payments.
                            case "81":
                            {
                                var versements =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                                .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                                .ToList();
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    versements =
                                            versements.Where(
                                                            v => v.idCt == ControleDSN.Erreur.DeclarationContrat.idCt)
                                                    .ToList();
                                }
                                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    var contrats =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                                    .enregistrements.Where(
                                                            c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                                    .ToList();
                                    versements =
                                            versements.Where(
                                                            v =>
                                                                    contrats.Any(
                                                                            c =>
                                                                                    c.idId ==
                                                                                    v.idCt))
                                                    .ToList();
                                }
                                // Bases are linked by idVer, with no bExclure filter.
                                var basesAss3 =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableBaseAssujettie
                                                .enregistrements.Where(
                                                        ba => versements.Any(v => v.idId == ba.idVer))
                                                .ToList();
                                // Excluded proportional contributions are never targeted, and a
                                // target is set only for exactly one match.
                                var contribProps =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier
                                                        .TableCotisationProportionnelle.enregistrements
                                                        .Where(
                                                                c =>
                                                                        c.bExclure == false &&
                                                                        basesAss3.Any(ba => ba.idId == c.idBa))
                                                        .ToList(), dsnControle, laDsn);
                                if (contribProps.Count() != 1) break;
                                resCtrl.CibleId = contribProps.First().idId;
                                break;
                            }
                            case "82":
                            {
                                // Employer-level contributions hang under fund declarations of
                                // types 02, 09 and 12.
                                var declCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier.TableDeclarationCaisse
                                                .enregistrements.Where(
                                                        t =>
                                                                t.idDsn == Erreur.IdDsn &&
                                                                (t.sType == "02" || t.sType == "09" ||
                                                                        t.sType == "12"))
                                                .ToList();
                                // Contract-fund rows under those funds, linked by idDc.
                                var declCtCaisse =
                                        metierDsn.MetierAccesDonnees.ContexteDossier
                                                .TableDeclarationContratCaisse.enregistrements.Where(
                                                        dcc => declCaisse.Any(dc => dcc.idDc == dc.idId))
                                                .ToList();
                                // Establishment contributions hang under contract-fund rows by
                                // idDcc.
                                var contribErr =
                                    TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier
                                                        .TableCotisationEtablissement.enregistrements
                                                        .Where(
                                                                t =>
                                                                        declCtCaisse.Any(
                                                                                v => v.idId == t.idDcc))
                                                        .ToList(), dsnControle, laDsn);
                                // Any positive count takes the first match.
                                if (contribErr.Count() <= 0) break;
                                resCtrl.CibleId = contribErr.First().idId;
                                break;
                            }
                            // Block 85 searches every work-place row of the table, with no DSN
                            // filter.
                            case "85":
                            {
                                var lieuTravErr =
                                    TrouverObjetsErreur(metierDsn.MetierAccesDonnees.ContexteDossier.TableLieuTravail.enregistrements, dsnControle, laDsn);
                                if (lieuTravErr.Count() != 1) break;
                                // Only a single work-place match is stored.
                                resCtrl.CibleId = lieuTravErr.First().idId;
                                break;
                            }
                            case "86":
                            {
                                // A known contract narrows seniority rows to that contract;
                                // otherwise all rows are searched.
                                if (ControleDSN.Erreur.DeclarationContrat != null)
                                {
                                    // Seniority rows are tied to the contract by idDc, compared
                                    // with its idId.
                                    var ancienneteErr =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier.TableAnciennete
                                                        .enregistrements.Where(
                                                                t => t.idDc == Erreur.DeclarationContrat.idId)
                                                        .ToList(), dsnControle, laDsn);
                                    // This break leaves the whole block-86 case and skips the
                                    // assignment.
                                    if (ancienneteErr.Count() != 1) break;
                                    resCtrl.CibleId = ancienneteErr.First().idId;
                                }
                                else
                                {
                                    // Without a contract, no DSN filter applies to the seniority
                                    // rows.
                                    var ancienneteErr =
                                        TrouverObjetsErreur(metierDsn.MetierAccesDonnees.ContexteDossier.TableAnciennete.enregistrements, dsnControle, laDsn);
                                    if (ancienneteErr.Count() != 1) break;
                                    resCtrl.CibleId = ancienneteErr.First().idId;
                                }
                                break;
                            }
                            default:
                                // Unknown S21 blocks leave the method without saving anything, so
                                // no ResultatCtrl is written for them. A plain "break" here would
                                // fall through to the fallback and the save.
                                return;
                        }
                        // Reached after any S21 case that did not return.
                        break;
                    // S89 blocks search fee-beneficiary, fee and pay-title data.
                    case "S89":
                        switch (radical[2])
                        {
                            case "32": //Bénéficiaire honoraire
                            {
                                // Fee beneficiaries are read through the table's own per-DSN
                                // selector.
                                var enrBenef =
                                        TrouverObjetsErreur(
                                                metierDsn.MetierAccesDonnees.ContexteDossier
                                                        .TableBeneficiaireHonoraire.SelectEnrsParDsnId(
                                                                laDsn.Id), dsnControle, laDsn);
                                // Exactly one beneficiary match is required.
                                if (enrBenef.Count() != 1) break;
                                resCtrl.CibleId = enrBenef.First().idId;
                                break;
                            }
                            // Blocks 33, 43 and 35 share one search; each block number is also the
                            // fee type kept below.
                            case "33": //Honoraire d'un groupe/bénéficiaire avec ou sans TVA
                            case "43": //Honoraire d'un groupe/bénéficiaire avec ou sans TVA
                            case "35":
                            {
                                // ids is a deferred Select, so Count, First and the fee lookup
                                // each enumerate it anew.
                                var ids = metierDsn.MetierAccesDonnees.ContexteDossier
                                        .TableBeneficiaireHonoraire.SelectEnrsParDsnId(laDsn.Id)
                                        .Select(b => b.idId);
                                // With a single beneficiary the error is shown on it directly,
                                // whatever the fee type.
                                if (ids.Count() == 1)
                                {
                                    resCtrl.Segment = "S89.G00.32";
                                    resCtrl.CibleId =
                                            ids.First();
                                    // Breaking here skips the fee-type filter entirely.
                                    break;
                                }
                                // Fees are filtered by the block number as their type, e.g. block
                                // "35" keeps sType "35". The target is still the beneficiary, so
                                // the segment is set to S89.G00.32.
                                IEnumerable<BRIDATOEnrHonoraire> honoraires = metierDsn.MetierAccesDonnees.ContexteDossier
                                        .TableHonoraire.SelectEnrsParBeneficiaireHonoraireId(ids)
                                        .Where(h => h.sType == radical[2]).ToList();
                                // The error filter runs only when several fees remain.
                                if (honoraires.Count() > 1)
                                {
                                    honoraires = TrouverObjetsErreur(
                                            honoraires, dsnControle, laDsn);
                                }
                                // Zero fees of that type, or several left after the filter, leave
                                // CibleId at 0 and Segment unchanged.
                                if (honoraires.Count() != 1) break;
                                // Segment is switched only once a fee has been chosen.
                                resCtrl.Segment = "S89.G00.32";
                                // The fee's idBh, not its own idId, becomes the target, to match
                                // the S89.G00.32 segment set above.
                                resCtrl.CibleId = honoraires.First().idBh;
                                break;
                            }
                            // Blocks 87, 88 and 89 search pay titles whose type equals the block
                            // number.
                            case "87":
                            case "88":
                            case "89":
                            {
                                IEnumerable<BRIDATOEnrTitre> titres;
                                if (ControleDSN.Erreur.DeclarationSalarie != null)
                                {
                                    // Titles hang under an employee declaration by idDs, compared
                                    // with its idId.
                                    titres = metierDsn.MetierAccesDonnees.ContexteDossier.TableTitre.enregistrements
                                            .Where(t => t.idDs == Erreur.DeclarationSalarie.idId).ToList();
                                }
                                else
                                {
                                    // Without a known employee, the titles of every employee
                                    // declaration in this DSN are candidates.
                                    var declarationSalaries =
                                            metierDsn.MetierAccesDonnees.ContexteDossier
                                                    .TableDeclarationSalarie.enregistrements
                                                    .Where(ds => ds.idDsn == laDsn.Id).ToList();
                                    titres =
                                            metierDsn.MetierAccesDonnees.ContexteDossier.TableTitre.enregistrements
                                                    .Where(
                                                            t =>
                                                                    declarationSalaries.Any(
                                                                            ds => ds.idId == t.idDs)).ToList();
                                }
                                // Pay titles are filtered by block number as type (87, 88 or 89)
                                // before the error filter runs.
                                titres = titres.Where(t=>t.sType==radical[2]).ToList();
                                // Unlike blocks 33, 43 and 35, the error filter runs whatever the
                                // count.
                                titres = TrouverObjetsErreur(titres, dsnControle, laDsn);
                                if (titres.Count() != 1) break;
                                // Only a single title match is stored.
                                resCtrl.CibleId = titres.First().idId;
                                break;
                            }
                            default:
                                // Same as the S21 default: unknown S89 blocks return before
                                // SauverResultatCtrl, so the error is not recorded.
                                return;
                        }
                        // Leaves S89 for the fallback.
                        break;
                    default:
                        // Any structure other than S10, S20, S21 or S89 returns without saving,
                        // but only when a matching control and category were found; otherwise the
                        // method carries on to the fallback and the save.
                        return;
                }
            }

            // Without a control entry, only S21.79 gets a target of its own; every other rubric
            // goes to the fallback.
            if (dsnControle == null)
            {
                // Only S21 needs a third part here. && stops after radical[0], so "S10.G00"
                // passes, while a bare "S21" or "S21.G00" throws at radical[2].
                var radical = Erreur.Rubrique.Split('.');
                // This also covers S21.79 errors in the "bloc absent" or "sous-groupe absent"
                // category, since the category is never checked when dsnControle is null.
                if (radical[0] == "S21" && radical[2] == "79")
                {
                    // Payments are narrowed as in block 79: by the contract first, then by the
                    // employee.
                    var versements =
                            metierDsn.MetierAccesDonnees.ContexteDossier.TableVersement
                                    .enregistrements.Where(v => v.idDsn == laDsn.Id)
                                    .ToList();
                    if (ControleDSN.Erreur.DeclarationContrat != null)
                    {
                        versements =
                                versements.Where(
                                        v => v.idCt == ControleDSN.Erreur.DeclarationContrat.idCt)
                                        .ToList();
                    }
                    else if (ControleDSN.Erreur.DeclarationSalarie != null)
                    {
                        // TableContrat is read with no DSN filter, and payments are matched on
                        // idCt against its idId.
                        var contrats =
                                metierDsn.MetierAccesDonnees.ContexteDossier.TableContrat
                                        .enregistrements.Where(
                                                c => c.idSal == ControleDSN.Erreur.DeclarationSalarie.idSal)
                                        .ToList();
                        versements =
                                versements.Where(
                                        v =>
                                                contrats.Any(
                                                        c =>
                                                                c.idId ==
                                                                v.idCt)).ToList();
                    }
                    // The bases are not filtered on bExclure here.
                    var basesAss2 = metierDsn.MetierAccesDonnees.ContexteDossier.TableBaseAssujettie
                            .enregistrements.Where(
                                    ba => versements.Any(v => v.idId == ba.idVer)).ToList();
                    // Unlike the S21.79 case above, only excluded complements are kept here.
                    var cpltBas =
                            metierDsn.MetierAccesDonnees.ContexteDossier.TableCpltBaseAssujettie.enregistrements
                                    .Where(
                                            c =>
                                                    c.bExclure == true &&
                                                    basesAss2.Any(ba => ba.idId == c.idBa))
                                    .ToList();
                    // An excluded complement wins, else the first base. basesAss2.First() throws
                    // when the selected payments have no base.
                    resCtrl.CibleId = cpltBas.Count()>=1 ? cpltBas.First().idId : basesAss2.First().idId;
                }
            }
            // Fallback for any block that found no single target, including the early "break"
            // exits and the "sous-groupe absent" / "bloc absent" categories: the most specific
            // context wins, work line first, then contract, then employee. CibleId is taken as
            // unset when it is 0, so a record whose id is 0 would be overwritten here.
            if (resCtrl.CibleId == 0)
            {
                // Segment may still hold a redirect from a branch that set no target, such as
                // S21.G93.40 from blocks 40 and 62 or S21.G00.40 from block 41. Each branch below
                // overwrites it.
                if (ControleDSN.Erreur.LigneService != null)
                {
                    resCtrl.Segment = "S21.G93.40";
                    resCtrl.CibleId = ControleDSN.Erreur.LigneService.idId;
                }
                else if (ControleDSN.Erreur.DeclarationContrat != null)
                {
                    // Substring throws when Rubrique is shorter than 10 characters. A rubric
                    // inside the contract block is kept, anything else is shown as the contract
                    // block.
                    resCtrl.Segment = Erreur.Rubrique.Substring(0,"S21.G00.40".Length) == "S21.G00.40" ? Erreur.Rubrique : "S21.G00.40";
                    // For example, rubric "S21.G00.40.007" keeps its segment, while
                    // "S21.G00.51.001" is shown as "S21.G00.40".
                    resCtrl.CibleId = ControleDSN.Erreur.DeclarationContrat.idId;
                }
                else if (ControleDSN.Erreur.DeclarationSalarie != null)
                {
                    // Same rule for the employee block, with S21.G00.30 as the default segment.
                    resCtrl.Segment = Erreur.Rubrique.Substring(0, "S21.G00.30".Length) == "S21.G00.30" ? Erreur.Rubrique : "S21.G00.30";
                    // For example, "S21.G00.30.001" is kept, while "S21.G00.60.001" becomes
                    // "S21.G00.30".
                    resCtrl.CibleId = ControleDSN.Erreur.DeclarationSalarie.idId;
                }
            }
            // Saved whether or not a target was found; a CibleId of 0 means no target.
            metierDsn.MetierAccesDonnees.SauverResultatCtrl(resCtrl);

        }

        #endregion
    }
}
