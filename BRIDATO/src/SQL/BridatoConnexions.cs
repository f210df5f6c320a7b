using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BRIDATO.SQL;

namespace BRIDATO.SQL
{
    class BridatoBddMySqlConnexion : BRIDATOBddMySQLCnx
    {
        /// <summary>
        /// Tells whether the key must be generated on insert: LOG, LOG_CLES and WEBLOG never take
        /// this path, other tables only when the key is an Int64 equal to 0.
        /// </summary>
        public override bool isAzUUID(BRIDATOAttributTableBdd shema, object champClePrimaire)
        {
            // Pour les tables LOG, on force à utiliser la génération automatique d'ids
            if (shema.sNomTable == "LOG")
                return false;
            if (shema.sNomTable == "LOG_CLES")
                return false;
            if (shema.sNomTable == "WEBLOG")
                return false;

            // Pour les autres tables, la génération automatique d'ids s'applique uniquement si la clé primaire est un entier long et de valeur 0
            if ((champClePrimaire is Int64) && ((Int64)champClePrimaire) == 0)
                return true;

            return false;
        }
    }

    public static class BridatoEntityExtension
    {
        public static string NomTable(this Type t)
        {
            // Throws if the type carries no BRIDATOAttributTableBdd.
            return ((BRIDATOAttributTableBdd)Attribute.GetCustomAttributes(t).Where(a => a.GetType() == typeof(BRIDATOAttributTableBdd)).First()).sNomTable;
        }
        public static string NomChamp(this Type t, string nomProperty)
        {
            // Looks up the "private_" backing field of the property; a missing field or attribute
            // makes the lookup throw.
            return ((BRIDATOAttributRubriqueBdd)Attribute.GetCustomAttributes(t.GetField("private_" + nomProperty, BindingFlags.Instance | BindingFlags.NonPublic)).Where(a => a.GetType() == typeof(BRIDATOAttributRubriqueBdd)).First()).sNomRubrique;
        }
        public static string ChampPourRequete(this Type t, string nomProperty)
        {
            string nomTable = NomTable(t);
            string NomChamp = BridatoEntityExtension.NomChamp(t, nomProperty);

            return nomTable + "." + NomChamp;
        }
        public static string CleExternePourRequete(this Type t, string nomProperty)
        {
            return ((BRIDATOAttributCleExterneBdd)Attribute.GetCustomAttributes(t.GetField("private_" + nomProperty, BindingFlags.Instance | BindingFlags.NonPublic)).Where(a => a.GetType() == typeof(BRIDATOAttributCleExterneBdd)).First()).sNomRubriqueLocal;
        }
    }

    /// <summary>
    /// Business context owning at most one connection at a time, with hooks run around a structure
    /// upgrade.
    /// </summary>
    public abstract class ContexteDonnees : BRIDATOMetier, IDisposable
    {
        readonly bool disposeCnx;

        public ContexteDonnees(bool disposeCnx)
        {
            this.disposeCnx = disposeCnx;
        }
        /// <summary>
        /// A connection passed in belongs to the caller and is never disposed by this context.
        /// </summary>
        public ContexteDonnees(BRIDATOBddCnx cnx) : base(cnx)
        {
            this.disposeCnx = false;
        }
        /// <summary>
        /// The finalizer may run after the connection was already collected; it only releases the
        /// connection when the context owns it.
        /// </summary>
        ~ContexteDonnees()
        {
            this.InternalDispose();
        }
        public void Dispose()
        {
            this.InternalDispose();
            GC.SuppressFinalize(this);
        }
        void InternalDispose()
        {
            if (this.disposeCnx && this.cnx != null)
                this.cnx.Dispose();
        }
        /// <summary>
        /// Attaching a second connection without ClearConnexion first is refused.
        /// </summary>
        internal void SetConnexion(BRIDATOBddCnx newCnx)
        {
            if (this.cnx != null)
                throw new Exception("Ce contexte est déjà liée à une connexion.");

            this.cnx = newCnx;
        }
        internal void ClearConnexion()
        {
            // Drops the reference without disposing the connection.
            this.cnx = null;
        }

        public abstract void ExecuterScriptDossierAvantMiseAJour();
        /// <summary>
        /// Receives the version read before the upgrade so the script can tell which steps to
        /// apply.
        /// </summary>
        public abstract void ExecuterScriptDossierApresMiseAJour(int numVersionAvantMaj);
    }

    public class ContexteDonneesVide : ContexteDonnees
    {
        public ContexteDonneesVide(bool disposeCnx) : base(disposeCnx) { }

        public override void ExecuterScriptDossierAvantMiseAJour()
        {
        }
        public override void ExecuterScriptDossierApresMiseAJour(int numVersionAvantMaj)
        {
        }
    }

    // Classe utilisée comme outil pour obtenir une connexion avec Jet et MySQL
    public static class CreationConnexion
    {

        #region Statics Properties

        /// <summary>
        /// The copy used during an upgrade sits next to the base as name.maj.mdb.
        /// </summary>
        private const string ExtMdb = ".mdb";
        private const string ExtMajMdb = ".maj.mdb";

        /// <summary>
        /// Deleting the upgrade copy is retried up to 20 times, 250 apart, as the file can stay
        /// locked after disconnecting.
        /// </summary>
        private const uint OpESNbEssais = 20;
        private const uint OpESIntervalle = 250;

        #endregion



        #region Méthodes statiques qui permettent d'obtenir des instances de connexion à la base de données

        /// <summary>
        /// Initialise une connexion à une base MS Access et éventuellement créée ou met à jour la structure de la base.
        /// </summary>
        /// <param name="ctx">Contexte pour lequel représenter la connexion</param>
        /// <param name="bdd">Chemin d'accès complet de la base MS Access</param>
        /// <param name="motDePasse">Mot de passe d'accès à la base MS Access</param>
        /// <param name="D_DsnIni">Chemin complet vers le fichier 'D_DSN.INI' qui décrit la structure de la base (table, champ, index, ...)</param>
        /// <param name="D_DsnSql">Chemin complet vers le fichier 'D_DSN.SQL' qui contient les instructions de création de la base</param>
        /// <param name="baseVide">Chemin complet vers une base MS Access vide.</param>
        public static void CreerConnexionJet(ContexteDonnees ctx, string bdd, string motDePasse, string D_DsnIni, string D_DsnSql, string baseVide)
        {
            BRIDATOBddJetCnx ACDcnx = new BRIDATOBddJetCnx();

            try
            {
                // la base de données n'existe pas, seul une base vide ou un fichier ini sont admis		
                bool baseExiste = File.Exists(bdd);

                //vérifier que le répertoire existe		
                string repertoireBdd = Path.GetDirectoryName(bdd);
                if (!Directory.Exists(repertoireBdd))
                    throw new Exception(string.Format("Le répertoire \"{0}\" n'existe pas, ou n'est pas accessible.", repertoireBdd));

                //recherche un fichier de mise à jour précédent
                string maj = Path.Combine(repertoireBdd, Path.GetFileNameWithoutExtension(bdd) + ExtMajMdb);

                //efface s'il existe
                if (File.Exists(maj))
                    File.Delete(maj);

                //si la base n'existe pas, on en crée une nouvelle à partir de la base vide
                if (!baseExiste)
                    File.Copy(baseVide, bdd);

                //connecter				
                if (!ACDcnx.Connect(bdd, motDePasse))
                {
                    ACDcnx.Dispose();
                    ACDcnx = null;
                    throw new Exception(string.Format("Echec de connexion à la base \"{0}\"", bdd));
                }

                BRIDATODescriptionModele desc = new BRIDATODescriptionModele(ACDcnx);

                //la base vient d'être créée : on la structure à partir de DSN
                if (!baseExiste)
                {
                    desc.creerBDD(D_DsnIni, D_DsnSql);

                    // The fresh base is already at the described structure, so no upgrade hooks
                    // run.
                    ctx.SetConnexion(ACDcnx);

                    return;
                }

                //vérifier si la base requiert une mise à jour				
                if (!desc.isMajNecessaire(D_DsnIni))
                {
                    ctx.SetConnexion(ACDcnx);

                    return;
                }

                // The base is closed and the upgrade runs on a copy, so a failure leaves the
                // original file untouched.
                ACDcnx.Deconnect();

                // The pause gives the file lock time to be released before the file is copied.
                Thread.Sleep(2000);

                try
                {
                    //on fait une copie du fichier avant MAJ
                    File.Copy(bdd, maj);

                    //on va travailler sur la copie				
                    if (!ACDcnx.Connect(maj, motDePasse))
                    {
                        ACDcnx.Dispose();
                        ACDcnx = null;
                        throw new Exception(string.Format("Echec de connexion à la base \"{0}\"", maj));
                    }

                    // The hooks run through the context, so it must hold the connection to the
                    // copy before they are called.
                    ctx.SetConnexion(ACDcnx);

                    //lire la version avant mise à jour
                    int versionOriginelle = ACDcnx.getVersionBase(false);

                    ctx.ExecuterScriptDossierAvantMiseAJour();
                    
                    new BRIDATODescriptionModele(ACDcnx).majBDD(D_DsnIni, D_DsnSql);

                    ctx.ExecuterScriptDossierApresMiseAJour(versionOriginelle);

                    // Cleared before reconnecting so the later SetConnexion does not throw.
                    ctx.ClearConnexion();

                    //une fois fait, on arrête la lib				
                    ACDcnx.Deconnect();

                    Thread.Sleep(2000);

                    //on réécrit le fichier... et on supprime la copie				
                    File.Copy(maj, bdd, true);

                    //connexion à la nouvelle version pour la garder en mémoire et fonctionner				
                    if (!ACDcnx.Connect(bdd, motDePasse))
                    {
                        ACDcnx.Dispose();
                        ACDcnx = null;
                        throw new Exception(string.Format("Echec de connexion à la base migrée \"{0}\"", bdd));
                    }

                    ctx.SetConnexion(ACDcnx);

                    // The copy is deleted only after the context holds the connection to the
                    // upgraded base.
                    Bridato.UtilsDivers.BridatoFichier.Supprimer(maj, OpESNbEssais, OpESIntervalle);
                }
                catch (Exception ex)
                {
                    // ACDcnx is null when a reconnect failed and was already disposed.
                    if (ACDcnx != null)
                    {
                        ACDcnx.Deconnect();
                        Thread.Sleep(2000);
                    }

                    //si le fichier MAJ existe, on le supprime.				
                    //cad si on n'a pas réussi tout ce processus				
                    if (File.Exists(maj))
                        Bridato.UtilsDivers.BridatoFichier.Supprimer(maj, OpESNbEssais, OpESIntervalle);

                    // Only the message is rethrown; the outer handler then wraps it again with the
                    // base path.
                    throw new Exception(ex.Message);
                }
            }
            catch (Exception ex)
            {
                // Leaves the context without a connection whatever step failed.
                ctx.ClearConnexion();
                if (ACDcnx != null)
                    ACDcnx.Dispose();

                throw new Exception(string.Format("Echec de connexion à la base de données \"{0}\" : {1}", bdd, ex.Message));
            }
        }

        /// <summary>
        /// Initialise une connexion à une base MS Access et éventuellement créée ou met à jour la structure de la base.
        /// </summary>
        /// <param name="ctx">Contexte pour lequel représenter la connexion</param>
        /// <param name="bdd">Chemin d'accès complet de la base MS Access</param>
        /// <param name="motDePasse">Mot de passe d'accès à la base MS Access</param>
        /// <param name="repertoireIni">Répertoire où sont stockés les fichiers 'D_DSN.INI' et 'D_DSN.SQL' qui décrivent la structure de la base (table, champ, index, ...)</param>
        /// <param name="baseVide">Chemin complet vers une base MS Access vide.</param>
        public static void CreerConnexionJet(ContexteDonnees ctx, string bdd, string motDePasse, string repertoireIni, string baseVide)
        {
            // Relative paths: the INI and SQL files and the empty base are all looked up in
            // repertoireIni.
            CreerConnexionJet(ctx, bdd, motDePasse,
                Path.Combine(repertoireIni, Bridato.UtilsDivers.Constantes.D_DsnIni),
                Path.Combine(repertoireIni, Bridato.UtilsDivers.Constantes.D_DsnSql),
                Path.Combine(repertoireIni, baseVide));
        }

        /// <summary>
        /// Initialise une connexion à une base MS Access existante.
        /// </summary>
        /// <param name="ctx">Contexte pour lequel représenter la connexion</param>
        /// <param name="bdd">Chemin d'accès complet de la base MS Access</param>
        /// <param name="motDePasse">Mot de passe d'accès à la base MS Access</param>
        public static void CreerConnexionJet(ContexteDonnees ctx, string bdd, string motDePasse = "")
        {
            BRIDATOBddJetCnx ACDcnx = new BRIDATOBddJetCnx();
            try
            {
                if (!ACDcnx.Connect(bdd, motDePasse))
                {
                    ACDcnx.Dispose();
                    // The empty exception only carries the path through the handler below.
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Erreur de connexion à la base de données \"{0}\" : {1}", bdd, ex.Message));
            }

            ctx.SetConnexion(ACDcnx);
        }

        /// <summary>
        /// Initialise une connexion à une base MySQL existante.
        /// </summary>
        /// <param name="ctx">Contexte pour lequel représenter la connexion</param>
        /// <param name="adresse">Adresse du serveur MySQL</param>
        /// <param name="nomShema">Nom du schéma où se trouve la BDD</param>
        /// <param name="utilisateur">Nom d'utilisateur</param>
        /// <param name="motDePasse">Mot de passe de l'utilisateur</param>
        public static void CreerConnexionMySql(ContexteDonnees ctx, string adresse, string nomShema, string utilisateur, string motDePasse)
        {
            BridatoBddMySqlConnexion ACDcnx = new BridatoBddMySqlConnexion();
            try
            {
                if (!ACDcnx.Connect(utilisateur, motDePasse, adresse, nomShema, true))
                {
                    ACDcnx.Dispose();
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Erreur de connexion à la base de données : {0}", ex.Message));
            }

            ctx.SetConnexion(ACDcnx);
        }

        /// <summary>
        /// Initialise une connexion à une base MySQL et créée ou met à jour éventuellement la structure de la base.
        /// </summary>
        /// <param name="ctx">Contexte pour lequel représenter la connexion</param>
        /// <param name="adresse">Adresse du serveur MySQL</param>
        /// <param name="nomShema">Nom du schéma où se trouve la BDD</param>
        /// <param name="utilisateur">Nom d'utilisateur</param>
        /// <param name="motDePasse">Mot de passe de l'utilisateur</param>
        /// <param name="descriptionIni">Chemin complet vers le fichier 'D_DSN.INI' qui décrit la structure de la base (table, champ, index, ...)</param>
        /// <param name="structBaseSql">Chemin complet vers le fichier 'D_DSN.SQL' qui contient les instructions de création de la base</param>
        public static void CreerConnexionMySql(ContexteDonnees ctx, string adresse, string nomShema, string utilisateur, string motDePasse, string descriptionIni, string structBaseSql)
        {
            // Unlike the Access path, the MySQL upgrade runs in place, with no copy to fall back
            // on.
            BridatoBddMySqlConnexion ACDcnx = new BridatoBddMySqlConnexion();

            try
            {
                bool createSchema = false;

                try
                {
                    // A refused connection and an exception are both read as a missing schema.
                    createSchema = !ACDcnx.Connect(utilisateur, motDePasse, adresse, nomShema, true);
                }
                catch
                {
                    // Le shéma n'existe pas...
                    createSchema = true;
                }

                BRIDATODescriptionModele desc = new BRIDATODescriptionModele(ACDcnx);
                if (createSchema)
                {
                    // The schema cannot be created through a connection that names it, so a
                    // server-level connection is opened with the same credentials.
                    var serveur = BRIDATOBddMySQLCnx.getIPPort(adresse);

                    MySqlConnector.MySqlConnectionStringBuilder chaineCnx = new MySqlConnector.MySqlConnectionStringBuilder();
                    chaineCnx["server"] = serveur.host;
                    chaineCnx["user"] = utilisateur;
                    chaineCnx["port"] = serveur.port;
                    chaineCnx["password"] = motDePasse;

                    using (MySqlConnector.MySqlConnection cnx = new MySqlConnector.MySqlConnection(chaineCnx.ConnectionString))
                    {
                        using (MySqlConnector.MySqlCommand cmd = cnx.CreateCommand())
                        {
                            cnx.Open();
                            // Backticks in the name are doubled so it stays one quoted identifier;
                            // a null name becomes empty.
                            cmd.CommandText = $"CREATE SCHEMA IF NOT EXISTS `{(nomShema ?? string.Empty).Replace("`", "``")}`";
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Reconnects now that the schema exists, before creating the tables.
                    if (!ACDcnx.Connect(utilisateur, motDePasse, adresse, nomShema, true))
                    {
                        ACDcnx.Dispose();
                        ACDcnx = null;
                        throw new Exception(string.Format("Echec de connexion à la base \"{0}\"", nomShema));
                    }

                    desc.creerBDD(descriptionIni, structBaseSql);

                    ctx.SetConnexion(ACDcnx);
                }
                else
                {
                    if (!desc.isMajNecessaire(descriptionIni))
                    {
                        ctx.SetConnexion(ACDcnx);
                        return;
                    }

                    try
                    {
                        // The hooks need the context to hold the connection before they run.
                        ctx.SetConnexion(ACDcnx);

                        int versionOriginelle = ACDcnx.getVersionBase(false);

                        ctx.ExecuterScriptDossierAvantMiseAJour();

                        new BRIDATODescriptionModele(ACDcnx).majBDD(descriptionIni, structBaseSql);

                        ctx.ExecuterScriptDossierApresMiseAJour(versionOriginelle);
                    }
                    catch (Exception ex)
                    {
                        // On failure the context is left without a connection and the server
                        // connection is closed.
                        ctx.ClearConnexion();

                        if (ACDcnx != null)
                        {
                            ACDcnx.Deconnect();
                            Thread.Sleep(2000);
                        }

                        throw new Exception(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Erreur de connexion à la base de données : {0}", ex.Message));
            }
        }

        #endregion

    }

}
