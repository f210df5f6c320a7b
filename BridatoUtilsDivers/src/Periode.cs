using System;

namespace Bridato.UtilsDivers
{
    /// <summary>Période de dates (bornes incluses) ; une borne null est ouverte.</summary>
    public class Periode
    {
        public DateTime? Debut { get; private set; }

        public DateTime? Fin { get; private set; }

        public Periode(DateTime? debut, DateTime? fin)
        {
            Debut = debut?.Date;
            Fin = fin?.Date;
        }

        /// <summary>Le mois entier : du 1er au dernier jour.</summary>
        public Periode(int annee, int mois)
        {
            Debut = new DateTime(annee, mois, 1);
            Fin = Debut.Value.AddMonths(1).AddDays(-1);
        }

        /// <summary>Vrai si la date est dans la période.</summary>
        public bool Contenir(DateTime date)
        {
            return (Debut == null || Debut <= date.Date) && (Fin == null || date.Date <= Fin);
        }

        /// <summary>Vrai si la période a au moins un jour en commun avec celle allant de debut à fin (bornes null ouvertes).</summary>
        public bool Chevaucher(DateTime? debut, DateTime? fin)
        {
            return Chevaucher(new Periode(debut, fin));
        }

        /// <summary>Vrai si les deux périodes ont au moins un jour en commun.</summary>
        public bool Chevaucher(Periode autre)
        {
            return (Fin == null || autre.Debut == null || autre.Debut <= Fin)
                && (autre.Fin == null || Debut == null || Debut <= autre.Fin);
        }
    }
}
