/*
 * Wraps the edition engine in the native library, built from a MySQL dossier database and a MySQL
 * common database; creation failures are raised as exceptions.
 */
namespace SoltaZa.Metier.Editions
{
    internal class MoteurEditionMySql : MoteurEdition
    {
        public MoteurEditionMySql(string rsCabinet, string repertoireCde,
           string srvDossier, string bddDossier, string utilDossier, string mdpDossier,
           string srvCommun, string bddCommun, string utilCommun, string mdpCommun)
        {
            // A non-zero return means creation failed; the library's error message is then thrown.
            if (CreerMoteurEditionMySql(rsCabinet, repertoireCde, srvDossier, bddDossier, utilDossier,
                mdpDossier, srvCommun, bddCommun, utilCommun, mdpCommun, out this.adrMoteur) != 0)
            {
                RenvoyerException("CreerMoteurEditionMySql");
            }
        }
    }
}
