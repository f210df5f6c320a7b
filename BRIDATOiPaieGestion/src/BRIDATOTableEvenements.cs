/*
 * Reads, counts and saves EVENEMENTS records, building WHERE fragments that
 * SQLSelectEnregistrements runs to fill the inherited enregistrements array. Every method that
 * returns records passes them through affectebAllDayMatinApresMidi, which fills empty hours with
 * "0000"/"2359" and sets plage, debut and fin by comparing the stored hours with the activity's
 * theoretical schedule from BRIDATOTableHeures_theorique. The save works the other way: it turns a
 * chosen plage into concrete hours taken from that same schedule, then validates and stores, and
 * reclassifies the saved record. The save and the classification therefore both depend on the same
 * theoretical schedule for the event's activity and weekday.
 */
using BRIDATO.iPaie.Gestion;
using BRIDATO.Util;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.iPaie.Gestion {
    internal class BRIDATOTableEvenements : BRIDATOTable<BRIDATOEnrEvenements> {

        /// <summary>
        /// A call with only a connection binds to the public constructor; the internal one is
        /// chosen only when barchive is passed explicitly.
        /// </summary>
        public BRIDATOTableEvenements(BRIDATOBddCnx bddcnx) : base(bddcnx) { } internal BRIDATOTableEvenements(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #region TableLiee

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrEvenements); }

        /// <summary>
        /// 'activites' matches the name in the foreign-key attribute on
        /// BRIDATOEnrEvenements.oActivite; Cast throws InvalidCastException if the linked list
        /// holds another type.
        /// </summary>
        public BRIDATOEnrActivite[] activites { get { return getArrayTableLie("activites").Cast<BRIDATOEnrActivite>().ToArray(); } }

        public BRIDATOEnrMotif_abs[] motif_abs { get { return getArrayTableLie("motif_abs").Cast<BRIDATOEnrMotif_abs>().ToArray(); } }


        #endregion     

        #region Methode basique Table  

        /// <summary>
        /// Recupération d'un évènement par son Id
        /// </summary>
        /// <param name="eveId"></param>
        /// <returns></returns>
        public BRIDATOEnrEvenements recupEvenement(long eveId)
        {
            // The key is appended as a number; since EVTS_ID is the key at most one row matches,
            // and the method returns that row after classification or null when none is found.
            SQLSelectEnregistrements("EVENEMENTS.EVTS_ID=" + eveId
            );
            if (premierEnregistrementExist())
                return this.affectebAllDayMatinApresMidi(enregistrements)[0];
            else
                return null;
        }

        /// <summary>
        /// Recupération des évènements par période
        /// </summary>
        /// <param name="filtreEvenements"></param>
        /// <returns></returns>
        public BRIDATOEnrEvenements[] recupEvenements(BRIDATOFiltreEvenements filtreEvenements) {
            // The constant "1" is the first term of the WHERE clause and the filter fragment built
            // for the connection's current period is appended after it; the cast throws if cnx is
            // not a BRIDATOBddiPaieCnx.
            SQLSelectEnregistrements("1" + filtreEvenements.ToSqlQuery(((BRIDATOBddiPaieCnx)cnx).PeriodeEnCours,cnx));
            return affectebAllDayMatinApresMidi(enregistrements);
        }

        /// <summary>
        /// Selects events for the given activities whose state is 1 or 2 and whose start date is
        /// strictly before dateDeb, compared as a yyyyMMdd value.
        /// </summary>
        public BRIDATOEnrEvenements[] recupEvenementsEnAnomalies(DateTime dateDeb, BRIDATOEnrActivite[] activites)
        {
            string debut_string = dateDeb.ToString("yyyyMMdd");

            string montrerle_activite = outilSQL.construitConditionIn(activites.Select(T => T.idId).ToArray(), string.Format("EVENEMENTS.ACT_ID"));

            string rq = "";

            rq += " ( " + montrerle_activite + " ) ";
            rq += "  AND (EVTS_I_ETAT = 1 OR EVTS_I_ETAT = 2) AND (EVTS_DATE_DEB < " + debut_string + " )";

            SQLSelectEnregistrements(rq);

            // The guard skips classification when nothing was found; classification updates the
            // records in place, so the array returned is the classified one.
            if (enregistrements != null && enregistrements.Length != 0)
                this.affectebAllDayMatinApresMidi(enregistrements);
            return enregistrements;
        }


        /// <summary>
        /// Sauvegarde et réaffectation des classes enfants
        /// </summary>
        /// <param name="evenement"></param>
        /// <returns type="BRIDATOEnrEvenements"></returns>
        public override BRIDATOEnrEvenements SauvegardeEnregistrement(BRIDATOEnrEvenements evenement)
        {
            {
                // Si l'heure de fin est inférieure à l'heure de debut..
                DateTime jour_heureDeb = BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb + evenement.hHeureDeb, BRIDATODate.Format.YYYYMMDD_HH24MI);
                DateTime jour_heureFin = BRIDATODate.DateChaineVersDateTime(evenement.dDateFin + evenement.hHeureFin, BRIDATODate.Format.YYYYMMDD_HH24MI);
                // The order check runs on the hours as received, before plage rewrites them; an
                // end equal to the start passes.
                if (jour_heureDeb > jour_heureFin)
                    throw (new BRIDATOException("La date de début ne peut pas être postérieure à la date de fin."));
                // Si l'evenement dure toute la journee
                if (evenement.plage == BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE)
                {
                    // This exact pair is what affectebAllDayMatinApresMidi recognises as a whole
                    // day; the dates are left as given, so a whole-day event can span several
                    // days.
                    evenement.hHeureDeb = "0000";
                    evenement.hHeureFin = "2359";
                }
                else if (evenement.plage != BRIDATOEnumEvenementsPlage._SAISIE_LIBRE)
                {

                    // For a morning or afternoon event the theoretical schedule of its activity is
                    // looked up for the weekday of the start date, as returned by DateversJour.
                    var tableHeures = new BRIDATOTableHeures_theorique(this.cnx);
                    var ListeHorairesTheoriques = tableHeures.recupHorairesTheoriques(new[] { evenement.oActivite });

                    int jourDate = BRIDATODate.DateversJour(
                        BRIDATODate.DateChaineVersDateTime(
                                evenement.dDateDeb
                                , BRIDATODate.Format.YYYYMMDD
                        )
                    );

                    var heuretheo = ACDiPaieFonctions.trouveHeureTheorique(
                        ListeHorairesTheoriques,
                        jourDate,
                        evenement.oActivite);

                    // Morning and afternoon events cover a single day, so the end date is forced
                    // to the start date whatever was entered.
                    evenement.dDateFin = evenement.dDateDeb;

                    // Si le matin>>                
                    if (evenement.plage == BRIDATOEnumEvenementsPlage._MATIN)
                    {
                        // The schedule hours go through the HH24MI setter check, so a malformed
                        // schedule hour throws here before anything is saved.
                        evenement.hHeureDeb = heuretheo.hHeureAmDeb;
                        evenement.hHeureFin = heuretheo.hHeureAmFin;
                    }
                    // Si l'après midi>>     
                    else if (evenement.plage == BRIDATOEnumEvenementsPlage._APRES_MIDI)
                    {
                        evenement.hHeureDeb = heuretheo.hHeurePmDeb;
                        evenement.hHeureFin = heuretheo.hHeurePmFin;
                    }
                }

                // These checks run after the hours and end date have been rewritten, so a rejected
                // event object is already modified when the exception is raised.
                if (evenement.oMotif_abs == null || string.IsNullOrEmpty(evenement.oMotif_abs.sCode))
                {
                    throw new BRIDATOException("Vous ne pouvez pas créer d'événement sans motif.");
                }
                if (evenement.oActivite == null || evenement.oActivite.idId <= 0)
                {
                    throw new BRIDATOException("Vous ne pouvez pas créer d'événement sans le lier à une activité.");
                }

                // The saved record is wrapped in a one-element array so it is classified exactly
                // like a record read from the table.
                return this.affectebAllDayMatinApresMidi(new[] { base.SauvegardeEnregistrement(evenement) }).FirstOrDefault();
            }
        }



        #endregion


        public long recupiNbEvenements(BRIDATOFiltreEvenements filtreEvenements)
        {
            // Builds the same WHERE clause as recupEvenements, so the count matches the number of
            // records that method returns for the same filter.
            return SQLCompte("1" + filtreEvenements.ToSqlQuery(((BRIDATOBddiPaieCnx)cnx).PeriodeEnCours,cnx));
        }

        #region Mise à jour debut fin plage

        /// <summary>
        /// Ajuste les événements dans le cas de "journée entière".
        /// </summary>
        /// <param name="evenements"></param>
        /// <returns></returns>
        private BRIDATOEnrEvenements[] affectebAllDayMatinApresMidi(BRIDATOEnrEvenements[] evenements)
        {
            // An empty array is returned unchanged; a null array would throw on Length.
            if (evenements.Length != 0)
            {
                foreach (BRIDATOEnrEvenements enregevenement in evenements)
                {
                    // The fill goes through the property setters, so a record read with empty
                    // hours comes back with those fields recorded as modified.
                    if (enregevenement.hHeureDeb == "") enregevenement.hHeureDeb = "0000";
                    if (enregevenement.hHeureFin == "") enregevenement.hHeureFin = "2359";

                    // c'est le cas journée entière.
                    if (enregevenement.hHeureDeb == "0000" && enregevenement.hHeureFin == "2359")
                    {
                        // A whole day is recognised only by the exact pair "0000"–"2359", whatever
                        // the dates, and such events skip the schedule lookup below.
                        enregevenement.plage = BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE;
                        enregevenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                        enregevenement.fin = BRIDATOEnumEvenementsDebutFin._PM;
                        continue;
                    }

                    // The theoretical schedule is queried again for each event that is not a whole
                    // day.
                    BRIDATOTableHeures_theorique tableHeures = new BRIDATOTableHeures_theorique(this.cnx);
                    var tabHeures = tableHeures.recupHorairesTheoriques(new[] { enregevenement.oActivite });

                    DateTime heureDeb = BRIDATODate.DateChaineVersDateTime(
                            enregevenement.dDateDeb + enregevenement.hHeureDeb
                            , BRIDATODate.Format.YYYYMMDD_HH24MI
                    );

                    var heuretheoDebut = ACDiPaieFonctions.trouveHeureTheorique(
                        tabHeures, BRIDATODate.DateversJour(heureDeb), enregevenement.oActivite);

                    // A schedule hour of "0000" is treated as unset: the morning end falls back to
                    // "1200" and the afternoon start to "1400".
                    var debut_amfin_timespan = heuretheoDebut.hHeureAmFin != "0000"
                        ? BRIDATOHeure.HeureToTimeSpan(
                            heuretheoDebut.hHeureAmFin,
                            BRIDATOHeure.Format.HH24MI
                        )
                        : BRIDATOHeure.HeureToTimeSpan(
                            "1200",
                            BRIDATOHeure.Format.HH24MI
                        ); // Valeur par défaut

                    var debut_pmdeb_timespan = heuretheoDebut.hHeurePmDeb != "0000"
                        ? BRIDATOHeure.HeureToTimeSpan(
                            heuretheoDebut.hHeurePmDeb,
                            BRIDATOHeure.Format.HH24MI
                        )
                        : BRIDATOHeure.HeureToTimeSpan(
                            "1400",
                            BRIDATOHeure.Format.HH24MI
                        ); // Valeur par défaut

                    // si l'heure de debut de l'evenement est inferieure à l'heure de l'amFin théorique.
                    if (heureDeb.TimeOfDay < debut_amfin_timespan)
                    {
                        // With a morning end of 1200 and an afternoon start of 1400, a start at
                        // 0830 gives AM and one at 1500 gives PM; a start at 1300 sets neither
                        // here and is settled by the block below.
                        enregevenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                    }
                    // si l'heure de debut de l'evenement est suppeérieur ou egale à l'heure de pmdeb théorique.
                    if (heureDeb.TimeOfDay >= debut_pmdeb_timespan)
                    {
                        enregevenement.debut = BRIDATOEnumEvenementsDebutFin._PM;
                    }

                    DateTime heureFin = BRIDATODate.DateChaineVersDateTime(
                            enregevenement.dDateFin + enregevenement.hHeureFin
                            , BRIDATODate.Format.YYYYMMDD_HH24MI
                    );

                    // The end is compared with the schedule for the end date's weekday, which may
                    // differ from the start day's for a multi-day event.
                    var heuretheoFin = ACDiPaieFonctions.trouveHeureTheorique(tabHeures, BRIDATODate.DateversJour(heureFin), enregevenement.oActivite);

                    var amfin_timespan = heuretheoFin.hHeureAmFin != "0000"
                        ? BRIDATOHeure.HeureToTimeSpan(
                            heuretheoFin.hHeureAmFin,
                            BRIDATOHeure.Format.HH24MI
                        )
                        : BRIDATOHeure.HeureToTimeSpan(
                            "1200",
                            BRIDATOHeure.Format.HH24MI
                        ); // Valeur par défaut

                    var pmdeb_timespan = heuretheoFin.hHeurePmDeb != "0000"
                        ? BRIDATOHeure.HeureToTimeSpan(
                            heuretheoFin.hHeurePmDeb,
                            BRIDATOHeure.Format.HH24MI
                        )
                        : BRIDATOHeure.HeureToTimeSpan(
                            "1400",
                            BRIDATOHeure.Format.HH24MI
                        ); // Valeur par défaut

                    // si l'heure de fin de l'evenement est inferieure ou egale à l'heure de amfin theorique.
                    if (heureFin.TimeOfDay <= amfin_timespan)
                    {
                        // The end bounds are the reverse of the start's: an end at 1200 with
                        // morning end 1200 is AM, but an end at exactly 1400 with afternoon start
                        // 1400 is neither and keeps its previous fin.
                        enregevenement.fin = BRIDATOEnumEvenementsDebutFin._AM;
                    }
                    // si l'heure de fin de l'evenement est supperieure à l'heure de pmdeb theorique.
                    if (heureFin.TimeOfDay > pmdeb_timespan)
                    {
                        enregevenement.fin = BRIDATOEnumEvenementsDebutFin._PM;
                    }

                    // Le cas où c'est plage libre.
                    if (debut_amfin_timespan <= heureDeb.TimeOfDay && heureDeb.TimeOfDay < debut_pmdeb_timespan)
                    {
                        // A start falling between morning end and afternoon start: on the same
                        // day, 1300–1600 gives PM/PM and 1300–1330 gives AM/AM with the 1200/1400
                        // schedule; across days only the start becomes PM.
                        if (heureDeb.Date == heureFin.Date)
                        {
                            if (heureFin.TimeOfDay > debut_pmdeb_timespan)
                            {
                                enregevenement.debut = BRIDATOEnumEvenementsDebutFin._PM;
                                enregevenement.fin = BRIDATOEnumEvenementsDebutFin._PM;
                            }
                            else
                            {
                                enregevenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                                enregevenement.fin = BRIDATOEnumEvenementsDebutFin._AM;
                            }
                        }
                        else
                        {
                            enregevenement.debut = BRIDATOEnumEvenementsDebutFin._PM;
                        }
                    }

                    // Free entry is the default, upgraded only for a single-date event whose hours
                    // equal the schedule strings exactly; with a morning of 0800–1200, an event
                    // 0800–1200 gets AM/AM and becomes MATIN, and with an afternoon of 1400–1800,
                    // an event 1400–1800 gets PM/PM and becomes APRES_MIDI.
                    enregevenement.plage = BRIDATOEnumEvenementsPlage._SAISIE_LIBRE;
                    if (enregevenement.dDateDeb == enregevenement.dDateFin)
                    {
                        if (enregevenement.debut == BRIDATOEnumEvenementsDebutFin._AM
                        && enregevenement.fin == BRIDATOEnumEvenementsDebutFin._AM)
                        {
                            if (enregevenement.hHeureDeb == heuretheoDebut.hHeureAmDeb
                            && enregevenement .hHeureFin == heuretheoDebut.hHeureAmFin)
                            {
                                enregevenement.plage = BRIDATOEnumEvenementsPlage._MATIN;
                            }
                        }

                        if (enregevenement.debut == BRIDATOEnumEvenementsDebutFin._PM
                        && enregevenement.fin == BRIDATOEnumEvenementsDebutFin._PM)
                        {
                            if (enregevenement.hHeureDeb == heuretheoDebut.hHeurePmDeb
                            && enregevenement.hHeureFin == heuretheoFin.hHeurePmFin)
                            {
                                enregevenement.plage = BRIDATOEnumEvenementsPlage._APRES_MIDI;
                            }
                        }
                    }
                }
            }
            // The same array is returned, its records changed in place.
            return evenements;
        }

        #endregion
    }
}
