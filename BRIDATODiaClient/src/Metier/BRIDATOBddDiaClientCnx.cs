using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Connexion à la base DiaClient : la connexion MySQL, plus le collaborateur connecté (son code
    /// est le login MySQL), le dossier en cours et les paramètres web.
    /// </summary>
    public class BRIDATOBddDiaClientCnx : BRIDATOBddMySQLCnx
    {
        /// <summary>
        /// Interrupteurs de la gestion de maintenance et de la vue de sécurité créées à la connexion.
        /// Aucune des deux n'a de code ici : les appelants les coupent, rien ne les lit.
        /// </summary>
        private bool bGestionMaintenance = true;
        private bool bCreationVueSecurite = true;

        /// <summary>Dossier en cours : null tant que changeDossierCourant n'en a pas trouvé un.</summary>
        public BRIDATOEnrAdresse adresseEnCours { get; private set; }

        /// <summary>Collaborateur connecté : null si le login n'est pas un code collaborateur.</summary>
        public BRIDATOEnrCollab collabEnCours { get; private set; }

        /// <summary>Paramètres web de la base : null tant que la connexion n'est pas faite.</summary>
        public BRIDATOParametres parametresWeb { get; private set; }

        public BRIDATOBddDiaClientCnx() : base() { }

        /// <summary>
        /// Connexion MySQL, puis chargement du collaborateur du login et des paramètres web.
        /// </summary>
        public override bool Connect(string psUser, string psPass, string psServeur, string psBase, bool log = true)
        {
            bool retour = base.Connect(psUser, psPass, psServeur, psBase, log);
            if (retour)
            {
                adresseEnCours = null;
                collabEnCours = new BRIDATOMetierCollab(this).getCollab(psUser);
                parametresWeb = new BRIDATOParametres(this);
            }
            return retour;
        }

        /// <summary>
        /// Fait du dossier adrid le dossier en cours (null s'il n'existe pas).
        /// </summary>
        public void changeDossierCourant(long adrid)
        {
            adresseEnCours = new BRIDATOTableAdresse(this).SelectUnEnregistrement(adrid);
        }

        public void desactiveGestionMaintenance()
        {
            bGestionMaintenance = false;
        }

        public void desactiveCreationVueSecurité()
        {
            bCreationVueSecurite = false;
        }

        /// <summary>
        /// Relit depuis la base les informations de l'espace client que tient la connexion : le
        /// collaborateur connecté et le dossier en cours.
        /// </summary>
        public void majInfoDiaEspaceClient()
        {
            if (collabEnCours != null) collabEnCours = new BRIDATOMetierCollab(this).getCollab(collabEnCours.sCode);
            if (adresseEnCours != null) changeDossierCourant(adresseEnCours.idId);
        }
    }
}
