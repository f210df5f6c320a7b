using System.Text;

namespace Bridato.UtilsDivers
{
    public static class StringBuilderExtension
    {
        /// <summary>Remplace chacun des caractères donnés par le même caractère ; renvoie le tampon pour enchaîner.</summary>
        public static StringBuilder ReplaceMany(this StringBuilder tampon, char[] caracteres, char remplacement)
        {
            foreach (char c in caracteres)
            {
                tampon.Replace(c, remplacement);
            }
            return tampon;
        }
    }
}
