using System.Linq;

namespace Bridato.UtilsDivers
{
    public static class ObjetExtension
    {
        /// <summary>Vrai si la valeur est l'une de celles données, ex. nature.In("01", "07").</summary>
        public static bool In<T>(this T valeur, params T[] liste)
        {
            return liste.Contains(valeur);
        }
    }
}
