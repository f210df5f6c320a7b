namespace Bridato.UtilsDivers
{
    /// <summary>Names shared by the parts that open a dossier database.</summary>
    public static class Constantes
    {
        /// <summary>Description INI of the dossier (DSN) database, read by the ORM's creerBDD/majBDD.</summary>
        public const string D_DsnIni = "D_DSN.INI";

        /// <summary>SQL script run after the tables of D_DsnIni are built.</summary>
        public const string D_DsnSql = "D_DSN.SQL";
    }
}
