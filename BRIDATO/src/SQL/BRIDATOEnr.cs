using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using BRIDATO.Util;
using BRIDATO.SQL;


namespace BRIDATO.SQL
{
    /// <summary>
    /// Classe abstraite dont doivent s'inspirer les classe de persitance en base de donnée.
    /// Permet aussi de gerer les erreurs grace à :
    /// <code>setRubrique</code>, <code>getRubrique</code> et <code>classe.bErreur</code>
    /// <p>Utiliser <code>ajouteMsgErreur</code> pour setter les message d'erreurs.</p>
    /// </summary>
    [Serializable]
    public abstract class BRIDATOEnr
    {

        /// <summary>
        /// Not serialized, so a copy received through WCF always reads bArchive as false.
        /// </summary>
        [NonSerialized]
        internal bool _bArchive = false;

        /// <summary>
        /// Doit retourner le type de la class de synchronisation lié à l'enregistrement
        /// </summary>
        public abstract Type getTypeBRIDATOTable();
        /// <summary>
        /// Recupere si l'enregistrement vient d'une base archivée!
        /// </summary>
        public bool bArchive
        {
            get
            {
               return _bArchive;
            }
        }

        /// <summary>
        /// Not serialized: a deserialized record may have no manager at all, and the methods below
        /// treat a null manager as "no error tracking".
        /// </summary>
        [NonSerialized]
        internal BRIDATOGestionEnr gestionEnr = new BRIDATOGestionEnr(false);

        /// <summary>
        /// Constructeur vide pour la serialisation
        /// </summary>
        public BRIDATOEnr()
        {
        }

        /// <param name="pbFromBdd">true si on provient d'un appel à la base de donnée</param>
        public BRIDATOEnr(bool pbFromBdd)
        {
            gestionEnr = new BRIDATOGestionEnr(pbFromBdd);
        }

        /// <summary>
        /// Constructeur de copie
        /// </summary>
        /// <param name="_gestionEnr">gestionnaire d'enregistrement en cours</param>
        internal BRIDATOEnr(BRIDATOGestionEnr _gestionEnr)
        {
            gestionEnr = _gestionEnr;
        }

        /// <summary>
        /// Vérifie si l'enregistrement est valide pour la sauvegarde ou la validation pour le programme appelant
        /// </summary>
        /// <returns>true si l'enregistrement est valide</returns>
        public virtual bool isValide()
        {
            //Méthode a deriver
            if (gestionEnr == null) return true;
       
            return !gestionEnr.bErreur;
        }

        /// <summary>
        /// Ajoute les modifications dans l'historique des modification
        /// </summary>
        /// <param name="info">champ "Reflection.FieldInfo" de la classe en cours contenant les attributs lié à la syncronisation</param>
        protected void AjouteHistoriqueModification(String info)
        {
            if (this.gestionEnr == null) return;

            Type type = GetType();

            //on remonte our recuperer la classe qui déclaré les champs
            while (type.BaseType != typeof(BRIDATOEnr) && type != typeof(object))
            {
                type = type.BaseType;
            }

            //il n'y a pas de champ de synchronisation dans la classe!!!
            if (type == null)
            {
                return;
            }

            // Only non-public fields declared on that class are searched; a public or unknown
            // field name is ignored quietly.
            FieldInfo champ = type.GetField(info, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static);
            //le champ n'existe pas dans la classe
            if (champ == null)
            {
                return;
            }


            //Récupère les attributs du champ
            object[] attributs = champ.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);

            //si la rubrique a etait déclaré comme une rubrique de bdd
            if (attributs.Count() > 0)
            {
                BRIDATOAttributRubriqueBdd attributTemp = (BRIDATOAttributRubriqueBdd)attributs[0];
                // The attribute's property is set to this field before it is recorded, so the
                // history can read the value later.
                attributTemp.property = champ;

                //on ajoute la rubrique dans l'historique des modification
                this.gestionEnr.ajouteRubriqueModifie(attributTemp);
            }

            //Récupère les attributs du champ pour la clé externe
            object[] attributs2 = champ.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);

            //si la rubrique a etait déclaré comme une clé externe de la bdd
            if (attributs2.Count() > 0)
            {
                BRIDATOAttributCleExterneBdd attributTemp = (BRIDATOAttributCleExterneBdd)attributs2[0];

                attributTemp.property = champ;

                //on ajoute la rubrique dans l'historique des modification
                this.gestionEnr.ajouteCleExterneModifie(attributTemp);
            }



        }

        /// <summary>
        /// Efface les erreurs
        /// </summary>
        protected void razErreurs()
        {
            if (this.gestionEnr == null) return;

            gestionEnr.razErreurs();
        }

        /// <summary>
        /// Ajoute une erreur à l'enregistrement
        /// </summary>
        /// <param name="sMesssage">message décrivant l'erreur</param>
        /// <returns>nombre d'erreurs en cours pour l'enregistrement</returns>
        protected int ajouteMsgErreur(String sMesssage)
        {
            if (this.gestionEnr == null) return 0;

            return gestionEnr.ajouteMsgErreur(sMesssage);
        }

        /// <summary>
        /// Récupère les messages d'erreurs de l'enregistrement
        /// </summary>
        /// <returns>tableau des messages d'erreurs</returns>
        public String[] getErreurs()
        {
            if (this.gestionEnr == null) return new String[0];

            return gestionEnr.tabErreurs;
        }



        /// <summary>
        /// Methode ToString pour les BRIDATOEnr avec null comme clau
        /// </summary>
        /// <param name="shemaAUtiliser">le nom du schéma a utiliser</param>
        public string ToString(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            return shemaAUtiliser.rubriqueClePrimaire.property.GetValue(this).ToString();
        }

        /// <summary>
        /// Simule le fait que l'enregistrement a été recupéré par un Service WCF
        /// </summary>
        public void simuleRetourWCF()
        {
            // Dropping the manager makes the record act like one received by WCF: no error
            // tracking and no change history.
            this.gestionEnr = null;
        }


        /// <summary>
        /// Recupere les valeurs des rubriques et des clés externes
        /// </summary>
        public Dictionary<string, Object> getRubriquesValeurs()
        {
            Type type = GetType();

            // Gathers plain fields under their column name and foreign keys under their local name
            // without its prefix. Two fields with the same name make Add throw.
            FieldInfo[] champs = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);

            //retour final
            Dictionary<string, Object> dicoTemp = new Dictionary<string, Object>();


            foreach (FieldInfo champ in champs)
            {
                //Récupère les attributs du champ
                object[] attributs = champ.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);

                //si la rubrique a etait déclaré comme une rubrique de bdd
                if (attributs.Count() > 0)
                {
                    BRIDATOAttributRubriqueBdd attributTemp = (BRIDATOAttributRubriqueBdd)attributs[0];

                    dicoTemp.Add(attributTemp.sNomRubrique,getRubrique(attributTemp.sNomRubrique));
                }
                else
                {
                    //si ce n'est pas une rubrique bdd alors on retourne les clés externes
                    //Récupère les attributs du champ
                    object[] attributs2 = champ.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);

                    if (attributs2.Count() > 0)
                    {
                        BRIDATOAttributCleExterneBdd attributTemp = (BRIDATOAttributCleExterneBdd)attributs2[0];

                        string snomRubriqueLieeSansChemin = attributTemp.sNomRubriqueLocal;
                        // Keeps only the part after the first dot, for example "CLI.ADR_ID"
                        // becomes "ADR_ID".
                        if (snomRubriqueLieeSansChemin.IndexOf('.') >= 0)
                        {
                            snomRubriqueLieeSansChemin = snomRubriqueLieeSansChemin.Split('.')[1];
                        }

                        dicoTemp.Add(snomRubriqueLieeSansChemin, getRubrique(snomRubriqueLieeSansChemin));
                    }
                }



            }

            return dicoTemp;
        }

        /// <summary>
        /// recupere le nom de la rubrique cle primaire, equivalent à shema.rubriqueClePrimaire.sNomRubrique
        /// </summary>
        public string getNomRubriqueClePrimaire()
        {
            Type type = GetType();

            FieldInfo[] champs = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);

            foreach (FieldInfo champ in champs)
            {
                //Récupère les attributs du champ
                object[] attributs = champ.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);

                //si la rubrique a etait déclaré comme une rubrique de bdd
                if (attributs.Count() > 0)
                {
                    BRIDATOAttributRubriqueBdd attributTemp = (BRIDATOAttributRubriqueBdd)attributs[0];
                    if (attributTemp.bClePrimaire)
                    {
                        return attributTemp.sNomRubrique;
                    }
                }
            }

            // An empty string, not null, when no field is marked as the primary key.
            return "";

        }


        /// <summary>
        /// Retourne la valeur de la rubrique passée en paramètre
        /// </summary>
        /// <param name="snomrubrique">est le nom de la variable de synchronisation comme indiqué pour les attributs</param>
        /// <returns>la valeur de la rubrique passée en paramètre</returns>
        public Object getRubrique(String snomrubrique)
        {
            // Names are compared without case. A read failure, or a null linked record, gives ""
            // instead of an exception.
            Type type = GetType();

            //la rubrique doit etre dans la table pour exister
            if (!isRubriqueExiste(snomrubrique))
            {
                throw new BRIDATOExceptionRubriqueInexistante("La rubrique " + snomrubrique + " n'existe pas dans un " + type.ToString());
            }

            FieldInfo[] champs = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);

            object valeurrecup;


            foreach (FieldInfo champ in champs)
            {
                //Récupère les attributs du champ
                object[] attributs = champ.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);

                //si la rubrique a etait déclaré comme une rubrique de bdd
                if (attributs.Count() > 0)
                {
                    BRIDATOAttributRubriqueBdd attributTemp = (BRIDATOAttributRubriqueBdd)attributs[0];

                    if (attributTemp.sNomRubrique.ToUpper()== snomrubrique.ToUpper())
                    {
                        try
                        {
                            valeurrecup = champ.GetValue(this);
                        }
                        catch
                        {
                            valeurrecup = "";
                        }

                        return valeurrecup;
                    }
                }

                //sinon on regarde pour les clé externe
                //Récupère les attributs du champ
                object[] attributs2 = champ.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);

                //si la rubrique a etait déclaré comme une rubrique de bdd
                if (attributs2.Count() > 0)
                {
                    BRIDATOAttributCleExterneBdd attributTemp = (BRIDATOAttributCleExterneBdd)attributs2[0];

                    string snomRubriqueLieeSansChemin = attributTemp.sNomRubriqueLocal;
                    if (snomRubriqueLieeSansChemin.IndexOf('.')>=0)
                    {
                        snomRubriqueLieeSansChemin = snomRubriqueLieeSansChemin.Split('.')[1];
                    }

                    if (snomRubriqueLieeSansChemin.ToUpper() == snomrubrique.ToUpper())
                    {
                        try
                        {
                            BRIDATOEnr liaision=(BRIDATOEnr)champ.GetValue(this);

                            string snomRubriqueTableLieeSansChemin = attributTemp.sNomRubriqueTableLie;
                            if (snomRubriqueTableLieeSansChemin.IndexOf('.') >= 0)
                            {
                                snomRubriqueTableLieeSansChemin = snomRubriqueTableLieeSansChemin.Split('.')[1];
                            }

                            // Reads the value from the linked record, following chains of links by
                            // calling itself.
                            valeurrecup = liaision.getRubrique(snomRubriqueTableLieeSansChemin);

                        }
                        catch
                        {
                            valeurrecup = "";
                        }

                        
                        return valeurrecup;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Sette la valeur de la rubrique passée en paramètre
        /// <p>
        /// Si des rubriques sont en lecture seule (dans un ne AS400 par exemple) mettre a false la variable activant la mise à jour suivante :
        /// <code>
        /// BRIDATOTableConfigApplication.AS400_est_en_ecriture=false;
        /// </code>
        /// </p>
        /// </summary>
        /// <param name="snomrubrique">est le nom de la variable de synchronisation comme indiqué dans les attributs</param>
        /// <param name="valeur">la nouvelle valeur</param>
        public void setRubrique(String snomrubrique, Object valeur)
        {
            // The history is updated only after a successful set. For a foreign key the value must
            // be a BRIDATOEnr; otherwise the search goes on, and when no field takes the value the
            // last error is thrown.
            Type type = GetType();

            //la rubrique doit etre dans la table pour exister
            if (!isRubriqueExiste(snomrubrique))
            {
                throw new BRIDATOExceptionRubriqueInexistante("La rubrique " + snomrubrique + " n'existe pas dans un " + type.ToString());
            }
            FieldInfo[] champs = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            Exception erreur = null;



            foreach (FieldInfo champ in champs)
            {
                //Récupère les attributs du champ
                object[] attributs = champ.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);

                //si la rubrique a etait déclaré comme une rubrique de bdd
                if (attributs.Count() > 0)
                {
                    BRIDATOAttributRubriqueBdd attributTemp = (BRIDATOAttributRubriqueBdd)attributs[0];

                    if (attributTemp.sNomRubrique.ToUpper() == snomrubrique.ToUpper())
                    {
                        try
                        {
                            champ.SetValue(this, valeur);
                            //ajoute dans l'historique des modification

                            AjouteHistoriqueModification(champ.Name);
                            // Leaves after the first matching plain field; if the set fails, the
                            // same field is still tested as a foreign key.
                            return;
                        }
                        catch (Exception ex)
                        {
                            //on continue avec les clés externes
                            erreur = ex;
                        }
                    }
                }

                //sinon on regarde pour les clé externe
                //Récupère les attributs du champ
                object[] attributs2 = champ.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);

                //si la rubrique a etait déclaré comme une rubrique de bdd
                if (attributs2.Count() > 0)
                {
                    BRIDATOAttributCleExterneBdd attributTemp = (BRIDATOAttributCleExterneBdd)attributs2[0];

                    string snomRubriqueLieeSansChemin = attributTemp.sNomRubriqueLocal;
                    if (snomRubriqueLieeSansChemin.IndexOf('.') >= 0)
                    {
                        snomRubriqueLieeSansChemin = snomRubriqueLieeSansChemin.Split('.')[1];
                    }

                    if (snomRubriqueLieeSansChemin.ToUpper() == snomrubrique.ToUpper())
                    {

                        try
                        {
                            if (valeur is BRIDATOEnr)
                            {
                                champ.SetValue(this, valeur);
                                //ajoute dans l'historique des modification
                                AjouteHistoriqueModification(champ.Name);
                            }
                            else
                            {
                                throw new BRIDATOException("Un BRIDATOEnr doit etre fournit en parametre pour la rubrique " + snomrubrique);
                            }
                            
                        }
                        catch (Exception ex)
                        {
                            erreur = ex;
                            continue;
                        }
                        return;
                    }
                }

            }
            if (erreur != null) throw erreur;
        }


        /// <summary>
        /// Permet de savoir si une property a ete modifié
        /// </summary>
        /// <param name="snomrubrique">Nom de la rubrique</param>
        public bool isPropertyModifiee(string snomrubrique)
        {
            // Relies on the convention that each property keeps its value in a field named
            // "private_" plus the property name.
            string snomrubiqueprivate = "private_" + snomrubrique;

            //recupere le champs privé lié
            FieldInfo champ = GetType()
                                .GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField | BindingFlags.SetField)
                                .Where(T => T.Name == snomrubiqueprivate)
                                .FirstOrDefault();

            //est ce que l'argument passé en paramettre est bien une propriété d'un champ privé
            if (champ==null)
                throw new BRIDATOException("Propriete inexistante.");



            //Récupère les attributs du champ
            object[] attributs = champ.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);

            if (attributs.Count() == 0)
                throw new BRIDATOException("Propriete inexistante.");

            BRIDATOAttributRubriqueBdd attributTemp = (BRIDATOAttributRubriqueBdd)attributs[0];

            // Without a manager, as after simuleRetourWCF, nothing is tracked.
            if (gestionEnr == null) return false;
            return gestionEnr.isRubriqueModifiee(attributTemp.sNomRubrique);

        }


        /// <summary>
        /// Vérfie que la rubrique existe dans la classe
        /// </summary>
        /// <param name="snomrubrique">Nom de la rubrique</param>
        public bool isRubriqueExiste(string snomrubrique)
        {
            // Same match as getRubrique: column names, or foreign-key local names without prefix,
            // compared without case.
            Type type = GetType();

            FieldInfo[] champs = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);



            foreach (FieldInfo champ in champs)
            {
                //Récupère les attributs du champ
                object[] attributs = champ.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);

                //si la rubrique a etait déclaré comme une rubrique de bdd
                if (attributs.Count() > 0)
                {
                    BRIDATOAttributRubriqueBdd attributTemp = (BRIDATOAttributRubriqueBdd)attributs[0];

                    if (attributTemp.sNomRubrique.ToUpper() == snomrubrique.ToUpper())
                    {
                        return true;
                    }
                }

                //sinon on regarde pour les clé externe
                //Récupère les attributs du champ
                object[] attributs2 = champ.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);

                //si la rubrique a etait déclaré comme une rubrique de bdd
                if (attributs2.Count() > 0)
                {
                    BRIDATOAttributCleExterneBdd attributTemp = (BRIDATOAttributCleExterneBdd)attributs2[0];

                    string snomRubriqueLieeSansChemin = attributTemp.sNomRubriqueLocal;
                    if (snomRubriqueLieeSansChemin.IndexOf('.') >= 0)
                    {
                        snomRubriqueLieeSansChemin = snomRubriqueLieeSansChemin.Split('.')[1];
                    }

                    if (snomRubriqueLieeSansChemin.ToUpper() == snomrubrique.ToUpper())
                    {
                        return true;
                    }
                }
      

            }
            return false;
        }

        internal virtual void afterSelect()
        {
        }
    }
}
