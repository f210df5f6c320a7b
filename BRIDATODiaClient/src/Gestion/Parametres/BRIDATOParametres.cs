using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion.Parametres
{
    /// <summary>
    /// Paramètres web de la base DiaClient (tables PARAMETRE et MODELE_PARAM) : les mêmes tables et
    /// la même API que les paramètres d'iPaie, dont elle reprend le code.
    /// </summary>
    public class BRIDATOParametres : BRIDATO.iPaie.Gestion.BRIDATOParametres
    {
        public BRIDATOParametres(BRIDATOBddCnx cnx) : base(cnx) { }
    }
}
