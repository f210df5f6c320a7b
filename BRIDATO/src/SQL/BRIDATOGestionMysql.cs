/*
 * Parameter holders for backup and restore: the base class carries the database name and file mode
 * shared by both, the save variant adds a target directory and file name, and the restore variant
 * adds the source file.
 */
using BRIDATO;
using BRIDATO.Log;
using BRIDATO.Util;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using static BRIDATO.SQL.BRIDATODescriptionModele;
using static BRIDATO.SQL.BRIDATOOutilsMySql;
using static BRIDATO.SQL.BRIDATOBddMySQLCnx;
using static BRIDATO.SQL.BRIDATOBddCnx;

namespace BRIDATO.SQL
{
    public class BRIDATOOutilsMySqlFiltre
    {
        public string nomBase;
        public BRIDATOEnumMode mode;
    }

    public class BRIDATOOutilsMySqlFiltreSauvegarde : BRIDATOOutilsMySqlFiltre
    {
        public DirectoryInfo repertoire;
        public string fichierDestination;
    }
    public class BRIDATOOutilsMySqlFiltreRestauration : BRIDATOOutilsMySqlFiltre 
    {
        public FileInfo fichier;
    }
}
