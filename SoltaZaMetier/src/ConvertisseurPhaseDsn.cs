/*
 * Rewrites a phase 2 DSN file as a phase 1 file in place: the file is read as an ordered list of
 * key/value segments, each segment is kept, altered, dropped or supplemented, and the result is
 * written back over the same file. ConvertirPhase2EnPhase1 makes one forward pass whose index is
 * moved ahead by lookups on a FichierDsn copy of the list; each lookup stores the found index and
 * an overrun flag, which the caller reads right after the call. Which segments survive is decided
 * by the phase 1 control list, narrowed by the declaration nature once S20.G00.05.001 is read. For
 * each contract, RetournerTableauRemunerations gathers its payment blocks (groups 50 to 52) and
 * CumulerLesVersements folds their 51 lines into per-period totals; these are spliced in before
 * the first segment past groups 40 and 41, while the input 50 to 52 lines are dropped. Removed
 * employees and unsupported codes are reported through EcrireErreur as information results tied to
 * the matched declaration.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;
using SoltaZa.Entites.Standard.Autres;

namespace SoltaZa.Metier
{
    /// <summary>
    /// Holds no state between calls: each conversion works on its own locals and its own FichierDsn
    /// instance.
    /// </summary>
    internal static class ConvertisseurPhaseDsn
    {
        /// <summary>
        /// The index i is both the loop counter and a cursor that some case handlers move forward
        /// to skip whole blocks; each such handler leaves i one before the next segment to read, so
        /// the loop's i++ lands on it. Output goes only to nouveauxSegments and the file is
        /// rewritten at the very end, so an exception part way (a key without four dot-separated
        /// parts, a non-numeric group) stops the method before the file changes.
        /// </summary>
        public static void ConvertirPhase2EnPhase1(string nomFichier, IMetierPaieAccesDonnees metierAccesDonnees)
        {
            if (!File.Exists(nomFichier)) { throw new Exception("Le fichier " + nomFichier + " n'existe pas."); }

            // Default filter until S20.G00.05.001 is read: every phase 1 control regardless of
            // nature, so segments read before the nature segment are judged by it.
            IEnumerable<DsnControle> listeDsnControle = metierAccesDonnees.RecupDsnControles().Where(t => t.Phase == 1);
            List<KeyValuePair<string, string>> nouveauxSegments = new List<KeyValuePair<string, string>>();

            IEnumerable<KeyValuePair<string, string>> listeP2 = UtilsDsn.ConvertirFichierEnTableau(nomFichier);

            // FichierDsn gets a copy of the same segments, so an index returned by its lookups is
            // also a valid position in listeP2.
            FichierDsn fic = new FichierDsn(listeP2);
            // Pending payment lines for the current contract or contracts, waiting for the loop to
            // reach their IndiceOuInserer; null when nothing is pending.
            SegmentVersementIndice segmentIndice = null;
            // True after an employee has been dropped; while it is set, payment insertion is
            // skipped, and only the next S21.G00.30.001 that passes the control filter clears it.
            bool listeCorr = false;
            // Set when a 41.001 block whose 41.003 is 99 is kept, so that block's 41.003 is left
            // out; reset at every 41.001 that reaches the switch.
            bool info70 = false;
            // Value of S20.G00.05.006, held until S20.G00.05.007 so it can be written again as
            // S20.G00.05.009; it is never copied under its own key.
            String dest = "";
            // Placeholder until S20.G00.05.004 names the declaration; Nature and NumOrdre are read
            // from it, and its Id labels every information message.
            Dsn dsn = new Dsn();

            for (int i = 0; i <= listeP2.Count() - 1; i++)
            {
                KeyValuePair<string, string> couple;
                couple = listeP2.ElementAt(i);

                // This segment is dropped outright, so it never reaches the output, the pending
                // insertion check or the filter.
                if (couple.Key == "S10.G00.00.004")
                {
                    continue;
                }
                if (couple.Key == "S20.G00.05.004")
                {
                    // Looks up the stored declaration whose NumOrdre equals this value;
                    // FirstOrDefault yields null when there is no match.
                    dsn = metierAccesDonnees.RecupDsns().Where(t => t.NumOrdre == couple.Value).FirstOrDefault();
                }

                if (couple.Key == "S20.G00.05.001")
                {
                    // The nature code replaces the filter: 04 uses UsageArretTravail, 05
                    // UsageRepriseTravail and 01 UsageMensuelle, each keeping controls marked
                    // Phase1 or Les2Phases with Phase equal to 1. Any other code leaves the
                    // previous filter in place.
                    switch (couple.Value)
                    {
                        case "04":
                            listeDsnControle = metierAccesDonnees.ContexteCommunStd.TableDsnControle.Entites.
                                    Where(t => (t.UsageArretTravail == UsageDsn.Phase1 || t.UsageArretTravail == UsageDsn.Les2Phases) && t.Phase == 1);
                            break;
                        case "05":
                            listeDsnControle = metierAccesDonnees.ContexteCommunStd.TableDsnControle.Entites.
                                Where(t => (t.UsageRepriseTravail == UsageDsn.Phase1 || t.UsageRepriseTravail == UsageDsn.Les2Phases) && t.Phase == 1);
                            break;
                        case "01":
                            listeDsnControle = metierAccesDonnees.ContexteCommunStd.TableDsnControle.Entites.
                                Where(t => (t.UsageMensuelle == UsageDsn.Phase1 || t.UsageMensuelle == UsageDsn.Les2Phases) && t.Phase == 1);
                            break;
                    }

                }

                if (!listeCorr)
                {
                    // Group and field numbers of the key, for example S21.G00.40.001 gives 40 and
                    // 1; a key without four dot-separated parts, or with non-numeric third or
                    // fourth parts, makes this throw.
                    String[] tabSegment = couple.Key.Split('.');
                    int tsegment = int.Parse(tabSegment[2]);
                    int tsegment02 = int.Parse(tabSegment[3]);

                    // At each contract start the payment lines for that contract are gathered.
                    // When two contracts find the same insertion index, they share one pending
                    // list in contract order; otherwise the new result replaces the pending one.
                    if (tsegment == 40 && tsegment02 == 1)
                    {
                        SegmentVersementIndice indiceContrat = RetournerTableauRemunerations(i, listeP2.ToList());
                        if (segmentIndice != null && segmentIndice.IndiceOuInserer == indiceContrat.IndiceOuInserer)
                        {
                            segmentIndice.ListeVersement.AddRange(indiceContrat.ListeVersement);
                        }
                        else
                        {
                            segmentIndice = indiceContrat;
                        }
                    }
                    // Pending lines are emitted before the segment at the insertion index is
                    // handled, so they sit just ahead of it in the output. IndiceOuInserer stays
                    // -1 when the scan found no group above 41, and then nothing is inserted.
                    if (segmentIndice != null && segmentIndice.IndiceOuInserer == i)
                    {
                        foreach (var couple2 in segmentIndice.ListeVersement)
                        {
                            nouveauxSegments.Add(new KeyValuePair<string, string>(couple2.Key, couple2.Value));
                        }
                        segmentIndice = null;
                    }
                }

                // A segment missing from the current control list is dropped here; the
                // S21.G00.71.002 handling further down runs whatever the filter says.
                if (listeDsnControle.Any(dc => dc.Segment == couple.Key))
                {

                    switch (couple.Key)
                    {
                        // S21.G00.20.001 is dropped even when the control list names it.
                        case "S21.G00.20.001":

                            break;
                        case "S90.G00.90.001":
                            // The total is rewritten from the output size: if 120 segments have
                            // been kept so far, the value written is 122.
                            nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, (nouveauxSegments.Count + 2).ToString()));
                            break;
                        case "S10.G00.00.006":
                            nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "PHASE1V1"));
                            break;
                        //Suppression des salariés inactifs

                        case "S21.G00.30.001":
                            // Start of an employee: clearing listeCorr here ends the skip state
                            // left by a previously dropped employee. The employee is dropped when
                            // a 40.018 is found before any code past 40.033 and its value is
                            // neither 200 nor 300; with no 40.018 in that range the employee is
                            // kept.
                            listeCorr = false;
                            String deb = "S21.G00.40.018";
                            String fin = "S21.G00.40.033";
                            KeyValuePair<string, string> coupleI = fic.ChercherSegment(i, deb, fin);
                            if (fic.IndiceDeLaDerniereRecherche > 0 && fic.DepassementDuBloc == false)
                            {
                                if (coupleI.Value != "200" && coupleI.Value != "300")
                                {
                                    int indice40018 = fic.IndiceDeLaDerniereRecherche;
                                    String strabs = "";

                                    // The employee's name parts (30.002 and 30.004) are read only
                                    // to build the information message, searched from the
                                    // employee's start. Either part may be missing.
                                    coupleI = fic.ChercherSegment(i, "S21.G00.30.002", "S21.G00.30.002");
                                    if (fic.IndiceDeLaDerniereRecherche > 0) { strabs = coupleI.Value; }
                                    coupleI = fic.ChercherSegment(i, "S21.G00.30.004", "S21.G00.30.004");
                                    if (fic.IndiceDeLaDerniereRecherche > 0) { strabs = strabs + " " + coupleI.Value; }
                                    EcrireErreur(metierAccesDonnees, dsn.Id, "le salarié " + strabs + " sera supprimer");//'V0.87
                                    // The next search starts from the 40.018; searching from the
                                    // current 30.001 would return that same segment at once.
                                    i = indice40018;

                                    deb = "S21.G00.30.001";
                                    fin = "S90.G00.90.000";
                                    // Jumps to the next employee (30.001) or to the total segment
                                    // (S90.G00.90.001, the first past the end 90000). The index is
                                    // set to one before that point so the loop's i++ lands on it.
                                    coupleI = fic.ChercherSegment(i, deb, fin);
                                    i = fic.IndiceDeLaDerniereRecherche - 1;
                                    listeCorr = true;
                                    continue;
                                }
                                else
                                {
                                    nouveauxSegments.Add(couple);
                                    break;
                                }
                            }
                            else
                            {
                                nouveauxSegments.Add(couple);
                            }
                            break;
                        case "S21.G00.60.001":
                            couple = fic.ChercherSegment(i, "S21.G00.60.001", "S21.G00.60.012");
                            // The lookup starts at i, which holds this 60.001, so it returns the
                            // current segment (block end code 60012). For an unsupported code the
                            // block is skipped: a second lookup from the next index finds the next
                            // 60.001 or the first code above 60012, and i is set one before it, so
                            // nothing of the skipped block is kept.
                            if (couple.Value == "04" || couple.Value == "05" || couple.Value == "06" || couple.Value == "99")
                            {
                                i = (fic.IndiceDeLaDerniereRecherche + 1);
                                if (dsn.Nature == "04")
                                {
                                    EcrireErreur(metierAccesDonnees, dsn.Id, "le motif de l\'arrêt pour code " + couple.Value + " n\'est pas pris en compte en phase 1");//'V0.87
                                }
                                else
                                {
                                    EcrireErreur(metierAccesDonnees, dsn.Id, "le motif de l\'arrêt pour code " + couple.Value + " n\'est pas pris en compte en phase 1");//'V0.87
                                }
                                couple = fic.ChercherSegment(i, "S21.G00.60.001", "S21.G00.60.012");
                                i = (fic.IndiceDeLaDerniereRecherche - 1);
                                break;
                            }
                            else
                            {
                                nouveauxSegments.Add(couple);
                            }
                            break;
                        case "S21.G00.63.001":

                            // Same skip pattern as the 60 block, ending past code 63003: types 50,
                            // 51 and 60 drop the whole 63 block with a message.
                            couple = fic.ChercherSegment(i, "S21.G00.63.001", "S21.G00.63.003");
                            if (couple.Value == "50" || couple.Value == "51" || couple.Value == "60")
                            {
                                i = (fic.IndiceDeLaDerniereRecherche + 1);
                                EcrireErreur(metierAccesDonnees, dsn.Id, "le type de préavis pour code " + couple.Value + " n\'est pas pris en compte en phase 1");//'V0.87

                                couple = fic.ChercherSegment(i, "S21.G00.63.001", "S21.G00.63.003");
                                i = (fic.IndiceDeLaDerniereRecherche - 1);
                                break;
                            }
                            else
                            {
                                nouveauxSegments.Add(couple);
                            }
                            break;
                        case "S21.G00.65.001":
                            // Same skip pattern for 65 blocks, ending past code 65003: codes 601
                            // to 604 and 698 drop the whole block with a message.
                            couple = fic.ChercherSegment(i, "S21.G00.65.001", "S21.G00.65.003");
                            if (couple.Value == "601" || couple.Value == "602" || couple.Value == "603" || couple.Value == "604" || couple.Value == "698")
                            {
                                i = fic.IndiceDeLaDerniereRecherche + 1;
                                EcrireErreur(metierAccesDonnees, dsn.Id, "le motif de suspension pour code " + couple.Value + " n\'est pas pris en compte en phase 1");//'V0.87
                                couple = fic.ChercherSegment(i, "S21.G00.65.001", "S21.G00.65.003");
                                i = (fic.IndiceDeLaDerniereRecherche - 1);
                                break;
                            }
                            else
                            {
                                nouveauxSegments.Add(couple);
                            }
                            break;
                        case "S21.G00.30.013":
                            if (couple.Value == "03")
                            {
                                nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "99"));
                                break;
                            }
                            else
                            {
                                nouveauxSegments.Add(couple);
                            }
                            break;
                        case "S21.G00.40.003":
                            // A 99 value is dropped here; 40.003 lines already kept can still be
                            // removed later by the 71.002 handling.
                            if (couple.Value == "99")
                            {
                                break;
                            }
                            else
                            {
                                nouveauxSegments.Add(couple);
                            }
                            break;
                        case "S21.G00.40.007":
                        case "S21.G00.41.004":
                            switch (couple.Value)
                            {
                                case "04":
                                    // For 04, the lookup finds the contract's 40.008 ahead of the
                                    // current position and reads its input value, before the
                                    // mapping below turns 64 into 99; 64 gives 05. Under
                                    // S21.G00.41.004 the lookup starts at code 41004, which is
                                    // above the 40033 end, so it overruns at once, Value is null
                                    // and 04 is kept as is.
                                    KeyValuePair<string, string> couple2 = fic.ChercherSegment(i, "S21.G00.40.008", "S21.G00.40.033");
                                    if (couple2.Value == "64")
                                    {
                                        nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "05"));
                                        break;
                                    }
                                    else
                                    {
                                        nouveauxSegments.Add(couple);
                                    }
                                    break;
                                case "70":
                                    nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "02"));
                                    break;
                                case "80":
                                    nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "99"));
                                    break;
                                case "90":
                                    nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "99"));
                                    break;
                                default:
                                    nouveauxSegments.Add(couple);
                                    break;
                            }
                            break;
                        case "S21.G00.40.008":
                        case "S21.G00.41.005":
                            switch (couple.Value)
                            {
                                case "42":
                                    nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "21"));
                                    break;
                                case "50":
                                case "51":
                                    nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "40"));
                                    break;
                                case "70":
                                case "71":
                                case "80":
                                case "64":
                                case "65":
                                    nouveauxSegments.Add(new KeyValuePair<string, string>(couple.Key, "99"));
                                    break;
                                default:
                                    nouveauxSegments.Add(couple);
                                    break;
                            }
                            break;
                        case "S21.G00.41.001":
                            info70 = false;
                            // A 41 block whose 41.003 is 99 (looked up before any code past
                            // 41.023) is dropped whole when it holds only 41.001, 41.003, 41.012
                            // and 41.021; otherwise it is kept without its 41.003. In every other
                            // case 41.001 is copied unchanged.
                            KeyValuePair<string, string> couple3 = fic.ChercherSegment(i, "S21.G00.41.003", "S21.G00.41.023");
                            int indRech = fic.IndiceDeLaDerniereRecherche;
                            if (indRech > 0 && fic.DepassementDuBloc == false)
                            {
                                if (couple3.Value == "99")
                                {
                                    string[] SegmsEvites = { "S21.G00.41.001", "S21.G00.41.003", "S21.G00.41.012", "S21.G00.41.021" };
                                    // Example: 41.001, 41.003 set to 99, 41.012, then 42.001: the
                                    // first three are in the avoided list and 42001 is at least
                                    // 41023, so the block counts as empty. A 41.002 inside the
                                    // block would make it count as not empty.
                                    if (fic.VerifierSiBlocVide(i, "S21.G00.41.001", "S21.G00.41.023", SegmsEvites))
                                    {
                                        // The search runs from the 41.003 position to the next
                                        // 41.001 or the first code above 41023, and i is set one
                                        // before it.
                                        fic.ChercherSegment(indRech, "S21.G00.41.001", "S21.G00.41.023");
                                        i = fic.IndiceDeLaDerniereRecherche - 1;
                                        continue;
                                    }
                                    else
                                    {
                                        info70 = true;
                                        nouveauxSegments.Add(couple);
                                        break;
                                    }

                                }
                            }
                            nouveauxSegments.Add(couple);
                            break;

                        case "S21.G00.41.003":
                            if (!info70)
                            {
                                nouveauxSegments.Add(couple);
                            }
                            break;

                        case "S21.G00.30.002":
                            nouveauxSegments.Add(couple);
                            // When no 30.003 appears before a code above 30003 or before the end
                            // of the list, a 30.003 is added with the 30.002 value; an existing
                            // 30.003 is left to be handled on its own turn.
                            KeyValuePair<string, string> couple4 = fic.ChercherSegment(i, "S21.G00.30.003", "S21.G00.30.003");
                            if (fic.DepassementDuBloc == true)
                            {
                                nouveauxSegments.Add(new KeyValuePair<string, string>("S21.G00.30.003", couple.Value));
                            }
                            break;

                        case "S20.G00.05.006":
                            dest = couple.Value;
                            break;

                        case "S20.G00.05.007":
                            nouveauxSegments.Add(couple);

                            // For any nature other than 01, a 05.009 follows the 05.007: it takes
                            // the held 05.006 value if one was read earlier, or else the matched
                            // declaration's NumOrdre. dest is cleared once used, so it serves only
                            // one 05.007.
                            if (dsn.Nature != "01")
                            {
                                if (!string.IsNullOrEmpty(dest))
                                {
                                    nouveauxSegments.Add(new KeyValuePair<string, string>("S20.G00.05.009", dest));
                                    dest = "";
                                }
                                else
                                {
                                    nouveauxSegments.Add(new KeyValuePair<string, string>("S20.G00.05.009", dsn.NumOrdre));
                                }
                            }
                            break;
                        default:
                            // Groups 50, 51 and 52 are dropped, read from characters 8 and 9 of
                            // the key (S21.G00.51.011 gives 51); their content reaches the output
                            // only through the lines built by RetournerTableauRemunerations.
                            if (couple.Key.Substring(8, 2) != "50" && couple.Key.Substring(8, 2) != "51" && couple.Key.Substring(8, 2) != "52")
                            {
                                nouveauxSegments.Add(couple);
                            }
                            break;
                    }
                }
                if (couple.Key == "S21.G00.71.002")
                {
                    // This check ignores the control filter: every 71.002 also produces a 71.001
                    // with the same value. For 90000, kept 40.003 lines are removed first,
                    // scanning back to the latest 40.001 in the output, so earlier contracts keep
                    // theirs; with no 40.001 kept, the scan runs to the start of the output.
                    if (couple.Value == "90000")
                    {
                        for (int j = nouveauxSegments.Count - 1; j >= 0; j--)
                        {
                            if (nouveauxSegments[j].Key == "S21.G00.40.001")
                            {
                                break;
                            }
                            if (nouveauxSegments[j].Key == "S21.G00.40.003")
                            {
                                nouveauxSegments.RemoveAt(j);
                            }
                        }
                    }
                    nouveauxSegments.Add(new KeyValuePair<string, string>("S21.G00.71.001", couple.Value));
                }
            }

            // Overwrites the input file; messages saved through EcrireErreur were stored before
            // this point.
            UtilsDsn.EcrireTableauDansFichier(nomFichier, nouveauxSegments);

        }

        #region FonctionPrivees

        /// <summary>
        /// indice40 must point at a S21.G00.40.001, whose value becomes dateContrat. The scan
        /// starts after it and runs to the next S21.G00.30.001 or the end of the list, so payment
        /// blocks later in the employee are seen even past other contracts. It returns the
        /// insertion index and the lines of every payment whose last 51.009 and 51.010 equal this
        /// contract's 40.001 value and 40.009.
        /// </summary>
        private static SegmentVersementIndice RetournerTableauRemunerations(int indice40, List<KeyValuePair<string, string>> listeP2)
        {
            bool premiere = true;
            //Segment S21.G00.40.009 Matricule interne associé au contrat de l'individu
            string numContrat = "";

            string dateContrat = "";

            // True while the current 52 block starts with the value 032; all its 52.001 to 52.004
            // lines are then left out until the next 52.001.
            bool info70 = false;
            // Set at the next 40.001; after that a 40.009 belongs to another contract and is
            // ignored.
            bool autreContrat = false;

                dateContrat = listeP2[indice40].Value;
                indice40++;

            SegmentVersementIndice segmentIndice = new SegmentVersementIndice();

            List<KeyValuePair<string, string>> listeNouveauSegments = new List<KeyValuePair<string, string>>();
            List<SegmentDetailVersements> listeVersements = new List<SegmentDetailVersements>();
            SegmentDetailVersements detailVersementCour = null;

            for (int i = indice40; i <= listeP2.Count - 1; i++)
            {
                // Only a 40.009 seen before the first group above 41 and before the next contract
                // start counts as this contract's number.
                if (listeP2[i].Key == "S21.G00.40.009" & premiere & !autreContrat)
                {
                    numContrat = listeP2[i].Value;
                }

                String[] tabSegment = listeP2[i].Key.Split('.');
                int tsegment = Convert.ToInt16(tabSegment[2]);
                int tsegment02 = Convert.ToInt16(tabSegment[3]);
                if (tsegment == 40 && tsegment02 == 1) { autreContrat = true; }

                if (tsegment == 30 && tsegment02 == 1) { break; }

                //Comme dans chaque bloc on retrouve les remunerations on indique a l'indice premiere l'indice 
                //ou les sanlaire sont deja calculé (pour les nouveaux segment a inserer).
                if (tsegment > 41 & premiere)
                {
                    // IndiceOuInserer is a position in the full list, so the main loop's index can
                    // be compared with it directly.
                    segmentIndice.IndiceOuInserer = i;
                    premiere = false;
                }

                // Only groups 50 to 52 are collected, matched on group plus field, for example
                // S21.G00.51.013 gives 51013. Each 51 or 52 line must come after a 50.001, which
                // creates detailVersementCour.
                if (tsegment >= 50 && tsegment <= 52 && tsegment != 71)
                {
                    switch (tabSegment[2] + tabSegment[3])
                    {
                        case "50001":
                            detailVersementCour = new SegmentDetailVersements();

                            detailVersementCour.DateVersement = listeP2[i];
                            listeVersements.Add(detailVersementCour);
                            break;
                        case "50002":
                            detailVersementCour.RemuFiscale = listeP2[i];
                            break;
                        case "51001":
                        case "51011":
                        case "51002":
                        case "51013":
                            detailVersementCour.DetailRemunerations.Add(listeP2[i]);
                            break;
                        case "51009":
                            // 51.009 and 51.010 are overwritten by each 51 block, so a payment is
                            // matched on the last pair it holds.
                            detailVersementCour.DateContrat = listeP2[i].Value;
                            break;
                        case "51010":
                            detailVersementCour.NumContrat = listeP2[i].Value;
                            break;

                        case "52001":
                        case "52002":
                        case "52003":
                        case "52004":
                            if (tabSegment[2] + tabSegment[3] == "52001")
                            {
                                info70 = false;
                                if (listeP2[i].Value == "032")
                                {
                                    info70 = true;
                                }

                            }
                            if (info70 == false)
                            {
                                detailVersementCour.DetailPrimes.Add(listeP2[i]);
                            }
                            break;

                    }
                }
            }


            // Payments of other contracts are skipped. With no 40.009 seen, numContrat stays
            // empty, so only payments whose NumContrat is empty match.
            foreach (var dv in listeVersements.Where(t => t.DateContrat == dateContrat && t.NumContrat == numContrat))
            {
                if (dv.NumContrat == numContrat)
                {
                    // The empty default key marks a payment with no 50.002, which is then left
                    // out; DateVersement is always set because the object is created at its
                    // 50.001.
                    if (!string.IsNullOrEmpty(dv.DateVersement.Key))
                    {
                        listeNouveauSegments.Add(dv.DateVersement);
                    }

                    if (!string.IsNullOrEmpty(dv.RemuFiscale.Key))
                    {
                        listeNouveauSegments.Add(dv.RemuFiscale);
                    }

                    // The 51 lines are replaced by their per-period totals, and the 52 lines
                    // follow unchanged.
                    foreach (var couple2 in CumulerLesVersements(dv.DetailRemunerations))
                    {
                        listeNouveauSegments.Add(couple2);
                    }

                    foreach (var par in dv.DetailPrimes)
                    {
                        listeNouveauSegments.Add(par);
                    }
                }
            }

            segmentIndice.ListeVersement = listeNouveauSegments;
            return segmentIndice;
        }

        /// <summary>
        /// Agregger les versements selon leurs types et les regrouper par dates
        /// </summary>
        /// <param name="segments50">Liste de segments contenant le details des versements</param>
        /// <returns></returns>
        private static List<KeyValuePair<string, string>> CumulerLesVersements(List<KeyValuePair<string, string>> segments50)
        {
            // prec holds the period key (DateDeb plus DateFin) of the previous entry; premier lets
            // the 51.001 that opens a window be read while any later 51.001 inside that window is
            // passed over.
            string prec = "";
            bool premier = true;
            //Renvoyer les nouveaux segments
            List<KeyValuePair<string, string>> listeNouveauSegments = new List<KeyValuePair<string, string>>();


            // On recupere les differentes rubriques
            List<SegmentRemunerationsP1> segP1Complet = new List<SegmentRemunerationsP1>();
            for (int index = 0; index < segments50.Count; index++)
            {
                KeyValuePair<string, string> part = segments50[index];
                if (part.Key == "S21.G00.51.001")
                {
                    segP1Complet.Add(new SegmentRemunerationsP1());
                    premier = true;
                    // Each 51.001 opens a window of at most four lines starting at its own
                    // position and clipped at the list end; it reads 51.001, 51.002, 51.011 and
                    // 51.013, the only 51 lines the caller stores. Montant is parsed with the
                    // invariant culture, so a dot is the decimal separator.
                    for (int i = 0; i < 4 && index + i < segments50.Count; i++)
                    {
                        int j = i + index;
                        part = segments50[j];
                        if (part.Key != "S21.G00.51.001" | premier)
                        {
                            premier = false;
                            part = segments50[j];
                            if (part.Key == "S21.G00.51.001")
                            { segP1Complet[segP1Complet.Count - 1].DateDeb = segments50[j].Value; }
                            part = segments50[j];
                            if (part.Key == "S21.G00.51.002")
                            { segP1Complet[segP1Complet.Count - 1].DateFin = segments50[j].Value; }
                            part = segments50[j];
                            if (part.Key == "S21.G00.51.011")
                            { segP1Complet[segP1Complet.Count - 1].Type = segments50[j].Value; }
                            part = segments50[j];
                            if (part.Key == "S21.G00.51.013")
                            {
                                segP1Complet[segP1Complet.Count - 1].Montant =
                                    double.Parse(segments50[j].Value, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }


            List<SegmentRemunerationsP1> segP1Cumul = new List<SegmentRemunerationsP1>();
            foreach (SegmentRemunerationsP1 remP1 in segP1Complet)
            {
                // Only consecutive entries with the same period are merged: periods A, B, A give
                // three output groups.
                if (prec != remP1.DateDeb + remP1.DateFin)
                {
                    //Si la date de versement n'est pas la meme on crée un nouveau segment
                    segP1Cumul.Add(new SegmentRemunerationsP1());
                    prec = remP1.DateDeb + remP1.DateFin;
                }
                segP1Cumul[segP1Cumul.Count - 1].DateDeb = remP1.DateDeb;
                segP1Cumul[segP1Cumul.Count - 1].DateFin = remP1.DateFin;
                // Type 001 adds to RemuBrute, 002 to SalaireBrut and 003 to SalaireRetabli; any
                // other type is read but adds nothing. Example: 001 at 1500.00, 002 at 1400.50 and
                // 001 at 100 in one period give RemuBrute 1600, SalaireBrut 1400.5 and
                // SalaireRetabli 0.
                switch (remP1.Type)
                {
                    case "001":
                        segP1Cumul[segP1Cumul.Count - 1].RemuBrute += remP1.Montant;
                        break;
                    case "002":
                        segP1Cumul[segP1Cumul.Count - 1].SalaireBrut += remP1.Montant;
                        break;
                    case "003":
                        segP1Cumul[segP1Cumul.Count - 1].SalaireRetabli += remP1.Montant;
                        break;
                }
            }

            foreach (SegmentRemunerationsP1 remP1 in segP1Cumul)
            {
                // Each group becomes six lines with 51.003 always 0.00; totals are written with
                // two decimals and a dot, so the example above gives 51.005 1600.00, 51.007
                // 1400.50 and 51.008 0.00.
                listeNouveauSegments.Add(new KeyValuePair<string, string>("S21.G00.51.001", remP1.DateDeb));
                listeNouveauSegments.Add(new KeyValuePair<string, string>("S21.G00.51.002", remP1.DateFin));
                listeNouveauSegments.Add(new KeyValuePair<string, string>("S21.G00.51.003", "0.00"));
                listeNouveauSegments.Add(new KeyValuePair<string, string>("S21.G00.51.005", remP1.RemuBrute.ToString("0.00", CultureInfo.InvariantCulture)));
                listeNouveauSegments.Add(new KeyValuePair<string, string>("S21.G00.51.007", remP1.SalaireBrut.ToString("0.00", CultureInfo.InvariantCulture)));
                listeNouveauSegments.Add(new KeyValuePair<string, string>("S21.G00.51.008", remP1.SalaireRetabli.ToString("0.00", CultureInfo.InvariantCulture)));
            }


            return listeNouveauSegments;
        }


        /// <summary>
        /// Saves an information-level control result for the declaration right away through the
        /// data access. Every message is attached to the fixed segment S00.G00.00.001, not to the
        /// segment that caused it.
        /// </summary>
        private static void EcrireErreur(IMetierPaieAccesDonnees metierAccesDonnees, long idDsn, string message)
        {
            ResultatCtrl fic = new ResultatCtrl();

            fic.DsnId = idDsn;
            fic.Msg = message;
            fic.Segment = "S00.G00.00.001";
            fic.TypeMsg = TsModeErreurCtrl.Information;

            metierAccesDonnees.SauverResultatCtrl(fic);

        }
        #endregion FonctionPrivees

        /// <summary>
        /// Copy of the segments with lookups that report their outcome through public fields. Each
        /// ChercherSegment call overwrites DepassementDuBloc and IndiceDeLaDerniereRecherche, so
        /// callers read them right after the call.
        /// </summary>
        private class FichierDsn
        {
            public bool DepassementDuBloc;
            public List<KeyValuePair<string, string>> SegmentFicDsn;
             /// <summary>
             /// Stays -1 until the first lookup; callers treat 0 or less as not found.
             /// </summary>
             public int IndiceDeLaDerniereRecherche = -1;

            public FichierDsn(IEnumerable<KeyValuePair<string, string>> fichDsn)
            {
                SegmentFicDsn = new List<KeyValuePair<string, string>>(fichDsn);
            }

            /// <summary>
            /// Walks forward from numLigne, including it, and returns the first segment whose key
            /// equals segmentAChercher. Keys are compared as numbers built from group and field,
            /// for example S21.G00.40.018 gives 40018. At the first code above finDuBloc's it
            /// stops, sets DepassementDuBloc and returns a default pair with a null key and value,
            /// storing that segment's index. The overrun test runs before the match test, so a
            /// start segment already past the end code overruns at once.
            /// </summary>
            public KeyValuePair<string, string> ChercherSegment(int numLigne, string segmentAChercher, string finDuBloc)
            {
                DepassementDuBloc = false;
                int finBlo = int.Parse(finDuBloc.Split('.')[2] + finDuBloc.Split('.')[3]);
                int i;
                for (i = numLigne; i < SegmentFicDsn.Count(); i++)
                {
                    int segini = int.Parse(SegmentFicDsn[i].Key.Split('.')[2] + SegmentFicDsn[i].Key.Split('.')[3]);
                    if (segini > finBlo && i >= numLigne)
                    {
                        IndiceDeLaDerniereRecherche = i;
                        DepassementDuBloc = true;
                        return new KeyValuePair<string, string>();
                    }
                    if (SegmentFicDsn[i].Key == segmentAChercher)
                    {
                        IndiceDeLaDerniereRecherche = i;
                        return SegmentFicDsn[i];
                    }
                }

                // At the end of the list the flag is set and the stored index is the count minus
                // three.
                DepassementDuBloc = true;
                IndiceDeLaDerniereRecherche = i - 3;
                return new KeyValuePair<string, string>();
            }

            /// <summary>
            /// Returns true when every segment from indciceDebBloc up to the next debSegment code,
            /// or up to the first code at or above finSegment's, is in segmentAEviter. It returns
            /// false at the first segment outside that list and true if the list ends first. The
            /// start segment is checked too, so debSegment must be among the avoided codes. Block
            /// start and avoided codes are compared as group-plus-field strings; the end is
            /// compared numerically.
            /// </summary>
            public bool VerifierSiBlocVide(int indciceDebBloc, string debSegment, string finSegment, string[] segmentAEviter)
            {
                string finB = finSegment.Split('.')[2] + finSegment.Split('.')[3];
                string debB = debSegment.Split('.')[2] + debSegment.Split('.')[3];
                bool SegmentSupprimer = false;
                for (int i = indciceDebBloc; i < SegmentFicDsn.Count(); i++)
                {
                    string segini = SegmentFicDsn[i].Key.Split('.')[2] + SegmentFicDsn[i].Key.Split('.')[3];

                    if (i > indciceDebBloc && segini == debB)
                    {
                        return true;
                    }
                    if (int.Parse(segini) >= int.Parse(finB))
                    {
                        return true;
                    }
                    SegmentSupprimer = false;
                    foreach (var segmAEvit in segmentAEviter)
                    {
                        if (segini == segmAEvit.Split('.')[2] + segmAEvit.Split('.')[3])
                        {
                            SegmentSupprimer = true;
                        }
                    }

                    if (SegmentSupprimer == false)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// A contract's payment lines for output and the index to insert them at; IndiceOuInserer
        /// -1 means no insertion point was found.
        /// </summary>
        private class SegmentVersementIndice
        {
            public List<KeyValuePair<string, string>> ListeVersement = new List<KeyValuePair<string, string>>();
            public int IndiceOuInserer = -1;
        }

        /// <summary>
        /// One payment, opened at 50.001; DateContrat and NumContrat come from its 51.009 and
        /// 51.010 and decide which contract receives it. The empty default keys mark 50.001 and
        /// 50.002 as not yet read.
        /// </summary>
        private class SegmentDetailVersements
        {
            public KeyValuePair<string, string> DateVersement = new KeyValuePair<string, string>("", "");
            public KeyValuePair<string, string> RemuFiscale = new KeyValuePair<string, string>("", "");
            public List<KeyValuePair<string, string>> DetailRemunerations = new List<KeyValuePair<string, string>>();
            public List<KeyValuePair<string, string>> DetailPrimes = new List<KeyValuePair<string, string>>();
            public string DateContrat = "";
            public string NumContrat = "";
        }

        /// <summary>
        /// Montant and Type describe one 51 entry read in CumulerLesVersements; RemuBrute,
        /// SalaireBrut and SalaireRetabli are filled only on the per-period totals.
        /// </summary>
        private class SegmentRemunerationsP1
        {
            public double Montant;
            public double RemuBrute;
            public double SalaireBrut;
            public double SalaireRetabli;
            public string DateDeb = "";
            public string DateFin = "";
            public string Type = "";
        }
    }
}
