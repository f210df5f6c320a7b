using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.Util;
using BRIDATO.SQL;

using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Table access for SUSPENSION_TRAVAIL rows. Results come back as arrays ordered by idId, and
    /// each record can be converted to and from a SuspensionTravail entity.
    /// </summary>
    public class BRIDATOTableSuspension_travail : BRIDATOTable<BRIDATOEnrSuspension_travail>
    {
        #region Constructeurs

        public BRIDATOTableSuspension_travail(BRIDATOBddCnx bddcnx) :
            base(bddcnx)
        { }

        public BRIDATOTableSuspension_travail(BRIDATOBddCnx bddcnx, bool barchive = false) :
            base(bddcnx, barchive)
        { }
        #endregion Constructeurs

        #region Type de l'enregistrement

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrSuspension_travail);
        }
        #endregion Type de l'enregistrement

        #region Accès aux enregistrements

        /// <summary>
        /// Hides the base property so every caller gets the loaded records sorted by idId. The base
        /// order is not relied on anywhere in this class.
        /// </summary>
        public BRIDATOEnrSuspension_travail[] enregistrements
        {
            get
            {
                return base.enregistrements.OrderBy(enr => enr.idId).ToArray();
            }
        }

        /// <summary>
        /// Saves the records through the base table, then re-sorts the result by idId so it matches
        /// the order of the enregistrements property.
        /// </summary>
        public virtual BRIDATOEnrSuspension_travail[] SauvegardeEnregistrements(BRIDATOEnrSuspension_travail[] enrs)
        {
            return base.SauvegardeEnregistrements(enrs).OrderBy(enr => enr.idId).ToArray();
        }

        /// <summary>
        /// recupAll loads every row into the table before the sorted copy is read, so the result
        /// covers the whole table and not only the last selection.
        /// </summary>
        private BRIDATOEnrSuspension_travail[] RecupererTous()
        {
            recupAll();
            return enregistrements;
        }

        public SuspensionTravail[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        /// <summary>
        /// Converts whatever the table currently holds, without a new query. The result depends on
        /// the last select or load that ran.
        /// </summary>
        public SuspensionTravail[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        #endregion Accès aux enregistrements

        #region Conversions entités <=> enregistrements

        /// <summary>
        /// Copie les champs de l'entité dans l'enregistrement sans tenir compte des clefs primaires.
        /// </summary>
        /// <param name="entite">Entité source</param>
        /// <param name="enr">Enregistrement destination</param>
        private void CopieEntiteToEnr(SuspensionTravail entite, ref BRIDATOEnrSuspension_travail enr)
        {
            // A negative entity Id never overwrites the record key. New records keep the 0 set
            // when they were created, and matched records keep their own key.
            if (entite.Id >= 0)
            {
                enr.idId = entite.Id;
            }

            enr.sMotif = entite.Motif;
            enr.sFpPosDetach = entite.FpPosDetach;
            enr.rNbJoususFrac = entite.NbJourSusFrac;
            enr.dDateDeb = entite.DateDeb;
            enr.dDateFin = entite.DateFin;
            enr.idCt = entite.ContratId;
        }


        /// <summary>
        /// Copie les champs de l'enregistrement dans l'entité sans tenir compte des clefs primaires.
        /// </summary>
        /// <param name="enr">Enregistrement source</param>
        /// <param name="entite">Entité destination</param>
        private static void CopieEnrToEntite(BRIDATOEnrSuspension_travail enr, ref SuspensionTravail entite)
        {
            entite.Id               = enr.idId;
            entite.Motif            = enr.sMotif;
            entite.FpPosDetach      = enr.sFpPosDetach;
            entite.NbJourSusFrac    = enr.rNbJoususFrac;
            entite.DateDeb          = enr.dDateDeb;
            entite.DateFin          = enr.dDateFin;
            entite.ContratId        = enr.idCt;
        }


        /// <summary>
        /// Renvoie l'enregistrement correspondant à l'entité entrée en paramètre.
        /// </summary>
        public BRIDATOEnrSuspension_travail EntiteToEnr(SuspensionTravail entite)
        {
            //Si l'entite est nulle on renvoie null
            if (entite == null)
            {
                return null;
            }

            // The sign of entite.Id picks the path. A negative Id reuses the row with the same
            // dates and contract, or creates one. An Id of 0 must be new and throws if that row
            // exists. A positive Id must exist and must not clash with another row's dates and
            // contract.
            BRIDATOEnrSuspension_travail enr;
            //si l'id de l'entite est négatif on commence par chercher si un enregistrement correspondant existe déjà
            if (entite.Id < 0)
            {
                // This runs a database query on DateDeb, DateFin and ContratId, which replaces the
                // table's current record set. It also throws if more than one row matches.
                enr = SelectUnEnregistrementParIndex(entite, false);

                //Si l'enregistrement n'existe pas on le créer
                if (enr == null)
                {
                    enr = new BRIDATOEnrSuspension_travail()
                    {
                        idId = 0
                    };
                }
            }
            else if (entite.Id == 0)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);

                //Si l'enregistrement existe ldéjà on renvoie une erreur
                if (enr != null)
                {
                    throw new Exception("SuspensionTravail déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) SuspensionTravail avec ces valeurs");
                }

                //Si l'enregistrement n'existe pas on le créer
                enr = new BRIDATOEnrSuspension_travail()
                {
                    idId = 0
                };
            }
            //Sion on recherche l'enregistrement existant
            else
            {
                //On commence par regarder dans les enrestrements en cache
                enr = SelectUnEnregistrementParIndex(entite, false);

                //Si l'enregistrement existant en cahe a un id différent => eereur
                if (enr != null)
                {
                    // Another row already holds these dates and contract, so saving would
                    // duplicate the (DateDeb, DateFin, ContratId) index.
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception("SuspensionTravail déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) SuspensionTravail avec ces valeurs");
                    }
                }
                //sinon on cherche l'enregistrement en base via les clefs
                else
                {
                    // No row has these dates and contract, so the lookup falls back to the primary
                    // key. A missing key means the entity refers to a row that no longer exists.
                    enr = SelectUnEnregistrement(entite.Id);

                    // Si l'enregistrement n'existe pas en base on indique une erreur
                    if (enr == null)
                    {
                        throw new Exception("SuspensionTravail inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) SuspensionTravail avec ces valeurs");
                    }
                }
            }
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }


        /// <summary>
        /// Renvoie les enregistrements correspondant aux entités entrées en paramètre.
        /// </summary>
        public BRIDATOEnrSuspension_travail[] EntiteToEnr(IEnumerable<SuspensionTravail> entites)
        {
            BRIDATOEnrSuspension_travail enr;
            List<BRIDATOEnrSuspension_travail> lenr = new List<BRIDATOEnrSuspension_travail>();

            ///Appelle cette fonction va forcer le chargement des données.
            ///En faisant ça on va faciliter les recherches par index
            recupAll();

            // Two entities in the same batch with the same dates and contract, both created with
            // Id 0, are not detected here. Only rows that were already loaded can be matched.
            foreach (SuspensionTravail entite in entites)
            {
                //Si l'entite est nulle on ne la traite pas
                if (entite != null)
                {
                    //si l'id de l'entite est négatif on commence par chercher si un enregistrement correspondant existe déjà
                    if (entite.Id < 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);

                        //Si l'enregistrement n'existe pas on le créer
                        if (enr == null)
                        {
                            enr = new BRIDATOEnrSuspension_travail()
                            {
                                idId = 0
                            };
                        }
                    }
                    else if (entite.Id == 0)
                    {
                        enr = SelectUnEnregistrementParIndex(entite, true);

                        //Si l'enregistrement existe ldéjà on renvoie une erreur
                        if (enr != null)
                        {
                            throw new Exception("SuspensionTravail déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) SuspensionTravail avec ces valeurs");
                        }

                        //Si l'enregistrement n'existe pas on le créer
                        enr = new BRIDATOEnrSuspension_travail()
                        {
                            idId = 0
                        };
                    }
                    //Sion on recherche l'enregistrement existant
                    else
                    {
                        //On commence par regarder dans les enrestrements en cache
                        enr = SelectUnEnregistrementParIndex(entite, true);

                        //Si l'enregistrement existant en cahe a un id différent => eereur
                        if (enr != null)
                        {
                            if (enr.idId != entite.Id)
                            {
                                throw new Exception("SuspensionTravail déjà existant(e) " + GetDetailsEnr(enr) + Environment.NewLine + "Impossible de créer un(e) SuspensionTravail avec ces valeurs");
                            }
                        }
                        //sinon on cherche l'enregistrement en cache via les clefs
                        else
                        {
                            enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);

                            // Si l'enregistrement n'existe pas en base on indique une erreur
                            if (enr == null)
                            {
                                throw new Exception("SuspensionTravail inexistant(e) " + GetDetailsEntite(entite) + Environment.NewLine + "Impossible de créer un(e) SuspensionTravail avec ces valeurs");
                            }
                        }
                    }
                    CopieEntiteToEnr(entite, ref enr);

                    lenr.Add(enr);
                }
            }            
            return lenr.ToArray();
        }


        /// <summary>
        /// Renvoie l'entité correspondant à l'enregistrement entré en paramètre.
        /// </summary>
        public static SuspensionTravail EnrToEntite(BRIDATOEnrSuspension_travail enr)
        {
            //Si l'enregistrement est nul on renvoie null
            if (enr == null)
            {
                return null;
            }

            SuspensionTravail entite = new SuspensionTravail();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }


        /// <summary>
        /// Renvoie les entités correspondant aux enregistrements entrés en paramètre.
        /// </summary>
        public static SuspensionTravail[] EnrsToEntites(IEnumerable<BRIDATOEnrSuspension_travail> enrs)
        {
            List<SuspensionTravail> lEntites = new List<SuspensionTravail>();
            foreach (BRIDATOEnrSuspension_travail enr in enrs)
            {

                //Si l'enr est nul on renvoie null
                SuspensionTravail entite;
                if (enr == null)
                {
                    entite = null;
                }
                else
                {
                    entite = new SuspensionTravail();
                    CopieEnrToEntite(enr, ref entite);
                }

                lEntites.Add(entite);
            }

            return lEntites.ToArray();
        }
        #endregion Conversions entités <=> enregistrements

        #region Sauvegarde en base

        /// <summary>
        /// A null entity is refused here, while EntiteToEnr alone would return null.
        /// </summary>
        public SuspensionTravail SauvegardeEnregistrement(SuspensionTravail entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            BRIDATOEnrSuspension_travail enr = null;

            enr = EntiteToEnr(entite);

            return EnrToEntite(SauvegardeEnregistrement(enr));
        }

        public SuspensionTravail[] SauvegardeEnregistrements(IEnumerable<SuspensionTravail> entites)
        {
            //On génère les enregistrements pour sauvegardere les entités
            BRIDATOEnrSuspension_travail[] enrs = EntiteToEnr(entites);

            // On génère les entités sauvegardées et on les renvoie
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }


        #endregion Sauvegarde en base

        #region Selection

        public SuspensionTravail SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrSuspension_travail[] SelectEnrsParContratId(long contratId)
        {
            // contratId is a long, so its text can only hold digits and a minus sign, which is why
            // it can be placed in the condition without quoting.
            base.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSuspension_travail), nameof(BRIDATOEnrSuspension_travail.idCt))}={contratId})", "", "");

            return enregistrements;
        }

        /// <summary>
        /// An empty or null list returns an empty array without a query. Otherwise the condition
        /// becomes field IN (list), for example ids 5 and 9 give IN (5,9).
        /// </summary>
        public BRIDATOEnrSuspension_travail[] SelectEnrsParContratId(IEnumerable<long> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrSuspension_travail[0];
            }

            string scond = "";
            foreach (long id in idsLies)
            {
                scond += "," + id.ToString();
            }

            // Substring(1) removes the leading comma. This is only reached when at least one id
            // was added, so scond is never empty here.
            base.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSuspension_travail), nameof(BRIDATOEnrSuspension_travail.idCt))} IN ({scond.Substring(1)}))", "", "");

            return enregistrements;
        }

        public SuspensionTravail[] SelectEntitesParContratId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParContratId(idsLies));
        }

        public SuspensionTravail[] SelectEntitesParContratId(long contratId)
        {
            return EnrsToEntites(SelectEnrsParContratId(contratId));
        }


        /// <summary>
        /// Renvoie l'enregistrement correspondant aux valeurs d'index de l'entité.
        /// </summary>
        public BRIDATOEnrSuspension_travail SelectUnEnregistrement(string dateDeb, string dateFin, long contratId)
        {
            // Dates are compared as text in double quotes, with every double quote inside the
            // value doubled. A null date yields ="" in the condition.
            base.SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSuspension_travail), nameof(BRIDATOEnrSuspension_travail.dDateDeb))}=\"{dateDeb?.Replace("\"", "\"\"")}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSuspension_travail), nameof(BRIDATOEnrSuspension_travail.dDateFin))}=\"{dateFin?.Replace("\"", "\"\"")}\") AND ({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSuspension_travail), nameof(BRIDATOEnrSuspension_travail.idCt))}={contratId})", "", "");

            // DateDeb, DateFin and ContratId work as a unique index. Two matching rows is treated
            // as an error instead of picking one.
            if (base.enregistrements.Count() > 1)
            {
                throw new Exception("plusieurs SuspensionTravail trouvé(e)s.");
            }

            return base.enregistrements.FirstOrDefault();
        }


        /// <summary>
        /// Renvoie l'entité correspondant aux valeurs d'index de l'entité.
        /// </summary>
        public SuspensionTravail SelectUneEntite(string dateDeb, string dateFin, long contratId)
        {
            return EnrToEntite(SelectUnEnregistrement(dateDeb, dateFin, contratId));
        }


        /// <summary>
        /// Renvoie l'enregistrement correspondant aux valeurs d'index de l'entité.
        /// Peut renvoyer null si l'enregistrement n'est ni en cache ni en base
        /// </summary>
        private BRIDATOEnrSuspension_travail SelectUnEnregistrementParIndex(SuspensionTravail entite, bool enCache)
        {
            if (!enCache)
            {
                return SelectUnEnregistrement(entite.DateDeb, entite.DateFin, entite.ContratId);
            }
            else
            {
                return enregistrements.FirstOrDefault(enr =>
                    (entite.DateDeb ?? "") == enr.dDateDeb &&
                    (entite.DateFin ?? "") == enr.dDateFin &&
                    entite.ContratId == enr.idCt
                    );
            }
        }
        #endregion Selection

        #region Suppression

        public override bool DeleteEnregistrement(BRIDATOEnrSuspension_travail enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key of any other type is selected first, so the record is loaded before the base
            // delete.
            if (!(clePrimaire is long))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            //Selection des enregistrements selon la condition afin de remplir le cache
            base.SQLSelectEnregistrements(condition, "", "");

            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrSuspension_travail[] enregistrements)
        {
            // Deleting nothing counts as a success, and the base class is never called with a null
            // or empty array.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite must not be null. Its Id goes through the delete by condition on idId, not the
        /// delete by primary key.
        /// </summary>
        public bool DeleteEnregistrement(SuspensionTravail entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSuspension_travail), nameof(BRIDATOEnrSuspension_travail.idId))}={id})");
        }

        public bool DeleteParContratId(long contratId)
        {
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSuspension_travail), nameof(BRIDATOEnrSuspension_travail.idCt))}={contratId})");
        }

        public bool DeleteParContratId(IEnumerable<long> idsLies)
        {
            // An empty list is a successful no-op. An empty IN () would be invalid in SQL.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }

            string scond = "";
            foreach (long id in idsLies)
            {
                scond += "," + id.ToString();
            }

            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSuspension_travail), nameof(BRIDATOEnrSuspension_travail.idCt))} IN ({scond.Substring(1)}))");
        }

        #endregion Suppression

        #region Détails sur les enregistrements

        /// <summary>
        /// Builds message lines from the dates stored as YYYYMMDD and shown as dd/MM/yyyy, for
        /// example 20240131 becomes 31/01/2024. The contract is not included.
        /// </summary>
        public string GetDetailsEntite(SuspensionTravail entite)
        {
            string details = Environment.NewLine;

            details += "- Date de début " + BRIDATODate.DateChaineVersDateTime(entite.DateDeb, BRIDATODate.Format.YYYYMMDD).ToString("dd/MM/yyyy");
            details += Environment.NewLine + "- Date de fin " + BRIDATODate.DateChaineVersDateTime(entite.DateFin, BRIDATODate.Format.YYYYMMDD).ToString("dd/MM/yyyy");

            return details;
        }

        public string GetDetailsEnr(BRIDATOEnrSuspension_travail enr)
        {
            string details = Environment.NewLine;

            details += "- Date de début " + BRIDATODate.DateChaineVersDateTime(enr.dDateDeb, BRIDATODate.Format.YYYYMMDD).ToString("dd/MM/yyyy");
            details += Environment.NewLine + "- Date de fin " + BRIDATODate.DateChaineVersDateTime(enr.dDateFin, BRIDATODate.Format.YYYYMMDD).ToString("dd/MM/yyyy");

            return details;
        }

        #endregion Détails sur les enregistrements
    }
}
