using BRIDATO.Log;
using BRIDATO.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using WIN = System.Diagnostics.Trace;

namespace BRIDATO.SQL
{
    [Serializable]
    public abstract class BRIDATOTable<T> where T : BRIDATOEnr
    {
        #region -Constructeurs-

        /// <summary>
        /// Initialisations du modele
        /// </summary>
        /// <param name="clcnx"></param>
        public BRIDATOTable(BRIDATOBddCnx clcnx, bool archive = false)
        {
            barchive = archive;

            evenementsSQL = clcnx.evenementsSQL;
            cnx = clcnx;
            outilSQL = new BRIDATOChaineSQL(cnx);
            init();
        }

        /// <summary>
        /// Initialisations du modele
        /// </summary>
        private void init()
        {
            bRecuperesTousLesEnregistrementsDesTablesLies = false;
            bRecuperesLesValeursDesTablesLies = true;
        }
        #endregion

        /// <summary>
        /// Obtiens l'indicateur de log des requetes nomade en fonction du paramètre nomade de BRIDATOBddCnx.
        /// </summary>
        public bool bLogRequete { get { return  _bLogRequeteSiNomade && cnx.logRequetes(); } }

        #region -Evenements-

        /// <summary>
        /// Evenement levé lorsque les différentes méthodes de BrinoRel envoient une requent SQL
        /// </summary>
        /// <param name="psRequete">Requete SQL envoyée</param>
        private void requeteLectureEnvoi(String psRequete)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.RequeteLecture, psRequete);
            evenementsSQL.requeteLectureEnvoi(psRequete);
        }

        private void requeteLectureEnvoye(String psRequete)
        {
            evenementsSQL.requeteLectureEnvoye(psRequete);
        }

        private void requeteEcritureEnvoi(String psRequete)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.RequeteEcriture, psRequete);
            evenementsSQL.requeteEcritureEnvoi(psRequete);
        }

        private void requeteEcritureEnvoye(String psRequete)
        {
            evenementsSQL.requeteEcritureEnvoye(psRequete);
        }
        #endregion

        /// <summary>
        /// Méthode de recuperation de la connexion
        /// </summary>
        /// <returns>Objet de type une déclaration de connexion à la base de données</returns>
        public BRIDATOBddCnx getCnx()
        {
            return cnx;
        }
        #region -Attributs-

        /// <summary>
        /// Type de l'enregistrement
        /// </summary>
        /// <returns>Type</returns>
        protected abstract Type getTypeEnregistrement();

        internal bool barchive = false;

        /// <summary>
        /// Gestion fine des logs
        /// </summary>
        protected bool _bLogRequeteSiNomade = true;

        /// <summary>
        /// Gets the shema.
        /// </summary>
        /// <value>
        /// The shema.
        /// </value>
        protected BRIDATOAttributTableBdd shema
        {
            get
            {
                if (_shema == null)
                {
                    Char cAlias = 'A';
                    _shema = getShemaClass(getTypeEnregistrement(), ref cAlias, bRecuperesLesValeursDesTablesLies, false, barchive);
                    _shema.iVersionBase = cnx.getVersionBase(false);
                }
                return _shema;
            }
        }

        /// <summary>
        /// Outils de chaine sql
        /// </summary>
        public BRIDATO.Util.BRIDATOChaineSQL outilSQL;

        /// <summary>
        /// Evénement de log SQL
        /// </summary>
        public BRIDATOLogRequete evenementsSQL;

        /// <summary>
        /// Connexion à la base de données
        /// </summary>
        [NonSerialized]
        protected BRIDATOBddCnx cnx;

        /// <summary>
        /// Le shéma de la table
        /// </summary>
        [NonSerialized]
        private BRIDATOAttributTableBdd _shema;

        /// <summary>
        /// Indique si cette classe s'occupe de récupérer tous les enregistrements des classes filles.
        /// </summary>
        [NonSerialized]
        public bool bRecuperesTousLesEnregistrementsDesTablesLies;

        private bool _bRecuperesLesValeursDesTablesLies;

        /// <summary>
        /// Gets ou sets the indicateur  récupération des valeurs des propriétés d'une table liée.
        /// </summary>
        /// <value>
        ///   <c>true</c> si  récupération des valeurs des propriétés d'une table liée; sinon, <c>false</c>.
        /// </value>
        protected bool bRecuperesLesValeursDesTablesLies
        {
            get { return _bRecuperesLesValeursDesTablesLies; }
            set
            {
                if (_bRecuperesLesValeursDesTablesLies != value)
                {
                    _bRecuperesLesValeursDesTablesLies = value;
                    _shema = null;
                    razArrayTableLie();
                }
            }
        }

        /// <summary>
        /// Gestion des enregistrements complémentaires pour la sauvegarde des enr dans les tables liées
        /// </summary>
        internal T[] private_enregistrements;

        /// <summary>
        /// Gestion des enregistrements complémentaires pour la sauvegarde des enr dans les tables liées
        /// </summary>
        public T[] enregistrements
        {
            get
            {
                if (private_enregistrements == null)
                {
                    recupAllavecSecurité();
                }
                return private_enregistrements;
            }
        }

        /// <summary>
        /// Recuperation du premier enregistrement.
        /// </summary>
        /// <param name="enr">L'enregistrement en sortie.</param>
        /// <returns>Vrai si un enregistrement existe.</returns>
        public bool premierEnregistrementExist(out T enr)
        {
            enr = null;
            if (premierEnregistrementExist())
            {
                enr = enregistrements[0];
            }

            return enr != null;
        }

        /// <summary>
        /// Verifie si un enregistrement existe
        /// </summary>
        /// <returns></returns>
        public bool premierEnregistrementExist()
        {
            return enregistrements.Count() > 0;
        }

        #endregion

        #region -Méthodes publiques-

        /// <summary>
        /// Charge dans la propriété enregistrement la récupération de tous les enregistrement.
        /// </summary>
        public virtual void recupAll()
        {
            SQLSelectEnregistrements();
            if (bRecuperesTousLesEnregistrementsDesTablesLies)
            {
                completeArrayTablesLie();
            }
        }

        public virtual void recupAllavecSecurité()
        {
            if (!possedeSecurite(false))
            {
                recupAll();
                return;
            }

            SQLSelectEnregistrementsAvecSecurite();
            if (bRecuperesTousLesEnregistrementsDesTablesLies)
            {
                completeArrayTablesLie();
            }
        }

        /// <summary>
        /// Recoit la collection déclarée dans une clé étrangère.
        /// Charge tous les enregistrements de la classe liée à celle au nom de la collection.
        /// </summary>
        /// <param name="psNomArrayLie">Nom de la collection/table liée.</param>
        /// <returns>Le tableau de la table liée.</returns>
        protected BRIDATOEnr[] getArrayTableLie(string psNomArrayLie)
        {
            foreach (BRIDATOAttributTableBdd tableLie in shema.tabTables)
            {
                if (tableLie.conditionJointure.sNomArrayAUtiliser == psNomArrayLie)
                {
                    return tableLie.enregistrements.Values.Cast<BRIDATOEnr>().ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Recupere les valeurs de la table liée dans la liste des enregitrements sous forme de clé array. Utilisé pour le chargement d'une liste spécifique.
        /// </summary>
        /// <param name="psNomArrayLie">Nom de la collection de la clef étrangere.</param>
        /// <returns>Le nombre d'enregistrement trouvé.</returns>
        public int completeArrayTableLie(string psNomArrayLie)
        {
            return completeArrayTableLie(psNomArrayLie, shema);
        }

        /// <summary>
        /// Recupere les valeurs de la table liée dans la liste des enregitrements sous forme de clé array. Utilisé pour le chargement d'une liste spécifique.
        /// </summary>
        /// <param name="psNomArrayLie">Nom de la collection de la clef étrangere.</param>
        /// <param name="shemaAUtiliser">Le shema dans lequel se trouve la liste des tables liées.</param>
        /// <returns>Le nombre d'enregistrement trouvé.</returns>
        public int completeArrayTableLie(string psNomArrayLie, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            int iNbEnregistrements = 0;
            foreach (BRIDATOAttributTableBdd tableLie in shemaAUtiliser.tabTables)
            {
                if (tableLie.conditionJointure.sNomArrayAUtiliser == psNomArrayLie)
                {
                    iNbEnregistrements = recupAllTableLie(tableLie);
                    return iNbEnregistrements;
                }
            }

            throw new BRIDATOException("La collection de clés étrangère " + psNomArrayLie + " n'a pas était trouvé.");
        }

        /// <summary>
        /// Récupere toutes les tables liées.
        /// </summary>
        /// <returns>Le nombre d'enregistrement récupérés.</returns>
        public int completeArrayTablesLie()
        {
            int iNbEnregistrements = 0;
            foreach (BRIDATOAttributTableBdd tableLie in shema.tabTables)
            {
                iNbEnregistrements += recupAllTableLie(tableLie);
            }

            return iNbEnregistrements;
        }

        /// <summary>
        /// Récupere toutes les tables liées.
        /// </summary>
        /// <returns>Le nombre d'enregistrement récupérés.</returns>
        private int recupAllTableLie(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            Dictionary<string, BRIDATOEnr> colEnregistrementsTableris = shemaAUtiliser.enregistrements;
            BRIDATOEnr[] tabEnregistrements = SQLSelectEnregistrements(shemaAUtiliser, cnx);
            int iNbEnregistrements = 0;

            foreach (BRIDATOEnr entite in tabEnregistrements)
            {
                object cle = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(entite);
                if (!colEnregistrementsTableris.ContainsKey(cle.ToString()))
                {
                    colEnregistrementsTableris.Add(cle.ToString(), entite);
                    iNbEnregistrements++;
                }
            }

            return iNbEnregistrements;
        }

        /// <summary>
        /// Remet à zéro les tables liées.
        /// </summary>
        private void razArrayTableLie()
        {
            foreach (BRIDATOAttributTableBdd tableLie in shema.tabTables)
            {
                tableLie.enregistrements.Clear();
            }
        }

        /// <summary>
        /// Récupère le nom de la table.
        /// </summary>
        /// <returns>Le nom de la table.</returns>
        public string getNomTable()
        {
            return shema.sNomTable;
        }

        /// <summary>
        /// Méthode vérifiant que la rubriqeu passée en paramètre existe dans la structure de la table.
        /// </summary>
        /// <param name="nomrubrique">Nom de la rubrique à tester.</param>
        /// <returns>True si la rubrique existe.</returns>
        public virtual bool isRubriqueExiste(string nomrubrique)
        {
            BRIDATOEnr entite = (BRIDATOEnr)Activator.CreateInstance(shema.typeEnr);
            return entite.isRubriqueExiste(nomrubrique);
        }

        /// <summary>
        /// Sauvegarde la fiche actuelle. Si la clé est à null, ajoute la fiche sinon met à jour les
        /// informations de la fiche en cours.
        /// </summary>
        /// <param name="enregistrement">Instance de la classe manipulée.</param>
        /// <returns>l'enregistrement sauvegardé</returns>
        public virtual T SauvegardeEnregistrement(T enregistrement)
        {
            return SQLSauvegardeEnregistrements(new T[] { enregistrement })[0];
        }

        /// <summary>
        /// Sauvegarde la liste des enregistrements.
        /// </summary>
        /// <param name="enregistrements">Liste des enregistrements a sauvegarder</param>
        /// <returns>Liste des enregistrements sauvegardés</returns>
        public virtual T[] SauvegardeEnregistrements(T[] enregistrements)
        {
            return SQLSauvegardeEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime la fiche associé à l'enregistrement.
        /// </summary>
        /// <param name="enregistrement">Enregistrement de la classe à supprimmer de la base.</param>
        /// <returns>true si tout se passe bien.</returns>
        public virtual bool DeleteEnregistrement(T enregistrement)
        {
            SQLSupprimeEnregistrements(new T[] { enregistrement });
            return true;
        }

        /// <summary>
        /// Supprime la fiche associé à l'enregistrement.
        /// </summary>
        /// <param name="clePrimaire">Identifiant de la clé primaire de l'enregistrement à supprimmer.</param>
        /// <returns>True si tout se passe bien.</returns>
        public virtual bool DeleteEnregistrement(object clePrimaire)
        {
            T entite = (T)Activator.CreateInstance(getTypeEnregistrement());
            shema.rubriqueClePrimaire.property.SetValue(entite, clePrimaire);
            SQLSupprimeEnregistrements(new T[] { entite });
            return true;
        }

        /// <summary>
        /// Supprime les fiches répondant à la condition.
        /// </summary>
        /// <param name="condition">Condition des enregistrements à supprimmer.</param>
        /// <returns>True si tout se passe bien.</returns>
        public virtual bool DeleteEnregistrements(string condition)
        {
            SQLSupprimeEnregistrements(condition);
            return true;
        }

        /// <summary>
        /// Supprime les fiches associées aux enregistrements.
        /// </summary>
        /// <param name="enregistrements">Enregistrements à supprimmer.</param>
        /// <returns>True si tout se passe bien.</returns>
        public virtual bool DeleteEnregistrements(T[] enregistrements)
        {
            SQLSupprimeEnregistrements(enregistrements);
            return true;
        }

        /// <summary>
        /// Update en masse des champs de la table
        /// </summary>
        /// <param name="champs"></param>
        /// <param name="valeur"></param>
        /// <param name="condition"></param>
        public virtual bool UpdateEnregistrements(string champs, string valeur, string condition)
        {
            SQLUpdateEnregistrement(champs, valeur, condition, shema, cnx);
            return true;
        }

        #endregion

        #region méthodes privée Update

        /// <summary>
        /// Lock de toutes les tables requetées
        /// </summary>
        private void Lock(bool write = true)
        {
            //Gestion des locks
            List<BRIDATOBddCnx.TableLock> tablelock = new List<BRIDATOBddCnx.TableLock>();
            BRIDATOBddCnx.TableLock tlock = new BRIDATOBddCnx.TableLock();
            tlock.snomTable = shema.sNomTable;
            tlock.snomAlias = shema.sNomAlias;
            tlock.write = write;
            tablelock.Add(tlock);

            tablelock.AddRange(Lockshema(shema, write));

            Type thisType = this.GetType();

            IACDAttributSecurite[] attributs = (IACDAttributSecurite[])thisType.GetCustomAttributes(typeof(IACDAttributSecurite), true); //on récupère potentiellement des attribut de sécurité pour ajouter les tables jointure

            List<string> tablesecu = new List<string>();
            attributs.Select(a =>
            {
                string[] alltable = a.getTablesJointureSecurite(cnx);
                if (alltable != null) tablesecu.AddRange(alltable);
                return a;
            }).ToArray();

            if (tablesecu.Count > 0)
            {
                foreach (string tt in tablesecu)
                {
                    tlock = new BRIDATOBddCnx.TableLock();
                    tlock.snomTable = tt;
                    tlock.snomAlias = tt;
                    tlock.write = write;
                    tablelock.Add(tlock);
                }
            }
            cnx.locktable(tablelock.ToArray());
        }

        /// <summary>
        /// Unlock toute les tables requetes
        /// </summary>
        private void UnLock()
        {
            //Gestion des locks
            List<BRIDATOBddCnx.TableLock> tablelock = new List<BRIDATOBddCnx.TableLock>();
            BRIDATOBddCnx.TableLock tlock = new BRIDATOBddCnx.TableLock();
            tlock.snomTable = shema.sNomTable;
            tlock.snomAlias = shema.sNomAlias;
            tablelock.Add(tlock);

            tablelock.AddRange(UnLockshema(shema));

            Type thisType = this.GetType();

            IACDAttributSecurite[] attributs = (IACDAttributSecurite[])thisType.GetCustomAttributes(typeof(IACDAttributSecurite), true); //on récupère potentiellement des attribut de sécurité pour ajouter les tables jointure

            List<string> tablesecu = new List<string>();
            attributs.Select(a =>
            {
                string[] alltable = a.getTablesJointureSecurite(cnx);
                if (alltable != null) tablesecu.AddRange(alltable);
                return a;
            }).ToArray();

            if (tablesecu.Count > 0)
            {
                foreach (string tt in tablesecu)
                {
                    tlock = new BRIDATOBddCnx.TableLock();
                    tlock.snomTable = tt;
                    tlock.snomAlias = tt;
                    tablelock.Add(tlock);
                }
            }
            cnx.unlocktable(tablelock.ToArray());
        }

        /// <summary>
        /// Lock du shema
        /// </summary>
        /// <param name="shemaAUtiliser"></param>
        /// <returns></returns>
        private BRIDATOBddCnx.TableLock[] Lockshema(BRIDATOAttributTableBdd shemaAUtiliser, bool write = true)
        {
            List<BRIDATOBddCnx.TableLock> tl = new List<BRIDATOBddCnx.TableLock>();
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd ss in shemaAUtiliser.tabTables)
                {
                    BRIDATOBddCnx.TableLock tlock = new BRIDATOBddCnx.TableLock();
                    tlock.snomTable = ss.sNomTable;
                    tlock.snomAlias = ss.sNomAlias;
                    tlock.write = write;
                    tl.Add(tlock);
                    tl.AddRange(Lockshema(ss, write));
                }
            }
            return tl.ToArray();
        }

        /// <summary>
        /// Unlock du shema
        /// </summary>
        /// <param name="shemaAUtiliser"></param>
        private BRIDATOBddCnx.TableLock[] UnLockshema(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            List<BRIDATOBddCnx.TableLock> tl = new List<BRIDATOBddCnx.TableLock>();
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd ss in shemaAUtiliser.tabTables)
                {
                    BRIDATOBddCnx.TableLock tlock = new BRIDATOBddCnx.TableLock();
                    tlock.snomTable = ss.sNomTable;
                    tlock.snomAlias = ss.sNomAlias;
                    tl.Add(tlock);
                    tl.AddRange(UnLockshema(ss));
                }
            }
            return tl.ToArray();
        }

        /// <summary>
        /// Update en masse des champs de la table
        /// </summary>
        /// <param name="champs">Le champ a mettre à jour</param>
        /// <param name="valeur">La valeur du champs</param>
        /// <param name="condition">La condition, la clause where</param>
        /// <param name="schemaAUtiliser">shema a utiliser</param>
        /// <param name="cnxAUtiliser">cnx a utiliser</param>
        private void SQLUpdateEnregistrement(string champs, string valeur, string condition, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser)
        {
            BRIDATOEnr entite = (BRIDATOEnr)Activator.CreateInstance(getTypeEnregistrement());
            if (!entite.isRubriqueExiste(champs))
            {
                throw new BRIDATOException("La rubrique " + champs + "n'existe pas dans la table " + shema.sNomTable);
            }
            Type thisType = this.GetType();
            IACDAttributSecurite[] attributs = (IACDAttributSecurite[])thisType.GetCustomAttributes(typeof(IACDAttributSecurite), true); //on récupère potentiellement des attribut de sécurité pour ajouter les tables jointure

            Dictionary<string, BRIDATOEnr> copieenregistrements = schemaAUtiliser.enregistrements;

            //Prise des locks
            if (bLogRequete)
            {
                // on efface avec le prise du lock en écriture
                Lock(true);
                Dictionary<string, BRIDATOEnr> oldenr;
                try
                {
                    // on les prend juste en objet ref pour copier ensuite les links qui seront écrasé obligatoire.
                    SQLSelectEnregistrements(condition);
                    oldenr = schemaAUtiliser.enregistrements;

                    using (BRINOREL sql = getObjetSQLPourEcritures(cnxAUtiliser))
                    {
                        string s = cnx.construitRequeteUpdate(champs, valeur, condition, schemaAUtiliser, attributs);
                        sql.ExecClose(s);
                    }

                    //recupère les enregistrements
                    SQLSelectEnregistrements(condition);
                }
                finally
                {
                    UnLock();
                }

                //Recopie les enregistrements de liaison en sauvegardant les N°ENR
                Dictionary<string, BRIDATOEnr> newenr = schemaAUtiliser.enregistrements;
                foreach (BRIDATOEnr olddata in newenr.Values)
                {
                    BRIDATOEnr nd;
                    if (oldenr.TryGetValue(olddata.ToString(), out nd))
                    {
                        copieEnrToEnr(nd, shema, olddata, shema, cnx);
                    }
                }

                // on fini avec les logs
                BRIDATOEnr[] logs = oldenr.Values.Where(a => a.gestionEnr.bSQLUpdate).ToArray();
                foreach (BRIDATOEnr log in logs)
                {
                    string logrequete = cnx.construitRequeteUpdate(log, shema);
                    BRIDATOSync sync = cnx.getObjectSynchro();
                    sync.Sync(logrequete, BRIDATOSync.BRIDATOSyncTypeRq.REQ_UPDATE, log);
                }
            }
            else
            {
                //En non nomade
                using (BRINOREL sql = getObjetSQLPourEcritures(cnxAUtiliser))
                {
                    string s = cnx.construitRequeteUpdate(champs, valeur, condition, schemaAUtiliser, attributs);
                    sql.ExecClose(s);
                }
            }
            //met à jours les enregistrements actuels qu'on avait en mémoires
            if (copieenregistrements != null && copieenregistrements.Count() > 0)
            {
                object[] retvalue = copieenregistrements.Values.Select(a => shema.rubriqueClePrimaire.property.GetValue(a)).ToArray();
                if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    SQLSelectEnregistrements(outilSQL.construitConditionIn(retvalue.Select(a => (string)a).ToArray(), shema.rubriqueClePrimaire.sNomRubrique));
                }
                else
                {
                    SQLSelectEnregistrements(outilSQL.construitConditionIn(retvalue.Select(a => Convert.ToInt64(a)).ToArray(), shema.rubriqueClePrimaire.sNomRubrique));
                }
                foreach (T setdata in enregistrements)
                {
                    BRIDATOEnr setenr = setdata;
                    BRIDATOEnr ret;
                    if (copieenregistrements.TryGetValue(setenr.ToString(), out ret))
                    {
                        copieEnrToEnr(ret, shema, setenr, shema, cnx);
                        ret.gestionEnr.razModifications();
                        ret.gestionEnr.bFromBDD = true;
                        ret.gestionEnr.bAnalyseSynchroBddEffectue = false;
                    }
                }
            }
        }
        #endregion

        #region méthodes privées Delete

        /// <summary>
        /// Supprime une fiche
        /// </summary>
        /// <param name="enregistrementsASupprimer">Enregistrements à supprimer</param>
        private void SQLSupprimeEnregistrements(T[] enregistrementsASupprimer)
        {
            if (bLogRequete)
            {
                foreach (T entite in enregistrementsASupprimer)
                {
                    SQLDeleteEnregistrement(entite, shema, cnx, true);
                }
            }
            else
            {
                SQLDeleteEnregistrements(enregistrementsASupprimer, shema, cnx);
            }
        }

        /// <summary>
        /// supprime des fiches
        /// </summary>
        /// <param name="condition"></param>
        private void SQLSupprimeEnregistrements(string condition)
        {
            Type thisType = this.GetType();
            IACDAttributSecurite[] attributs = (IACDAttributSecurite[])thisType.GetCustomAttributes(typeof(IACDAttributSecurite), true); //on récupère potentiellement des attribut de sécurité pour ajouter les tables jointure

            if (bLogRequete)
            {
                BRIDATOTable<T> tablecopie = (BRIDATOTable<T>)Activator.CreateInstance(GetType(), cnx);
                if (tablecopie.possedeSecurite(false))
                {
                    tablecopie.SQLSelectEnregistrementsAvecSecurite(condition);
                }
                else
                {
                    tablecopie.SQLSelectEnregistrements(condition);
                }
                T[] enregistrementsASupprimer = tablecopie.enregistrements;

                foreach (T entite in enregistrementsASupprimer)
                {
                    SQLDeleteEnregistrement(entite, shema, cnx, true);
                }
            }
            else
            {
                SQLDeleteEnregistrements(condition, shema, cnx);
            }
        }

        #endregion

        #region Méthodes privées Insert/Update

        /// <summary>
        /// Sauvegarde d'enregistrement
        /// </summary>
        /// <param name="enregistrementsASauvegarder">Enr a sauvegarder</param>
        private T[] SQLSauvegardeEnregistrements(T[] enregistrementsASauvegarder)
        {
            #region non nomade
            if (bLogRequete || enregistrementsASauvegarder.Length == 1) //l'uuid dernier n'est plus retourné à partir d'un insert multiple on utilise la procédure normale
            {
                foreach (T entite in enregistrementsASauvegarder)
                {
                    if (!entite.gestionEnr.bFromBDD)
                    {
                        if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                        {
                            if ((string)shema.rubriqueClePrimaire.property.GetValue(entite) == "" || shema.rubriqueClePrimaire.property.GetValue(entite) == null)
                            {
                                throw new BRIDATOException("Une clé primaire de type chaine ne peut pas être vide.");
                            }
                        }

                        SQLInsertEnregistrement(entite, shema, cnx, bLogRequete);
                    }
                    else
                    {
                        if (entite.gestionEnr.bModifie)
                        {
                            SQLUpdateEnregistrement(entite, shema, cnx, bLogRequete);
                        }
                    }
                }
            #endregion
            #region nomade
            }
            else
            {
                //on filtre les enregistrements à insérer des enregistrement à modifier
                T[] TenregistrementInsert = enregistrementsASauvegarder.Where(a => a.gestionEnr.bSQLInsert || !a.gestionEnr.bFromBDD).ToArray();
                T[] TenregistrementUpdate = enregistrementsASauvegarder.Where(a => a.gestionEnr.bSQLUpdate).ToArray();
                T[] Tenregistrements = enregistrementsASauvegarder.Where(a => a.gestionEnr.bSQLInsert || a.gestionEnr.bSQLUpdate || !a.gestionEnr.bFromBDD).ToArray();
                //on joue les checkvalidité sur tout les enregistrements
                foreach (T entite in enregistrementsASauvegarder)
                {
                    if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                    {
                        if ((string)shema.rubriqueClePrimaire.property.GetValue(entite) == "" || shema.rubriqueClePrimaire.property.GetValue(entite) == null)
                        {
                            throw new BRIDATOException("Une clé primaire de type chaine ne peut pas être vide.");
                        }
                    }

                    if (!entite.isValide())
                    {
                        entite.gestionEnr.delencheBRIDATOException();
                    }
                    // on contrôle les cles externes avant de rentrer dans le lock evite les pb de chargement preliminaire.
                    remplieValeursCleEtrangereEntite(entite, shema, cnx);
                }
                using (BRINOREL sql = getObjetSQLPourEcritures(cnx))
                {
                    if (TenregistrementUpdate.Count() > 0)
                    {
                        foreach (T entite in TenregistrementUpdate)
                        {
                            SQLUpdateEnregistrement(entite, shema, cnx, false);
                        }
                    }
                    if (TenregistrementInsert.Count() > 0)
                    {
                        SQLInsertEnregistrements(TenregistrementInsert, shema, cnx);
                    }
                }
            }
            #endregion
            return enregistrementsASauvegarder;
        }

        /// <summary>
        /// Sauvegarde dans la base de données.
        /// </summary>
        /// <param name="enregistrement">Dans le cas d'une insertion dans la base de données, la clé primaire est récupérée.</param>
        /// <param name="schemaAUtiliser"></param>
        /// <param name="cnxAUtiliser"></param>
        private void SQLInsertEnregistrement(T enregistrement, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser, bool blognomade = false)
        {
            remplieValeursCleEtrangereEntite(enregistrement, schemaAUtiliser, cnx);

            if (!enregistrement.isValide())
            {
                enregistrement.gestionEnr.delencheBRIDATOException();
            }

            using (BRINOREL sql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                string s = cnx.construitRequeteInsert(enregistrement, schemaAUtiliser);
                sql.ExecClose(s);
                object longnull = 0;
                object valnull = 0L;
                if (schemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(int) || schemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(long))
                {
                    if (longnull.Equals(schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement)) || valnull.Equals(schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement)))
                    {
                        long cle = sql.bdd.getLastInsertId();
                        object convert = Convert.ChangeType(cle, shema.rubriqueClePrimaire.property.FieldType);
                        schemaAUtiliser.rubriqueClePrimaire.property.SetValue(enregistrement, convert);
                    }
                }

                enregistrement.gestionEnr.razModifications();
                enregistrement.gestionEnr.bFromBDD = true;
                enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
                if (blognomade)
                {
                    BRIDATOSync sync = cnx.getObjectSynchro();
                    sync.Sync(s, BRIDATOSync.BRIDATOSyncTypeRq.REQ_INSERT, enregistrement);
                }

                //on déconecte car il y a du zero pointeur
                if (schemaAUtiliser.enregistrements == null)
                {
                    schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                }
                schemaAUtiliser.enregistrements[enregistrement.ToString()] = enregistrement;
            }
        }

        /// <summary>
        /// Sauvegardes dans la base de données.
        /// </summary>
        private void SQLInsertEnregistrements(T[] enregistrements, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser)
        {
            if (bLogRequete)
            {
                throw new BRIDATOException("Impossible d'utiliser cette methode avec des nomades. Utiliser la methode SauvegardeEnregistrements()");
            }

            foreach (T entite in enregistrements)
            {
                remplieValeursCleEtrangereEntite(entite, schemaAUtiliser, cnx);

                if (!entite.isValide())
                {
                    entite.gestionEnr.delencheBRIDATOException();
                }
            }

            using (BRINOREL sql = getObjetSQLPourEcritures(cnx))
            {
                if (!cnx.isMultiInsert())
                {
                    foreach (T entite in enregistrements)
                    {
                        SQLInsertEnregistrement(entite, shema, cnx, true);
                    }
                }
                else
                {
                    string s = cnx.construitRequeteInsert(enregistrements, shema);
                    sql.ExecClose(s);
                    // faut gérer le lastinsert uniquement si la colonne de clé est un int
                    object valuepk = shema.rubriqueClePrimaire.property.GetValue(enregistrements[0]);
                    if (!cnx.isAzUUID(shema, valuepk))
                    {
                        if (schemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(int) || schemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(long))
                        {
                            long cle = sql.bdd.getLastInsertId();
                            if (schemaAUtiliser.enregistrements == null)
                            {
                                schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                            }
                            foreach (T entite in enregistrements)
                            {
                                // un bien petit contrôle si la clé en insertion massive a était foutu dans les 3 champs différents,
                                // on prend que le premier quand les autres sont à 0
                                valuepk = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(entite);
                                if (valuepk.ToString() == "0")
                                {
                                    object convert = Convert.ChangeType(cle, shema.rubriqueClePrimaire.property.FieldType);
                                    schemaAUtiliser.rubriqueClePrimaire.property.SetValue(entite, convert);
                                }
                                else
                                {
                                    cle = Convert.ToInt64(valuepk); // si on a déjà une valeur dans la premiere c'est on la prend pour mettre en cache
                                }
                                cle++;
                                // et on ajoute en cache la valeur qu'elle qu'elle soit aussi sinon file des exceptions après
                                schemaAUtiliser.enregistrements[entite.ToString()] = entite;
                            }
                        }
                    }
                }
            }
            foreach (T entite in enregistrements)
            {
                entite.gestionEnr.razModifications();
                entite.gestionEnr.bFromBDD = true;
                entite.gestionEnr.bAnalyseSynchroBddEffectue = false;
            }
        }

        /// <summary>
        /// Met à jour une fiche
        /// </summary>
        /// <param name="enregistrement">Enr a mettre à jour</param>
        /// <param name="schemaAUtiliser"></param>
        /// <param name="cnxAUtiliser"></param>
        private void SQLUpdateEnregistrement(T enregistrement, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser, bool blognomade = false)
        {
            remplieValeursCleEtrangereEntite(enregistrement, schemaAUtiliser, cnx);

            if (!enregistrement.isValide())
            {
                enregistrement.gestionEnr.delencheBRIDATOException();
            }

            using (BRINOREL sql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                string s = cnx.construitRequeteUpdate(enregistrement, schemaAUtiliser);
                sql.ExecClose(s);

                //positions des flags de gestionnement de l'enregistrement
                enregistrement.gestionEnr.razModifications();
                enregistrement.gestionEnr.bFromBDD = true;
                enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
                if (blognomade)
                {
                    BRIDATOSync sync = cnx.getObjectSynchro();
                    sync.Sync(s, BRIDATOSync.BRIDATOSyncTypeRq.REQ_UPDATE, enregistrement);
                }

                //on déconecte car il y a du zero pointeur
                if (schemaAUtiliser.enregistrements == null)
                {
                    schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                }
                if (schemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                {
                    schemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                }
                schemaAUtiliser.enregistrements.Add(enregistrement.ToString(), enregistrement);
            }
        }

        #endregion

        #region méthodes privés Delete

        /// <summary>
        /// Supprime dans la base de données
        /// </summary>
        /// <param name="schemaAUtiliser">Schema de table a utiliser pour le delete</param>
        /// <param name="cnxAUtiliser">Cnx a utiliser</param>
        private void SQLDeleteEnregistrement(T enregistrement, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser, bool blognomade = false)
        {
            object value = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
            if (value == null)
            {
                throw new BRIDATOException("La clé primaire n'est pas renseignée.");
            }
            if (value.ToString() == "")
            {
                throw new BRIDATOException("La clé primaire n'est pas renseignée.");
            }
            if (value.ToString() == "0")
            {
                throw new BRIDATOException("La clé primaire n'est pas renseignée.");
            }

            using (BRINOREL sql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                string s = cnx.construitRequeteDelete(enregistrement, schemaAUtiliser);
                sql.ExecClose(s);
                if (blognomade)
                {
                    BRIDATOSync sync = cnx.getObjectSynchro();
                    sync.Sync(s, BRIDATOSync.BRIDATOSyncTypeRq.REQ_DELETE, enregistrement);
                }

                //on déconecte car il y a du zero pointeur
                if (schemaAUtiliser.enregistrements == null)
                {
                    schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                }
                if (schemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                {
                    schemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                }

                enregistrement = null;
            }
        }

        /// <summary>
        /// Supprime les enregistrements dans la base de données
        /// </summary>
        /// <param name="enregistrements">Tableau des enregistrements à supprimer</param>
        /// <param name="schemaAUtiliser">Schema de table a utiliser pour le delete</param>
        /// <param name="cnxAUtiliser">Cnx a utiliser</param>
        private void SQLDeleteEnregistrements(T[] enregistrements, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser, bool blognomade = false)
        {
            foreach (T entite in enregistrements)
            {
                object value = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(entite);
                if (value == null)
                {
                    throw new BRIDATOException("La clé primaire n'est pas renseignée.");
                }
                if (value.ToString() == "")
                {
                    throw new BRIDATOException("La clé primaire n'est pas renseignée.");
                }
                if (value.ToString() == "0")
                {
                    throw new BRIDATOException("La clé primaire n'est pas renseignée.");
                }
            }

            using (BRINOREL sql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                string s = cnx.construitRequeteDelete(enregistrements, schemaAUtiliser);
                sql.ExecClose(s);

                //on déconecte car il y a du zero pointeur
                if (schemaAUtiliser.enregistrements == null)
                {
                    schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                }
                for (int index = 0; index < enregistrements.Length; index++)
                {
                    T entite = enregistrements[index];
                    if (schemaAUtiliser.enregistrements.ContainsKey(entite.ToString()))
                    {
                        schemaAUtiliser.enregistrements.Remove(entite.ToString());
                    }

                    entite = null;
                }
            }
        }

        /// <summary>
        /// Supprime les enregistrements dans la base de données
        /// </summary>
        /// <param name="condition">Condition des enregistrements à supprimer</param>
        /// <param name="schemaAUtiliser">Schema de table a utiliser pour le delete</param>
        /// <param name="cnxAUtiliser">Cnx a utiliser</param>
        private void SQLDeleteEnregistrements(String condition, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser)
        {
            if (bLogRequete)
            {
                throw new BRIDATOException("Impossible d'utiliser cette methode avec des nomades. Utiliser la methode DeleteEnregistrement()");
            }

            using (BRINOREL sql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                Type thisType = this.GetType();
                IACDAttributSecurite[] attributs = (IACDAttributSecurite[])thisType.GetCustomAttributes(typeof(IACDAttributSecurite), true); //on récupère potentiellement des attribut de sécurité pour ajouter les tables jointure
                string s = cnx.construitRequeteDelete(condition, schemaAUtiliser, attributs);
                sql.ExecClose(s);
                schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
            }
        }

        /// <summary>
        /// Considere A true les enregistrements envoyés
        /// </summary>
        /// <param name="enregistrements"></param>
        private void considereEnregistrementsOk(BRIDATOEnr[] enregistrements, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            foreach (BRIDATOEnr value in enregistrements)
            {
                considereEnregistrementOk(value);
            }

            foreach (BRIDATOAttributTableBdd tl in shemaAUtiliser.tabTables)
            {
                BRIDATOEnr[] Tenr = tl.enregistrements.Values.Cast<BRIDATOEnr>().ToArray();
                considereEnregistrementsOk(Tenr, tl);
            }
        }

        private void considereEnregistrementOk(BRIDATOEnr enregistrement)
        {
            enregistrement.gestionEnr.razModifications();
            enregistrement.gestionEnr.bFromBDD = true;
            enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;

        }
        #endregion

        #region -Méthodes protégées-

        /// <summary>
        /// Sélectionne un enregistrement, via sa clé primaire.
        /// </summary>
        /// <param name="clePrimaire">Identifiant de la clé primaire de l'enregistrement à sélectionner.</param>
        /// <returns>l'enregistrement ou null s'il n'est pas trouvé.</returns>
        protected T SQLSelectUnEnregistrement(object clePrimaire, bool? bavecsecurite = null)
        {
            if(bavecsecurite==null) bavecsecurite = possedeSecurite(false);
            if (shema.rubriqueClePrimaire.property.FieldType == typeof(string) && clePrimaire.ToString() == "")
            {
                //vide il ne sert à rien d'aller plus loin.
                return null;
            }
            else
            {
                string condition = (string.IsNullOrEmpty(shema.sNomAlias) ? shema.sNomTable : shema.sNomAlias) + "." + shema.rubriqueClePrimaire.sNomRubrique + "=";
                if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    condition += outilSQL.Quote(clePrimaire.ToString());
                }
                else
                {
                    condition += clePrimaire.ToString();
                }
                if (bavecsecurite.Value)
                {
                    SQLSelectEnregistrementsAvecSecurite(condition);
                }
                else
                {
                    SQLSelectEnregistrements(condition);
                }
                if (premierEnregistrementExist())
                {
                    return enregistrements[0];
                }
                else return null;
            }
        }

        /// <summary>
        /// Sélectionne un enregistrement, via sa clé primaire.
        /// </summary>
        /// <param name="clePrimaire">Identifiant de la clé primaire de l'enregistrement à sélectionner.</param>
        /// <returns>l'enregistrement ou null s'il n'est pas trouvé.</returns>
        public virtual T SelectUnEnregistrement(object clePrimaire)
        {
            return SQLSelectUnEnregistrement(clePrimaire);
        }

        /// <summary>Form called by the parts with the security flag (null: the table's own).</summary>
        public virtual T SelectUnEnregistrement(object clePrimaire, bool? bavecsecurite)
        {
            return SQLSelectUnEnregistrement(clePrimaire, bavecsecurite);
        }

        protected int SQLSelectEnregistrements(string psCondition = "", string psOrderBy = "", string psLimit = "")
        {
            razArrayTableLie();
            T[] records = (T[])SQLSelectEnregistrements(shema, cnx, psCondition, psOrderBy,null, psLimit);
            private_enregistrements = records;
            return records.Count();
        }

        /// <summary>
        /// Indique si la table possède au moins un attribut de sécurité
        /// </summary>
        /// <param name="bThrowException">Lève une exception si aucun attribut n'est trouvé</param>
        /// <returns></returns>
        protected bool possedeSecurite(bool bThrowException = false)
        {
            Type thisType = this.GetType();
            IACDAttributSecurite[] attributs = (IACDAttributSecurite[])thisType.GetCustomAttributes(typeof(IACDAttributSecurite), true);
            bool isPresent = attributs.Count() > 0;
            if(bThrowException && !isPresent)
            {
                throw new BRIDATOException("Erreur description type " + thisType + " aucun attribut BRIDATOAttributSecurite trouvé.");
            }
            return isPresent;
        }

        /// <summary>
        /// Selection des enregistrements en prenant compte de la securité associée
        /// </summary>
        /// <param name="psCondition">Condition de la selection</param>
        /// <param name="psOrderBy">Order by</param>
        /// <param name="psLimit">Nb de lignes en retour</param>
        /// <returns></returns>
        protected int SQLSelectEnregistrementsAvecSecurite(string psCondition = "", string psOrderBy = "", string psLimit = "")
        {
            possedeSecurite(true);

            Type thisType = this.GetType();
            IACDAttributSecurite[] attributs = (IACDAttributSecurite[])thisType.GetCustomAttributes(typeof(IACDAttributSecurite), true);

            razArrayTableLie();
            T[] records = (T[])SQLSelectEnregistrements(shema, cnx, psCondition, psOrderBy, attributs, psLimit);
            private_enregistrements = records;
            return records.Count();
        }

        /// <summary>
        /// Opération de distinct sur le service.
        /// </summary>
        /// <param name="listeRubriques">Le tableau des rubriques à distinct.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <param name="psOrderBy">Tri à appliquer.</param>
        /// <param name="pbAvecJointures">Indique si des jointures sont à prendre en compte.</param>
        /// <returns>Liste des enregistrements sous forme de clé array de valeurs.</returns>
        protected object[][] SQLDistinct(string[] listeRubriques, string psCondition = "", string psOrderBy = "", bool pbAvecJointures = false)
        {
            List<object[]> dico = new List<object[]>();
            string requete = cnx.construitRequeteDistinct(shema, listeRubriques, psCondition, psOrderBy, pbAvecJointures);

            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                if (sql.Exec(requete))
                {
                    while (sql.Suivant())
                    {
                        dico.Add(sql.Colonnes(listeRubriques.Count(), 0));
                    }
                }
            }

            return dico.ToArray();
        }

        /// <summary>
        /// Opération de comptage sur le service avec ou non des critères.
        /// </summary>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>Le nombre d'enregistrement.</returns>
        protected int SQLCompte(string psCondition = "")
        {
            decimal valeur = SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, "*", psCondition, "count"));
            return decimal.ToInt32(valeur);
        }

        /// <summary>
        /// Opération de comtage sur le service avec ou non des critères, regroupé par.
        /// </summary>
        /// <param name="rubriquesRegroupement">Les rubriques de regroupement.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <param name="rubriquedansCount">La rubrique à compter sinon *</param>
        /// <returns>Le nombre d'enregistrement.</returns>
        protected Dictionary<string[], decimal> SQLCompte(string[] rubriquesRegroupement, string psCondition = "", string rubriquedansCount = "*")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, rubriquedansCount, rubriquesRegroupement, psCondition, "count"));
        }

        /// <summary>
        /// Sélectionne la valeur maxi d'une rubrique.
        /// </summary>
        /// <param name="psRubrique">Le nom de la rubrique à utiliser.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>La valeur maxi.</returns>
        protected decimal SQLMaximum(string psRubrique, string psCondition = "")
        {
            return SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, psRubrique, psCondition, "max"));
        }

        /// <summary>
        /// Sélectionne la valeur maxi d'une rubrique avec regroupement.
        /// </summary>
        /// <param name="psRubrique">Le nom de la rubrique à utiliser.</param>
        /// <param name="rubriquesRegroupement">Les rubriques de regroupement.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>Dictionnaire des lignes avec les regroupements.</returns>
        protected Dictionary<string[], decimal> SQLMaximum(string psRubrique, string[] rubriquesRegroupement, string psCondition = "")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, psRubrique, rubriquesRegroupement, psCondition, "max"));
        }

        /// <summary>
        /// Sélectionne la valeur mini d'une rubrique.
        /// </summary>
        /// <param name="psRubrique">Le nom de la rubrique à utiliser.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>La valeur minimi.</returns>
        protected decimal SQLMinimum(string psRubrique, string psCondition = "")
        {
            return SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, psRubrique, psCondition, "min"));
        }

        /// <summary>
        /// Sélectionne la valeur mini d'une rubrique avec regroupement.
        /// </summary>
        /// <param name="psRubrique">Le nom de la rubrique à utiliser.</param>
        /// <param name="rubriquesRegroupement">Les rubriques de regroupement.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>Dictionnaire des lignes avec les regroupements.</returns>
        protected Dictionary<string[], decimal> SQLMinimum(string psRubrique, string[] rubriquesRegroupement, string psCondition = "")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, psRubrique, rubriquesRegroupement, psCondition, "min"));
        }

        /// <summary>
        /// Sélectionne la somme des rubriques.
        /// </summary>
        /// <param name="psRubrique">Le nom de la rubrique à utiliser.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>La somme des rubriques.</returns>
        protected decimal SQLSomme(string psRubrique, string psCondition = "")
        {
            return SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, psRubrique, psCondition, "sum"));
        }

        /// <summary>
        /// Sélectionne la somme des rubriques avec regroupement.
        /// </summary>
        /// <param name="psRubrique">Le nom de la rubrique à utiliser.</param>
        /// <param name="rubriquesRegroupement">Les rubriques de regroupement.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>Dictionnaire des lignes avec les regroupements.</returns>
        protected Dictionary<string[], decimal> SQLSomme(string psRubrique, string[] rubriquesRegroupement, string psCondition = "")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, psRubrique, rubriquesRegroupement, psCondition, "sum"));
        }

        /// <summary>
        /// Sélectionne la moyenne des rubriques.
        /// </summary>
        /// <param name="psRubrique">Le nom de la rubrique à utiliser.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>la moyenne calculée.</returns>
        protected decimal SQLMoyenne(string psRubrique, string psCondition = "")
        {
            return SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, psRubrique, psCondition, "avg"));
        }

        /// <summary>
        /// Sélectionne la moyenne des rubriques avec regroupement.
        /// </summary>
        /// <param name="psRubrique">Le nom de la rubrique à utiliser.</param>
        /// <param name="rubriquesRegroupement">Les rubriques de regroupement.</param>
        /// <param name="psCondition">Condition de recherche.</param>
        /// <returns>Dictionnaire des lignes avec les regroupements.</returns>
        protected Dictionary<string[], decimal> SQLMoyenne(string psRubrique, string[] rubriquesRegroupement, string psCondition = "")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, psRubrique, rubriquesRegroupement, psCondition, "avg"));
        }

        /// <summary>
        /// Sauvegarde de tableau d'enregistrement tout en nomade.
        /// </summary>
        /// <param name="enregistrements">tableau d'enregistrements</param>
        protected bool SQLSynchroGestionEnregistrements(T[] enregistrements)
        {
            if (enregistrements.Count() == 0) return false;

            //on filtre les enregistrements à insérer des enregistrement à modifier
            T[] TenregistrementDelete = enregistrements.Where(a => a.gestionEnr.bSQLDelete || a.gestionEnr.bSQLInsert || a.gestionEnr.bSQLUpdate).ToArray();
            T[] TenregistrementDeleteSeul = enregistrements.Where(a => a.gestionEnr.bSQLDelete).ToArray();
            T[] TenregistrementInsert = enregistrements.Where(a => a.gestionEnr.bSQLInsert).ToArray();
            T[] TenregistrementUpdate = enregistrements.Where(a => a.gestionEnr.bSQLUpdate).ToArray();

            //on joue les checkvalidité sur tout les enregistrements
            foreach (T entite in TenregistrementDelete)
            {
                remplieValeursCleEtrangereEntite(entite, shema, cnx);
                if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    if ((string)shema.rubriqueClePrimaire.property.GetValue(entite) == "" || shema.rubriqueClePrimaire.property.GetValue(entite) == null)
                    {
                        throw new BRIDATOException("Une clé primaire de type chaine ne peut pas être vide.");
                    }
                }

                if (!entite.gestionEnr.bSQLDelete)
                {
                    if (!entite.isValide())
                    {
                        entite.gestionEnr.delencheBRIDATOException();
                    }
                }
            }

            using (BRINOREL sql = getObjetSQLPourEcritures(cnx))
            {
                if (TenregistrementDeleteSeul.Count() > 0)
                {
                    string s = cnx.construitRequeteDelete(TenregistrementDeleteSeul, shema);
                    WIN.WriteLine("Batch-" + s);
                    sql.ExecClose(s);
                }
                if (TenregistrementUpdate.Count() > 0)
                {
                    foreach (T entite in TenregistrementUpdate)
                    {
                        string s = cnx.construitRequeteUpdate(entite, shema);
                        WIN.WriteLine("Batch-" + s);
                        sql.ExecClose(s);
                    }
                }
                if (TenregistrementInsert.Count() > 0)
                {
                    string s = cnx.construitRequeteInsert(TenregistrementInsert, shema);
                    WIN.WriteLine("Batch-" + s);
                    string[] S2 = s.Split(new string[] { ";\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string q in S2)
                    {
                        sql.ExecClose(q + ";");
                    }

                    // faut gérer le lastinsert uniquement si la colonne de clé est un int
                    object valuepk = shema.rubriqueClePrimaire.property.GetValue(TenregistrementInsert[0]);
                    if (!cnx.isAzUUID(shema, valuepk))
                    {
                        if (valuepk is long)
                        {
                            long cle = sql.bdd.getLastInsertId();
                            foreach (T entite in TenregistrementInsert)
                            {
                                // un bien petit contrôle si la clé en insertion massive a était foutu dans les 3 champs différents,
                                // on prend que le premier quand les autres sont à 0
                                long val = (long)shema.rubriqueClePrimaire.property.GetValue(entite);
                                if (val == 0)
                                {
                                    object convert = Convert.ChangeType(cle, shema.rubriqueClePrimaire.property.FieldType);
                                    shema.rubriqueClePrimaire.property.SetValue(entite, convert);
                                }
                                else
                                {
                                    cle = val; // si on a déjà une valeur dans la premiere c'est on la prend pour mettre en cache
                                }
                                cle++;
                            }
                        }
                    }
                }
            }
            //on considere le travail fini
            foreach (T entite in TenregistrementDelete)
            {
                entite.gestionEnr.razModifications();
                entite.gestionEnr.bFromBDD = true;
                entite.gestionEnr.bAnalyseSynchroBddEffectue = false;
            }

            return true;
        }


        /// <summary>
        /// Sauvegardes de l'entité en enregistrant les infos de modifications dans la base de données. 
        /// </summary>
        /// <param name="enregistrement">Entité à enregistrer en Base.</param>
        /// <returns>La clé primaire de l'entité, ou une chaine vide.</returns>
        protected string SQLSynchroGestionEnregistrement(T enregistrement)
        {
            return SQLSynchroGestionEnregistrement(enregistrement, shema, cnx);
        }

        /// <summary>
        /// Sauvegardes de l'entité en enregistrant les infos de modifications. 
        /// </summary>
        /// <param name="enregistrement">Entité à enregistrer en Base.</param>
        /// <param name="shemaAUtiliser">Schéma à utiliser.</param>
        /// <param name="cnxAUtiliser">Cnx à utiliser.</param>
        /// <returns>La clé primaire de l'entité, ou une chaine vide.</returns>
        protected string SQLSynchroGestionEnregistrement(BRIDATOEnr enregistrement, BRIDATOAttributTableBdd shemaAUtiliser, BRIDATOBddCnx cnxAUtiliser)
        {
            if (enregistrement == null)
            {
                return "";
            }

            if (enregistrement.gestionEnr == null)
            {
                throw new BRIDATOException("La clé de gestion doit être renseigné pour que DumpEnrToTable fonctionne.");
            }

            if (shemaAUtiliser.enregistrements == null)
            {
                shemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
            }

            bool bEffectueUnTraitement = enregistrement.gestionEnr.bSQLInsert || enregistrement.gestionEnr.bSQLUpdate || enregistrement.gestionEnr.bSQLDelete;
            if (bEffectueUnTraitement)
            {
                remplieValeursCleEtrangereEntite(enregistrement, shemaAUtiliser, cnxAUtiliser);

                if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    if ((string)shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement) == "" || shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement) == null)
                    {
                        throw new BRIDATOException("Une clé primaire de type chaine ne peut pas être vide.");
                    }
                }

                using (BRINOREL sql = getObjetSQLPourEcritures(cnxAUtiliser))
                {
                    string query;
                    // si on supprime l'enregistrement, il ne sert plus à rien de faire les autres taches (insertion update suppression)
                    if (enregistrement.gestionEnr.bSQLDelete)
                    {
                        query = cnx.construitRequeteDelete(enregistrement, shemaAUtiliser);
                        sql.ExecClose(query);
                        if (bLogRequete)
                        {
                            BRIDATOSync sync = cnx.getObjectSynchro();
                            sync.Sync(query, BRIDATOSync.BRIDATOSyncTypeRq.REQ_DELETE, enregistrement);
                        }
                        //on déconecte car il y a du zero pointeur
                        if (shemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                        {
                            shemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                        }
                        enregistrement = null;

                        return "";
                    }
                    else
                    {
                        if (!enregistrement.isValide())
                        {
                            enregistrement.gestionEnr.delencheBRIDATOException();
                        }

                        if (enregistrement.gestionEnr.bSQLUpdate)
                        {
                            query = cnx.construitRequeteUpdate(enregistrement, shemaAUtiliser);
                            sql.ExecClose(query);

                            if (bLogRequete)
                            {
                                BRIDATOSync sync = cnx.getObjectSynchro();
                                sync.Sync(query, BRIDATOSync.BRIDATOSyncTypeRq.REQ_UPDATE, enregistrement);
                            }
                        }

                        if (enregistrement.gestionEnr.bSQLInsert)
                        {
                            query = cnx.construitRequeteInsert(enregistrement, shemaAUtiliser);
                            sql.ExecClose(query);

                            if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(long))
                            {
                                if ((long)shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement) == 0)
                                {
                                    long cle = sql.bdd.getLastInsertId();
                                    object convert = Convert.ChangeType(cle, shema.rubriqueClePrimaire.property.FieldType);
                                    shemaAUtiliser.rubriqueClePrimaire.property.SetValue(enregistrement, convert);
                                }
                            }
                            if (bLogRequete)
                            {
                                BRIDATOSync sync = cnx.getObjectSynchro();
                                sync.Sync(query, BRIDATOSync.BRIDATOSyncTypeRq.REQ_INSERT, enregistrement);
                            }

                        }
                    }
                }

                enregistrement.gestionEnr.razModifications();
                enregistrement.gestionEnr.bFromBDD = true;
                enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
                //on déconecte car il y a du zero pointeur
                if (shemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                {
                    shemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                }
                shemaAUtiliser.enregistrements.Add(enregistrement.ToString(), enregistrement);
            }

            foreach (BRIDATOAttributTableBdd lienBddFille in shemaAUtiliser.tabTables)
            {
                // on passe de reflexion à fortement typée
                BRIDATOEnr enr2 = (BRIDATOEnr)lienBddFille.conditionJointure.property.GetValue(enregistrement);
                if (enr2 != null)
                {
                    SQLSynchroGestionEnregistrement(enr2, lienBddFille, cnxAUtiliser);
                }
            }

            object value = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
            return value == null ? "" : value.ToString();
        }

        #region méthode similaire à l'BRIDATOTable mais sans aspect métier ( sauvegarde en masse)

        /// <summary>
        /// Recupere le shema d'une classe
        /// </summary>
        /// <param name="typeT"></param>
        /// <returns></returns>
        internal static BRIDATOAttributTableBdd getShemaClass(Type typeT, ref Char sAlias, bool pbAvecTableLie, bool pbTableSecondaire = false, bool barchive = false)
        {
            BRIDATOAttributTableBdd shema;

            List<BRIDATOAttributRubriqueBdd> rubriques = new List<BRIDATOAttributRubriqueBdd>();
            List<BRIDATOAttributTableBdd> tabTables = new List<BRIDATOAttributTableBdd>();
            BRIDATOAttributTableBdd[] CustomAttributes = (BRIDATOAttributTableBdd[])typeT.GetCustomAttributes(typeof(BRIDATOAttributTableBdd), false);

            if (CustomAttributes.Count() == 0)
            {
                throw new BRIDATOException("Erreur description type " + typeT + " aucun attribut BRIDATOTableBdd trouvé.");
            }
            shema = CustomAttributes[0];
            if (barchive) shema.setModeArchive();
            shema.bRecupValeursTablesLies = pbAvecTableLie;
            shema.sNomAlias = sAlias.ToString();
            int i = Convert.ToInt32(sAlias);
            i++;
            sAlias = Convert.ToChar(i);

            Type ttt = typeT;

            for (; typeT.BaseType != typeT && typeT != typeof(BRIDATOEnr); typeT = typeT.BaseType)
            {
                FieldInfo[] lesProprietes = typeT.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                int i2 = 0;

                foreach (FieldInfo pInfo in lesProprietes)
                {
                    object[] lstAttrs = pInfo.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
                    if (lstAttrs.Count() > 0)
                    {
                        BRIDATOAttributRubriqueBdd attr = (BRIDATOAttributRubriqueBdd)lstAttrs[0];
                        attr.property = pInfo;
                        attr.iPos = i2;
                        i2++;

                        rubriques.Add(attr);
                        if (attr.bClePrimaire)
                        {
                            shema.rubriqueClePrimaire = attr;
                        }
                    }

                    if (pbAvecTableLie)
                    {
                        object[] cles = pInfo.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);

                        if (cles.Count() > 0)
                        {
                            if (pInfo.FieldType.ToString() == typeT.ToString() & pbTableSecondaire)
                            {

                            }
                            else
                            {
                                if (!tabTables.Any(a => a.conditionJointure.property.Name == pInfo.Name))
                                {
                                    BRIDATOAttributTableBdd tableSecondaire = getShemaClass(pInfo.FieldType, ref sAlias, true, true, barchive);
                                    tableSecondaire.conditionJointure = (BRIDATOAttributCleExterneBdd)cles[0];
                                    tableSecondaire.conditionJointure.property = pInfo;
                                    tableSecondaire.enregistrements = new Dictionary<string, BRIDATOEnr>();

                                    tableSecondaire.conditionJointure.tableLocal = shema;
                                    tableSecondaire.conditionJointure.tableLie = tableSecondaire;

                                    tableSecondaire.conditionJointure.sNomRubriqueLocal = shema.replaceTable(tableSecondaire.conditionJointure.sNomRubriqueLocal);
                                    tableSecondaire.conditionJointure.sNomRubriqueTableLie = tableSecondaire.replaceTable(tableSecondaire.conditionJointure.sNomRubriqueTableLie);

                                    tabTables.Add(tableSecondaire);
                                }
                                else
                                {
                                    Console.WriteLine("test");
                                }
                            }
                        }
                    }
                }
            }

            FieldInfo[] lesPropretesTravail = ttt.GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);

            foreach (FieldInfo pInfo in lesPropretesTravail)
            {
                if (pInfo.FieldType == typeof(BRIDATOGestionEnr))
                {
                    shema.gestionEnrProperty = pInfo;
                }
            }

            shema.tabRubrique = rubriques.ToArray();
            shema.tabTables = tabTables.ToArray();
            shema.typeEnr = ttt;

            return shema;
        }

        /// <summary>
        /// Définie l'objet gestionenr pour modifier la base en AJOUT ou en UPDATE
        /// </summary>
        /// <param name="enregistrementsReferences">Enregistrement de la base de données à synchroniser</param>
        /// <param name="enregistrements">Enregistrements de saisie théoriquement</param>
        /// <returns>la liste des enregistrements réellement modifiés</returns>
        protected T[] calculGestionEnregistrement(T[] enregistrementsReferences, T[] enregistrements)
        {
            Dictionary<string, T> colReferences = new Dictionary<string, T>();
            List<T> TenregistrementsNouveaux = new List<T>();
            Char cTmp = 'A';


            BRIDATOAttributTableBdd shemaHistorique = shema;

            foreach (T reference in enregistrementsReferences)
            {
                object value = shemaHistorique.rubriqueClePrimaire.property.GetValue(reference);
                colReferences.Add(value.ToString(), reference);
            }

            foreach (T entite in enregistrements)
            {
                if (entite is BRIDATOEnr)
                {
                    object cle = shemaHistorique.rubriqueClePrimaire.property.GetValue(entite);
                    if (cle == null)
                    {
                        throw new BRIDATOException("Clé primaire obligatoire.");
                    }
                    string sCle = cle.ToString();

                    if (colReferences.ContainsKey(sCle))
                    {
                        BRIDATOEnr val = colReferences[sCle];

                        Char cAlias = 'A';
                        BRIDATOAttributTableBdd shemaAUtiliser = BRIDATOTable<T>.getShemaClass(val.GetType(), ref cAlias, bRecuperesLesValeursDesTablesLies);

                        copieEnrToEnr(val, shemaAUtiliser, entite, shemaHistorique, cnx);
                    }
                    else
                    {
                        nouvelleEnregistrementDansLaBase(entite, shemaHistorique);
                        TenregistrementsNouveaux.Add(entite);
                    }
                }
            }

            List<T> Tenregistrements = new List<T>(colReferences.Values.ToArray());
            Tenregistrements.AddRange(TenregistrementsNouveaux);
            return Tenregistrements.ToArray();
        }

        /// <summary>
        /// Met les propriétés de gestion dans un enregistrement ajouté dans la base
        /// </summary>
        private void nouvelleEnregistrementDansLaBase(BRIDATOEnr entite, BRIDATOAttributTableBdd schemaAUtiliser)
        {
            if (entite.gestionEnr == null)
            {
                entite.gestionEnr = new BRIDATOGestionEnr(false);
            }
            else
            {
                entite.gestionEnr.bFromBDD = false;
            }

            remplieValeursCleEtrangereEntite(entite, schemaAUtiliser, cnx);

            foreach (BRIDATOAttributTableBdd lienBddFille in schemaAUtiliser.tabTables)
            {
                object entite2 = lienBddFille.conditionJointure.property.GetValue(entite);
                if (entite2 != null)
                {
                    controlValiditeEnrSousTable(entite, schemaAUtiliser, (BRIDATOEnr)entite2, lienBddFille);
                }
            }
        }

        /// <summary>
        /// Contrôle la valeur de l'enregistrement a sauvegarder.
        /// </summary>
        /// <param name="enregistrementPrincipal">Enregistrement principal</param>
        /// <param name="shemaTablePrincipal">Shema principal</param>
        /// <param name="enrEnJointure">Enregistrement secondaire</param>
        /// <param name="shemaTableEnJointure">Shema secondaire</param>
        private void controlValiditeEnrSousTable(BRIDATOEnr enregistrementPrincipal, BRIDATOAttributTableBdd shemaTablePrincipal, BRIDATOEnr enrEnJointure, BRIDATOAttributTableBdd shemaTableEnJointure)
        {
            BRIDATOEnr[] tabEnregistement = new BRIDATOEnr[1];
            tabEnregistement[0] = enrEnJointure;
            if (shemaTablePrincipal.enregistrements == null)
            {
                shemaTablePrincipal.enregistrements = new Dictionary<string, BRIDATOEnr>();
                completeArrayTablesLie(); //on charge toutes les références des cles externes disponibles sinon pas d'achat de nomade
            }
            if (shemaTableEnJointure.enregistrements.ContainsKey(enrEnJointure.ToString()))
            {
                enrEnJointure.gestionEnr = new BRIDATOGestionEnr(true);
                BRIDATOEnr enr = shemaTableEnJointure.enregistrements[enrEnJointure.ToString()];
                copieEnrToEnr(enr, shemaTableEnJointure, enrEnJointure, shemaTableEnJointure, cnx);
                shemaTableEnJointure.conditionJointure.property.SetValue(enregistrementPrincipal, enr);
            }
            else
            {
                enrEnJointure.gestionEnr = new BRIDATOGestionEnr(false);
                SQLSynchroGestionEnregistrement(enrEnJointure, shemaTableEnJointure, cnx);
            }
        }

        /// <summary>
        /// Execute une requete sql et collecte les rubriques dictionaries, la clé étant string[]
        /// </summary>
        /// <param name="rubriquesRegroupement">Rubriques de regroupement</param>
        /// <param name="psRequete">Requete Sql</param>
        /// <returns>Valeurs retournées</returns>
        private Dictionary<string[], decimal> SQLExecOperation(string[] rubriquesRegroupement, string psRequete)
        {
            Dictionary<string[], decimal> dico = new Dictionary<string[], decimal>();
            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                if (sql.Exec(psRequete))
                {
                    while (sql.Suivant())
                    {
                        dico.Add(sql.ColonnesToString(rubriquesRegroupement.Count(), 0), sql.ColDecimal(rubriquesRegroupement.Count()));
                    }
                }
            }
            return dico;
        }

        /// <summary>
        /// Execute une requete sql et collecte le decimal
        /// </summary>
        /// <param name="psRequete"></param>
        /// <returns></returns>
        private decimal SQLExecOperationSimple(string psRequete)
        {
            decimal retour = 0;
            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                if (sql.Exec(psRequete))
                {
                    if (sql.Suivant())
                    {
                        string ssRet = sql.Col(0);
                        try
                        {
                            retour = Decimal.Parse(ssRet);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            return retour;
        }


        /// <summary>
        /// recupére un initialise un objet sql
        /// </summary>
        /// <param name="cnxAUtiliser">Connexion à utiliser à reprendre pour la nomade</param>
        /// <returns>Objet sql initialisé avec événements</returns>
        private BRINOREL getObjetSQLPourLectures(BRIDATOBddCnx cnxAUtiliser)
        {
            BRINOREL sql = new BRINOREL(cnxAUtiliser);
            sql.eveSQLRqEnvoi += requeteLectureEnvoi;
            sql.eveSQLRqEnvoye += requeteLectureEnvoye;
            return sql;
        }

        /// <summary>
        /// recupére un initialise un objet sql
        /// </summary>
        /// <param name="cnxAUtiliser">Connexion à utiliser à reprendre pour la nomade</param>
        /// <returns>Objet sql initialisé avec événements</returns>
        private BRINOREL getObjetSQLPourEcritures(BRIDATOBddCnx cnxAUtiliser)
        {
            BRINOREL sql = new BRINOREL(cnxAUtiliser);
            sql.eveSQLRqEnvoi += requeteEcritureEnvoi;
            sql.eveSQLRqEnvoye += requeteEcritureEnvoye;
            return sql;
        }

        /// <summary>
        /// Complete la clé étrangère pour les jointures
        /// </summary>
        /// <param name="enregistrement">Enr de la classe</param>
        /// <param name="schemaAUtiliser">Shema de la table</param>
        private void remplieValeursCleEtrangereEntite(BRIDATOEnr enregistrement, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser)
        {
            foreach (BRIDATOAttributTableBdd shemaTableLiee in schemaAUtiliser.tabTables)
            {
                BRIDATOEnr objetLienPourValeur = (BRIDATOEnr)shemaTableLiee.conditionJointure.property.GetValue(enregistrement);
                if (objetLienPourValeur != null)
                {
                    if (objetLienPourValeur.gestionEnr != null)
                    {
                        object cle = shemaTableLiee.rubriqueClePrimaire.property.GetValue(objetLienPourValeur);

                        if (objetLienPourValeur.gestionEnr.bFromBDD)
                        {
                            if (cle != null)
                            {
                                if (!shemaTableLiee.enregistrements.ContainsKey(cle.ToString()))
                                {
                                    shemaTableLiee.enregistrements.Add(cle.ToString(), objetLienPourValeur);
                                }

                                shemaTableLiee.conditionJointure.sValeurJointure = cle.ToString();
                            }
                        }
                        else
                        {
                            throw new BRIDATOException("La cle " + (cle != null ? cle.ToString() : null) + " n'existe pas dans la table " + shemaTableLiee.conditionJointure.tableLie.sNomTable);
                        }
                    }
                    else
                    {
                        object cle = shemaTableLiee.rubriqueClePrimaire.property.GetValue(objetLienPourValeur);
                        if (cle != null)
                        {
                            shemaTableLiee.conditionJointure.sValeurJointure = cle.ToString();
                        }
                    }
                }
                else
                {
                    shemaTableLiee.conditionJointure.sValeurJointure = null;
                }

                if (enregistrement.gestionEnr != null)
                {
                    foreach (BRIDATOAttributCleExterneBdd cleModifiee in enregistrement.gestionEnr.tabClesExternesModifies)
                    {
                        if (shemaTableLiee.conditionJointure.sNomRubriqueLocal == schemaAUtiliser.replaceTable(cleModifiee.sNomRubriqueLocal) &&
                            shemaTableLiee.conditionJointure.sNomRubriqueTableLie == shemaTableLiee.replaceTable(cleModifiee.sNomRubriqueTableLie))
                        {
                            cleModifiee.sValeurJointure = shemaTableLiee.conditionJointure.sValeurJointure;
                            cleModifiee.tableLocal = shemaTableLiee.conditionJointure.tableLocal;
                            cleModifiee.tableLie = shemaTableLiee.conditionJointure.tableLie;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remplie une classe depuis une requete
        /// </summary>
        /// <param name="enregistrement">Classe passée à remplir</param>
        /// <param name="clsql">Reader pour remplissage</param>
        /// <param name="shemaAUtiliser">schema à utiliser</param>
        /// <param name="piPosColonne">Decalage de la position de la première colonne</param>
        private static int remplieInstanceDepuisRequete(BRIDATOEnr enregistrement, BRINOREL clsql, BRIDATOAttributTableBdd shemaAUtiliser, int piPosColonne = 1)
        {
            int ipos = piPosColonne;

            bool bRecupValeursTablesLies = shemaAUtiliser.bRecupValeursTablesLies;

            enregistrement._bArchive = shemaAUtiliser.isModeArchive();

            // la récup des données evolue car au deasci la classe sur laquelle on ecrit est dejà instanciée et donc les ref sont biensur.
            // le code va evoluer au quote à qoute des refonde.
            object cleCourante = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
            if (cleCourante == null || cleCourante.ToString() == "" || cleCourante.ToString() == "0")
            {
                ipos = affecteProprieteDepuisRequete(clsql, enregistrement, shemaAUtiliser.tabRubrique, ipos);
            }

            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd shemaTableFille in shemaAUtiliser.tabTables)
                {
                    object valeurCauFormatSql;
                    int iPosCourante = shemaTableFille.positionClePrimaire + ipos;
                    object cle = clsql.bdd.readDataReader(iPosCourante);
                    bool bLaTableAUneValeur = true;
                    if (cle != null)
                    {
                        string skey = cle.ToString();
                        if (skey != "")
                        {
                            if (shemaTableFille.enregistrements.ContainsKey(skey))
                            {
                                valeurCauFormatSql = shemaTableFille.enregistrements[skey];
                                shemaTableFille.conditionJointure.property.SetValue(enregistrement, valeurCauFormatSql);
                            }
                            else
                            {
                                valeurCauFormatSql = Activator.CreateInstance(shemaTableFille.conditionJointure.property.FieldType);
                                shemaTableFille.enregistrements.Add(skey, (BRIDATOEnr)valeurCauFormatSql);
                                BRIDATOGestionEnr gestionEnr = new BRIDATOGestionEnr(true);
                                shemaTableFille.gestionEnrProperty.SetValue(valeurCauFormatSql, gestionEnr);

                                shemaTableFille.conditionJointure.property.SetValue(enregistrement, valeurCauFormatSql);
                                BRIDATOEnr enrFille = (BRIDATOEnr)shemaTableFille.conditionJointure.property.GetValue(enregistrement);

                                // On gère que 1 niveau à l'heure actuelle attention
                                if (bRecupValeursTablesLies)
                                {
                                    ipos = remplieInstanceDepuisRequete(enrFille, clsql, shemaTableFille, ipos);
                                    bLaTableAUneValeur = false;
                                }
                                else
                                {
                                    shemaTableFille.rubriqueClePrimaire.property.SetValue(valeurCauFormatSql, cle);
                                }
                            }
                            if (shemaTableFille.conditionJointure.property.FieldType == typeof(BRIDATOEnr))
                            {
                                shemaTableFille.conditionJointure.property.SetValue(enregistrement, valeurCauFormatSql);
                            }
                            if (shemaTableFille.conditionJointure.property.FieldType == typeof(List<BRIDATOEnr>))
                            {
                                List<BRIDATOEnr> valeurs = (List<BRIDATOEnr>)shemaTableFille.conditionJointure.property.GetValue(enregistrement);
                                valeurs.Add((BRIDATOEnr)valeurCauFormatSql);
                            }
                        }
                    }
                    if (bLaTableAUneValeur)
                    {
                        ipos += shemaTableFille.getDecalage();
                    }
                }
            }

            return ipos;
        }

        /// <summary>
        /// En fonction de la table affecte la propriété a l'enregistrement
        /// </summary>
        /// <param name="clsql">Select</param>
        /// <param name="enregistrement">Enr en cours de traitement</param>
        /// <param name="rubriquesBdd">Rubriques bdd a testée</param>
        /// <param name="piPosColonne">position d'origine recu</param>
        /// <returns>position en cours</returns>
        private static int affecteProprieteDepuisRequete(BRINOREL clsql, BRIDATOEnr enregistrement, BRIDATOAttributRubriqueBdd[] rubriquesBdd, int piPosColonne)
        {
            int ipos = piPosColonne;
            foreach (BRIDATOAttributRubriqueBdd prop in rubriquesBdd)
            {
                object valeurCauFormatSql = clsql.bdd.readDataReader(ipos);
                ipos++;
                if (valeurCauFormatSql != null)
                {
                    if (valeurCauFormatSql.GetType() != typeof(DBNull))
                    {
                        #region analyse du cast
                        if (valeurCauFormatSql.GetType() == typeof(UInt32))
                        {
                            string num = valeurCauFormatSql.ToString();
                            if (prop.property.FieldType.FullName == "System.Int32")
                            {
                                int iBis = int.Parse(num);
                                prop.property.SetValue(enregistrement, iBis);
                            }
                            else
                            {
                                long lBis = long.Parse(num);
                                prop.property.SetValue(enregistrement, lBis);
                            }
                            continue;
                        }
                        if (prop.property.FieldType.FullName == "System.Boolean" && (valeurCauFormatSql.GetType() == typeof(SByte) || valeurCauFormatSql.GetType() == typeof(Int16) || valeurCauFormatSql.GetType() == typeof(Byte) || valeurCauFormatSql.GetType() == typeof(Int32) || valeurCauFormatSql.GetType() == typeof(UInt64)))
                        {
                            String value = valeurCauFormatSql.ToString();
                            bool bValue;
                            if (value == "1")
                            {
                                bValue = true;
                            }
                            else
                            {
                                bValue = false;
                            }
                            prop.property.SetValue(enregistrement, bValue);
                            continue;
                        }
                        if(valeurCauFormatSql.GetType() == typeof(DateTime) && prop.property.FieldType.Name == "String")
                        {
                            prop.property.SetValue(enregistrement, ((DateTime)valeurCauFormatSql).ToString("yyyyMMddHHmm"));
                            continue;
                        }
                        if (valeurCauFormatSql.GetType() == typeof(string) && prop.property.FieldType.FullName != "System.String")
                        {
                            switch (prop.property.FieldType.Name)
                            {
                                case "DateTime":
                                    prop.property.SetValue(enregistrement, new DateTime(0));
                                    break;
                                case "Decimal":
                                    prop.property.SetValue(enregistrement, new Decimal());
                                    break;
                                case "Double":
                                    prop.property.SetValue(enregistrement, 0.0);
                                    break;
                                case "Int64":
                                    prop.property.SetValue(enregistrement, 0L);
                                    break;
                                case "Nullable`1":
                                    prop.property.SetValue(enregistrement, null);
                                    break;
                                case "Boolean":
                                    prop.property.SetValue(enregistrement, null);
                                    break;
                                default:
                                    prop.property.SetValue(enregistrement, 0);
                                    break;
                            }
                            continue;
                        }
                        #endregion
                        prop.property.SetValue(enregistrement, valeurCauFormatSql);
                    }
                    else
                    {
                        if (prop.bNullable)
                        {
                            prop.property.SetValue(enregistrement, null);
                        }
                    }
                }
                else
                {
                    if (prop.bNullable)
                    {
                        prop.property.SetValue(enregistrement, null);
                    }
                }
            }
            return ipos;
        }

        /// <summary>
        /// Recopie les informations d'un enregistement à un autre sur la base de leur shema
        /// </summary>
        /// <param name="enregistrementReference">enr Setter</param>
        /// <param name="schemaReferenceAUtiliser">Schema enr setter</param>
        /// <param name="enregistrement">enr getter</param>
        /// <param name="schemaEnregistrement">Schema getter enr</param>
        /// <param name="cnxAUtiliser">cnx a utiliser</param>
        private void copieEnrToEnr(BRIDATOEnr enregistrementReference, BRIDATOAttributTableBdd schemaReferenceAUtiliser, BRIDATOEnr enregistrement, BRIDATOAttributTableBdd schemaEnregistrement, BRIDATOBddCnx cnxAUtiliser)
        {
            Type tp = enregistrementReference.GetType();
            PropertyInfo[] tabRubriques = tp.GetProperties();

            //recopie des infos de l'élément actuel.
            foreach (PropertyInfo propAVal in tabRubriques.Where(a => a.GetSetMethod() != null))
            {
                object val = propAVal.GetValue(enregistrement, null);
                if (val == null)
                {
                    val = propAVal.GetValue(enregistrementReference, null);
                    if (val is BRIDATOEnr)
                    {
                        for (int i = 0; i < schemaEnregistrement.tabTables.Count(); i++)
                        {
                            BRIDATOAttributTableBdd tableRefEnr = schemaReferenceAUtiliser.tabTables[i];
                            BRIDATOAttributTableBdd tableActuelle = schemaEnregistrement.tabTables[i];

                            bool bEstDejaEnrChange = false;
                            foreach (BRIDATOAttributCleExterneBdd cleModifiee in enregistrement.gestionEnr.tabClesExternesModifies)
                            {
                                bEstDejaEnrChange = tableActuelle.conditionJointure.property == cleModifiee.property;
                                if (bEstDejaEnrChange)
                                {
                                    break;
                                }
                            }
                            if (!bEstDejaEnrChange)
                            {
                                BRIDATOEnr enrV = (BRIDATOEnr)tableRefEnr.conditionJointure.property.GetValue(enregistrementReference);
                                if (enrV == val)
                                {
                                    tableActuelle.conditionJointure.property.SetValue(enregistrement, val);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        propAVal.SetValue(enregistrementReference, null, null);
                    }
                }
                else
                {
                    if (val is BRIDATOEnr)
                    {
                        //maj plus bas
                        continue;
                    }
                    else
                    {
                        propAVal.SetValue(enregistrementReference, val, null);
                    }
                }
            }

            remplieValeursCleEtrangereEntite(enregistrementReference, schemaReferenceAUtiliser, cnxAUtiliser);
            remplieValeursCleEtrangereEntite(enregistrement, schemaEnregistrement, cnxAUtiliser);

            //analyse des enregistrements des clés.
            for (int i = 0; i < schemaEnregistrement.tabTables.Count(); i++)
            {
                BRIDATOAttributTableBdd tableRefEnr = schemaReferenceAUtiliser.tabTables[i];
                BRIDATOAttributTableBdd tableActuelle = schemaEnregistrement.tabTables[i];

                BRIDATOEnr enrEncours = (BRIDATOEnr)tableActuelle.conditionJointure.property.GetValue(enregistrement);
                BRIDATOEnr enrSetter = (BRIDATOEnr)tableRefEnr.conditionJointure.property.GetValue(enregistrementReference);

                if (tableActuelle.conditionJointure.sValeurJointure != null)
                {
                    if (tableRefEnr.enregistrements.ContainsKey(tableActuelle.conditionJointure.sValeurJointure))
                    {
                        if (enrEncours == null)
                        {
                            enrEncours = enrSetter;
                        }
                        else
                        {
                            enrEncours.gestionEnr = new BRIDATOGestionEnr(true);
                        }
                    }
                    else
                    {
                        recupAllTableLie(tableRefEnr);
                        if (!tableRefEnr.enregistrements.ContainsKey(tableActuelle.conditionJointure.sValeurJointure))
                        {
                            enrEncours.gestionEnr = new BRIDATOGestionEnr(false);
                            SQLSynchroGestionEnregistrement(enrEncours, tableActuelle, cnx);
                            tableActuelle.conditionJointure.sValeurJointure = tableActuelle.rubriqueClePrimaire.property.GetValue(enrEncours).ToString();
                            recupAllTableLie(tableRefEnr);
                        }
                        else
                        {
                            enrEncours.gestionEnr = new BRIDATOGestionEnr(true);
                        }
                    }
                }

                if (tableActuelle.conditionJointure.sValeurJointure != tableRefEnr.conditionJointure.sValeurJointure)
                {
                    tableRefEnr.conditionJointure.sValeurJointure = tableActuelle.conditionJointure.sValeurJointure;
                    BRIDATOGestionEnr gestionEnr = (BRIDATOGestionEnr)schemaReferenceAUtiliser.gestionEnrProperty.GetValue(enregistrementReference);
                    schemaReferenceAUtiliser.tabTables[i].conditionJointure.property.SetValue(enregistrementReference, tableActuelle.conditionJointure.property.GetValue(enregistrement));
                    gestionEnr.ajouteCleExterneModifie(tableRefEnr.conditionJointure);
                }

                if (enrSetter == null && tableActuelle.conditionJointure.sValeurJointure != null)
                {
                    enrSetter = tableRefEnr.enregistrements[tableActuelle.conditionJointure.sValeurJointure];
                }

                if (enrEncours != null && enrEncours.gestionEnr != null)
                {
                    if (!enrEncours.gestionEnr.bAnalyseSynchroBddEffectue)
                    {
                        try
                        {
                            copieEnrToEnr(enrSetter, tableRefEnr, enrEncours, tableActuelle, cnxAUtiliser);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                            throw new BRIDATOException("Erreur de synchronisation avec la bdd " + enregistrement.GetType() + " / " + enregistrement.ToString());
                        }

                        enrSetter.gestionEnr.bAnalyseSynchroBddEffectue = true;
                        enrEncours.gestionEnr.bAnalyseSynchroBddEffectue = true;
                    }
                }
            }
        }

        #endregion

        #region Méthodes SQL_Select

        /// <summary>
        /// selection des enregistrement avec les enr filtre en OR
        /// </summary>
        /// <param name="enrsFiltre"></param>
        /// <param name="psOrderBy"></param>
        /// <param name="psLimit"></param>
        /// <returns></returns>
        public int SQLSelectEnregistrements(T[] enrsFiltre, string psOrderBy = "", string psLimit = "")
        {
            string condition = "";
            foreach (T item in enrsFiltre)
            {
                BRIDATOEnr entite = item;
                condition = outilSQL.ajouteCondition(condition, "(" + cnx.construitConditionFiltre(shema, entite) + ")", "OR");
            }
            return SQLSelectEnregistrements(condition, psOrderBy, psLimit);
        }

        /// <summary>
        /// Selection des enregistrements
        /// </summary>
        /// <param name="schemaAUtiliser">A Schema recu en mode archive ou pas</param>
        /// <param name="cnxAUtiliser">cnx a utiliser</param>
        /// <param name="psCondition"></param>
        /// <param name="psOrderBy"></param>
        /// <param name="securites"></param>
        /// <param name="psLimit"></param>
        /// <returns></returns>
        private BRIDATOEnr[] SQLSelectEnregistrements(BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser, string psCondition = "", string psOrderBy = "", IACDAttributSecurite[] securites = null, string psLimit = "")
        {
            Dictionary<string, object> dico = new Dictionary<string, object>();
            List<BRIDATOEnr> tabSansPRimary = new List<BRIDATOEnr>();

            string requete = cnx.construitRequeteSelect(schemaAUtiliser, psCondition, psOrderBy, securites, psLimit);

            using (BRINOREL sql = getObjetSQLPourLectures(cnxAUtiliser))
            {
                BRIDATOAttributTableBdd shemaCopie = schemaAUtiliser;
                if (sql.Exec(requete))
                {
                    int iPosClePrimaireDefaut = sql.getIndexColonne(shemaCopie.rubriqueClePrimaire.sNomRubrique);

                    while (sql.Suivant())
                    {
                        object cle = sql.Col(iPosClePrimaireDefaut);
                        BRIDATOEnr enr;
                        if (dico.Keys.Contains(cle.ToString()) && cle.ToString() != "")
                        {
                            enr = (BRIDATOEnr)dico[cle.ToString()];
                        }
                        else
                        {
                            //positions des flags de gestionnement de l'enregistrement
                            BRIDATOGestionEnr gestionEnr = new BRIDATOGestionEnr(true);
                            //on déconecte car il y a du zero pointeur
                            enr = (BRIDATOEnr)Activator.CreateInstance(schemaAUtiliser.typeEnr);
                            schemaAUtiliser.gestionEnrProperty.SetValue(enr, gestionEnr);
                            if (cle.ToString() != "") { 
                                dico.Add(cle.ToString(), enr); 
                            }
                            else
                            {
                                tabSansPRimary.Add(enr);
                            }
                        }

                        remplieInstanceDepuisRequete(enr, sql, shemaCopie);
                    }
                }
                else
                {
                    throw new BRIDATOException("Erreur de définition du type " + schemaAUtiliser.typeEnr + ". Vérifier que les attribues BRIDATOTableBdd / BRIDATORubriqueBdd sont bien présent.");
                }
            }

            ArrayList aaa = new ArrayList(dico.Values);
            aaa.AddRange(tabSansPRimary);

            //on renouvelle le cache en cours
            schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
            foreach (BRIDATOEnr tobestored in aaa)
            {
                tobestored.afterSelect();

                //on déconecte car il y a du zero pointeur
                object cle = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(tobestored);
                if (!schemaAUtiliser.enregistrements.ContainsKey(cle.ToString()))
                {
                    schemaAUtiliser.enregistrements.Add(cle.ToString(), tobestored);
                }
            }

            return (BRIDATOEnr[])aaa.ToArray(schemaAUtiliser.typeEnr);
        }
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Recuperation de la valeur AZUUID incrementé d'un pas.
        /// </summary>
        /// <param name="sNomTable">Nom de la table pour extraction clé .</param>
        /// <param name="iPasIncrementation">le pas d'incrementation</param>
        /// <returns>renvoi l'uuid par rapport au système.</returns>
        public long getAzUUID(string sNomTable, int iPasIncrementation = 1)
        {
            return cnx.getAzUUID(sNomTable, iPasIncrementation);
        }

        /// <summary>
        /// Recuperation de la valeur AZUUID incrementé d'un pas de la table courante.
        /// </summary>
        /// <returns>renvoi l'uuid par rapport au système.</returns>
        public long getAzUUID()
        {
            return cnx.getAzUUID(shema.sNomTable);
        }

        /// <summary>
        /// Supprime tous les enregistrements d'une table.
        /// </summary>
        /// <returns>Le nombre d'enregistrement supprimés.</returns>
        public int razTable()
        {
            using (BRINOREL sql = getObjetSQLPourEcritures(cnx))
            {
                return sql.ExecClose("DELETE FROM " + shema.sNomTable);
            }
        }

        /// <summary>
        /// Récupère un blob sous forme de tableau d'octets.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire.</param>
        /// <param name="sNomRubriqueBlob">Rubrique blob.</param>
        /// <returns>Tableau d'octets.</returns>
        protected byte[] getBlob(object clePrimaire, String sNomRubriqueBlob)
        {
            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                string nbrbyte = cnx.getSizeRubrique(sNomRubriqueBlob);
                if (sql.Exec("SELECT " + nbrbyte + "," + sNomRubriqueBlob + " FROM " + shema.sNomTable + " WHERE " + shema.rubriqueClePrimaire.sNomRubrique + "=" + (clePrimaire is string ? outilSQL.Quote((string)clePrimaire) : clePrimaire)))
                {
                    if (sql.Suivant())
                    {
                        int iTaille = sql.ColInt(0);
                        return sql.ColBytes(1, iTaille);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Récupère un blob et le sauvegarde dans le fichier passé.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire.</param>
        /// <param name="sNomRubriqueBlob">Rubrique blob.</param>
        /// <param name="fichierResultat">fichier qui accueillera la récupération du blob.</param>
        /// <returns>Vrai si la récupération à fonctionnée correctement.</returns>
        protected bool getBlobToFile(object clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichierResultat)
        {
            byte[] LesOctets = null;
            try
            {
                LesOctets = getBlob(clePrimaire, sNomRubriqueBlob);
            }
            catch (Exception)
            {
                //Quand on lit que le debut du blob on fait ça en plus.
                try
                {
                    using (BRINOREL sql = getObjetSQLPourLectures(cnx))
                    {
                        string nbrbyte = cnx.getSizeRubrique(sNomRubriqueBlob);
                        if (sql.Exec("SELECT " + nbrbyte + "," + sNomRubriqueBlob + " FROM " + shema.sNomTable + " WHERE " + shema.rubriqueClePrimaire.sNomRubrique + "=" + (clePrimaire is string ? outilSQL.Quote((string)clePrimaire) : clePrimaire)))
                        {
                            if (sql.Suivant())
                            {
                                int iTaille = sql.ColInt(0);
                                if (iTaille > 0)
                                    LesOctets = System.Text.Encoding.ASCII.GetBytes(sql.Col(1));
                            }
                        }
                    }
                }
                catch
                {

                }
            }
            if (LesOctets != null)
            {
                using (System.IO.FileStream so = new System.IO.FileStream(fichierResultat.FullName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    so.Write(LesOctets, 0, LesOctets.Length);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Récupère un blob compressé crypté et le sauvegarde en claire dans le fichier passé.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire.</param>
        /// <param name="sNomRubriqueBlob">Rubrique blob.</param>
        /// <param name="fichierResultat">fichier qui accueillera la récupération du blob en claire.</param>
        /// <returns>Vrai si la récupération à fonctionnée correctement.</returns>
        protected bool getBlobToFileDecrypDezip(object clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichierResultat)
        {
            System.IO.FileInfo fichierTemporaire = BRIDATOFile.getFichierTemporaire();
            if (getBlobToFile(clePrimaire, sNomRubriqueBlob, fichierTemporaire))
            {
                BRIDATOFile.DecrypteDezip(fichierTemporaire, fichierResultat);
                fichierTemporaire.Delete();
                fichierResultat.Refresh();
                return fichierResultat.Exists;
            }
            else
                return false;
        }

        /// <summary>
        /// Enregistre le blob dans la rubrique définie en compressant et en cryptant le fichier.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire.</param>
        /// <param name="sNomRubriqueBlob">Rubrique blob.</param>
        /// <param name="fichierSource">fichier qui contient le blob en claire.</param>
        protected void addFilecrypziptoblob(object clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichierSource)
        {
            System.IO.FileInfo fichier = BRIDATOFile.CrypteZip(fichierSource);
            Exception exc = null;
            try
            {
                addBlob(clePrimaire, sNomRubriqueBlob, fichier);
            }
            catch (Exception e)
            {
                exc = e;
                throw e; // On relance l'exception transmise car on veut quand meme supprimer le fichier temporaire
            }
            finally //finally est toujours exécuté que l'on accepte les exceptions ou non.
            {
                if (fichier != null)
                    fichier.Delete();
            }
        }

        /// <summary>
        /// mise a jour du blob dans la rubrique définie en compressant et en cryptant le fichier.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire.</param>
        /// <param name="sNomRubriqueBlob">Rubrique blob.</param>
        /// <param name="fichierSource">fichier qui contient le blob en claire.</param>
        protected void setFilecrypziptoblob(long clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichierSource)
        {
            System.IO.FileInfo fichier = BRIDATOFile.CrypteZip(fichierSource);
            Exception exc = null;
            try
            {
                if (!setBlob(clePrimaire, sNomRubriqueBlob, fichier))
                    exc = new BRIDATOException("Erreur setblob");
            }
            catch (Exception e)
            {
                exc = e; // On relance l'exception transmise car on veut quand meme supprimer le fichier temporaire
            }

            if (fichier != null)
                fichier.Delete();

            if (exc != null)
                throw new BRIDATOException(exc.Message);//sortir l'exception manuellement on boucle on plante en http handle dans l'earn safebdd.
        }

        /// <summary>
        /// Ajoute le blob dans la table
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique à mettre à jour en bdd</param>
        /// <param name="buffer">memory bytes</param>
        protected void addBlob(object clePrimaire, String sNomRubriqueBlob, byte[] buffer)
        {
            if (buffer == null)
            {
                throw new BRIDATOException("Buffer null");
            }

            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                string sRqt = "INSERT INTO " + shema.sNomTable +
                            " (" + shema.rubriqueClePrimaire.sNomRubrique + ", " + sNomRubriqueBlob.ToUpper() +
                            ") values(" + (clePrimaire is string ? outilSQL.Quote((string)clePrimaire) : clePrimaire) + ", @file);";
                bool bExecOk = sql.ExecBlob(sRqt, buffer);
                if (!bExecOk)
                    throw new BRIDATOException("Erreur addblob");

                if (bLogRequete)
                {
                    BRIDATOSync sync = cnx.getObjectSynchro();
                    sync.SyncBlob(sRqt, BRIDATOSync.BRIDATOSyncTypeRq.REQ_INSERT, shema, clePrimaire);
                }
            }
        }

        /// <summary>
        /// Ajoute le blob dans la table
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique à mettre à jour en bdd</param>
        /// <param name="fichier">le fichier à tronquer</param>
        protected void addBlob(object clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichier)
        {
            if (fichier == null || !fichier.Exists)
            {
                if (fichier == null)
                {
                    WIN.WriteLine("Aucun fichier passé");
                }
                else
                {
                    WIN.WriteLine(fichier.FullName + "n'existe pas");
                }
                throw new BRIDATOException("Fichier inexistant!");
            }
            addBlob(clePrimaire, sNomRubriqueBlob, BRIDATOFile.FileToBytes(fichier.FullName));
        }

        /// <summary>
        /// Renvoi un blob sous forme de string sur les premiers caractères.
        /// </summary>
        /// <param name="clePrimare">Cle de la table</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique à controler</param>
        /// <returns>String du blob</returns>
        protected string getCodeDeloc(long clePrimare, String sNomRubriqueBlob)
        {
            bool boolean = false;
            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                string rc = "SELECT (left(" + sNomRubriqueBlob.ToUpper() + ",10) = " + sNomRubriqueBlob + ") FROM " + shema.sNomTable +
                        " WHERE " + shema.rubriqueClePrimaire.sNomRubrique + "= " + clePrimare.ToString() + ";";
                if (sql.Exec(rc))
                {
                    if (sql.Suivant())
                    {
                        boolean = sql.Col(0) == "1";
                    }
                }
            }


            if (boolean)
            {
                return Encoding.UTF8.GetString(getBlob(clePrimare, sNomRubriqueBlob));
            }
            else
                return "";
        }

        /// <summary>
        /// Met à jour le blob dans la table
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique à mettre à jour en bdd</param>
        /// <param name="fichier">le fichier à tronquer</param>
        protected bool setBlob(long clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichier)
        {
            try
            {
                if (fichier != null && !fichier.Exists)
                {
                    return false;
                }
                return setBlob(clePrimaire, sNomRubriqueBlob, BRIDATOFile.FileToBytes(fichier.FullName));
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Met à jour le blob dans la table
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique à mettre à jour en bdd</param>
        /// <param name="buffer">Octets du blob</param>
        protected bool setBlob(long clePrimaire, String sNomRubriqueBlob, byte[] buffer)
        {
            try
            {
                if (buffer == null)
                {
                    return false;
                }

                using (BRINOREL sql = getObjetSQLPourLectures(cnx))
                {
                    string sRqt = "UPDATE " + shema.sNomTable + " SET " + sNomRubriqueBlob.ToUpper() + " = @file WHERE " + shema.rubriqueClePrimaire.sNomRubrique + " = " + clePrimaire.ToString();
                    bool bExecOk = sql.ExecBlob(sRqt, buffer);
                    if (!bExecOk) return false;

                    if (bLogRequete)
                    {
                        BRIDATOSync sync = cnx.getObjectSynchro();
                        sync.SyncBlob(sRqt, BRIDATOSync.BRIDATOSyncTypeRq.REQ_UPDATE, shema, clePrimaire);
                    }
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Supprime l'enregistrement du blob dans la table
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        protected void delBlob(long clePrimaire)
        {
            try
            {
                using (BRINOREL sql = getObjetSQLPourLectures(cnx))
                {
                    string sRqt = "DELETE FROM " + shema.sNomTable + " WHERE " + shema.rubriqueClePrimaire.sNomRubrique + " = " + clePrimaire.ToString();
                    sql.ExecClose(sRqt);
                    if (bLogRequete)
                    {
                        BRIDATOSync sync = cnx.getObjectSynchro();
                        sync.SyncBlob(sRqt, BRIDATOSync.BRIDATOSyncTypeRq.REQ_DELETE, shema, clePrimaire);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Execute une requete quelconque
        /// </summary>
        /// <param name="commandeSQL">La Requete à executer.</param>
        protected void ExecuteCommandSQL(string commandeSQL)
        {
            using (BRINOREL sql = getObjetSQLPourEcritures(cnx))
            {
                sql.ExecClose(commandeSQL);
            }
        }

        /// <summary>
        /// Execute une requete quelconque de type fonction
        /// </summary>
        /// <param name="snomfunction">Le nom de la fonction à executer.</param>
        /// <param name="parametre">Les paramètres de la fonction.</param>
        protected object[][] ExecuteFunctionSQL(string snomfunction, object[] parametre = null)
        {
            List<object[]> dico = new List<object[]>();
            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                string requete = cnx.construitRequeteFonction(snomfunction, parametre);
                if (sql.Exec(requete))
                {
                    while (sql.Suivant())
                    {
                        dico.Add(sql.Colonnes(sql.getNbColonnes(), 0));
                    }
                }
            }

            return dico.ToArray();
        }

        /// <summary>
        /// Execute une requete quelconque de type procédure
        /// </summary>
        /// <param name="snomprocedure">Le nom de la procédure à executer.</param>
        /// <param name="parametre">Les paramètres de la procédure.</param>
        protected object[][] ExecuteProcedureSQL(string snomprocedure, object[] parametre = null)
        {
            List<object[]> dico = new List<object[]>();
            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                string requete = cnx.construitRequeteProcedure(snomprocedure, parametre);
                if (sql.Exec(requete))
                {
                    while (sql.Suivant())
                    {
                        dico.Add(sql.Colonnes(sql.getNbColonnes(), 0));
                    }
                }
            }

            return dico.ToArray();
        }

        /// <summary>
        /// Récupère l'engine SQL de cette table
        /// </summary>
        /// <returns></returns>
        protected string getEngine()
        {
            return cnx.getEngine(shema.sNomTable);
        }

        /// <summary>
        /// Vérifie que la table existe dans la base
        /// </summary>
        /// <returns></returns>
        protected bool Exists()
        {
            return cnx.tableexiste(getNomTable());
        }

        /// <summary>
        /// Recupère le checksum de la table
        /// </summary>
        /// <returns></returns>
        internal string getChecksum()
        {
            string retour = "";
            using (BRINOREL sql = getObjetSQLPourLectures(cnx))
            {
                string rc = "Checksum table " + shema.sNomTable;
                if (sql.Exec(rc))
                {
                    while (sql.Suivant())
                    {
                        retour = sql.Col(1);
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// Crée la table pour le blob si elle n'existe pas encore
        /// </summary>
        protected void prepareblob(string stable)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.Requete, "Verification/Creation de la table " + stable);
            if (!cnx.tableexiste(stable))
            {
                if (!cnx.creetabledepuismodele(shema.sNomTable, stable))
                {
                    throw new BRIDATOException("Erreur lors de la création de la table " + stable);
                }
            }
            shema._sNomTable = stable.ToUpper();
        }

        /// <summary>
        /// Désactive le log des requêtes
        /// </summary>
        internal void desactiveLogRequete()
        {
            _bLogRequeteSiNomade = false;
        }

        /// <summary>
        /// Active le log des requêtes
        /// </summary>
        internal void activeLogRequete()
        {
            _bLogRequeteSiNomade = true;
        }
        #endregion

        #endregion
    }
}
