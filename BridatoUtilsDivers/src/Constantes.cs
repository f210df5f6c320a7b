namespace Bridato.UtilsDivers
{
    /// <summary>Names shared by the parts that open a dossier database.</summary>
    public static class Constantes
    {
        /// <summary>Description INI of the dossier (DSN) database, read by the ORM's creerBDD/majBDD.</summary>
        public const string D_DsnIni = "D_DSN.INI";

        /// <summary>SQL script run after the tables of D_DsnIni are built.</summary>
        public const string D_DsnSql = "D_DSN.SQL";

        /// <summary>Base Jet (MS Access) du dossier, et base vide du même nom dans le répertoire des descriptions.</summary>
        public const string BaseDossierDsnJet = "D_DSN.MDB";

        /// <summary>Mot de passe de la base Jet du dossier : celui de la base vide livrée (aucun).</summary>
        public const string MdpDossierBridato = "";

        /// <summary>Base Jet (MS Access) commune standard de la paie, dans le répertoire commun.</summary>
        public const string BaseCPaieDsnJet = "C_PAIE_DSN.MDB";

        /// <summary>Caractères d'espacement autres que l'espace, écrits comme un espace dans un fichier DSN.</summary>
        public static readonly char[] ListeEspaces = { '\u00A0', '\u2000', '\u2001', '\u2002', '\u2003', '\u2004', '\u2005', '\u2006', '\u2007', '\u2008', '\u2009', '\u200A', '\u202F', '\u205F', '\u3000' };

        /// <summary>Tirets et traits d'union typographiques, écrits comme un trait d'union simple dans un fichier DSN.</summary>
        public static readonly char[] ListeTraitsUnion = { '\u2010', '\u2011', '\u2012', '\u2013', '\u2014', '\u2015', '\u2212' };
    }
}
