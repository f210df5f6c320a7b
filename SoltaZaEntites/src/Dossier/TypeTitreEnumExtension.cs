namespace SoltaZa.Entites.Dossier
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Classe qui implement
    /// </summary>
    [ComVisible(false)]
    public static class TypeTitreEnumExtension
    {
        /// <summary>
        /// converti en chaine l'enum
        /// </summary>
        /// <param name="t">valeur de l'enum</param>
        /// <returns>chaine valeur du type de titre courant</returns>
        public static string EnChaine(this TypeTitreEnum t) => $"{(int)t:00}";

        /// <summary>
        /// retourne l'enum suivant la valeur passée ou une exception dans le cas
        /// ou la valeur n'est pas gérée
        /// 
        /// actions gratuitess = 87
        /// stock options = 88
        /// bspce=89
        /// </summary>
        /// <param name="s">valeur du type de titre</param>
        /// <returns>enum converti</returns>
        public static TypeTitreEnum ToTypeTitreEnum(this string s)
        {
            // Only the exact strings "87", "88" and "89" are accepted; null, "087" or " 87" fall
            // to default and throw, so reading TypeEnum throws whenever TypeTitre is unset.
            switch (s)
            {
                case "87":
                    return TypeTitreEnum.ActionGratuite;
                case "88":
                    return TypeTitreEnum.StockOptions;
                case "89":
                    return TypeTitreEnum.Bspce;
                default:
                    // A plain Exception is thrown, so callers cannot catch this case by a narrower
                    // type.
                    throw new Exception($"{s} n'est pas un type de titre valide");
            }
        }
    }
}
