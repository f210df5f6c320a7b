using System;

namespace Bridato.UtilsDivers
{
    public static class DoubleExtension
    {
        /// <summary>Arrondi monétaire : deux décimales, le demi-centime arrondi en s'éloignant de zéro (0.005 donne 0.01).</summary>
        public static double ArrondiMonnetaire(this double montant)
        {
            return Math.Round(montant, 2, MidpointRounding.AwayFromZero);
        }
    }
}
