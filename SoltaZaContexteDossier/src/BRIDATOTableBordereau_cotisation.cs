using SoltaZa.Entites.Dossier;
using System;
using System.Collections.Generic;
using System.Linq;
using CyriNixExt = BRIDATO.SQL.BridatoEntityExtension;
namespace SoltaZa.Contexte.Dossier
{
    ///<summary> 
    ///Classe permettant la gestion d'une table dont l'enregistrement associé est de type BRIDATOEnrBordereau_cotisation
    ///</summary>
    public class BRIDATOTableBordereau_cotisation : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrBordereau_cotisation>
    {
        /// <summary>
        /// Cached instance of the linked aggregated contribution table, rebuilt by
        /// TableCotisationAgregeeLiee whenever its connection no longer matches this table's
        /// connection.
        /// </summary>
        private BRIDATOTableCotisation_agregee tableCotisationAgregeeLiee;

        /// <summary>	
        ///Constructeur de la classe 
        ///@param bddcnx : objet de connexion à la base de donnée
        ///</summary>
        public BRIDATOTableBordereau_cotisation(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        public BRIDATOTableBordereau_cotisation(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBordereau_cotisation);
        }

        private BRIDATOTableCotisation_agregee TableCotisationAgregeeLiee
        {
            get
            {
                // The cache is rebuilt when the connection changed, so deletions of linked rows
                // always run on the same connection as this table, and therefore inside the same
                // transaction if one is open.
                if (tableCotisationAgregeeLiee == null || tableCotisationAgregeeLiee.getCnx() != this.cnx)
                {
                    tableCotisationAgregeeLiee = new BRIDATOTableCotisation_agregee(this.cnx);
                }
                return tableCotisationAgregeeLiee;
            }
        }

        /// <summary>
        /// Retourne la liste des enregistrements chargés en cache. 
        /// En pratique, c'est eux qui seront manipulés et sauvegardés en cas de modifications. 
        /// L'objet est trié ascendant par no de bordereau
        /// </summary>
        public BRIDATOEnrBordereau_cotisation[] enregistrements
        {
            get
            {
                // Sorted by idId and not by slip number, so records not yet saved (idId 0) come
                // first.
                return base.enregistrements
                    .OrderBy(enr => enr.idId)
                    .ToArray();
            }
        }

        public virtual BRIDATOEnrBordereau_cotisation[] SauvegardeEnregistrements(BRIDATOEnrBordereau_cotisation[] enrs)
        {
            // The saved records are returned sorted by idId, not in the order they were given.
            return base.SauvegardeEnregistrements(enrs)
                    .OrderBy(enr => enr.idId)
                    .ToArray();
        }

        private BRIDATOEnrBordereau_cotisation[] RecupererTous()
        {
            // Loads every row of the table, replacing any records already loaded.
            this.recupAll();
            return this.enregistrements;
        }

        public BordereauCotisation[] RecupererToutesEntites()
        {
            return EnrsToEntites(RecupererTous());
        }

        public BordereauCotisation[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Permet de copier les valeurs d'une entité dans un enregistrement
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enr"></param>
        private void CopieEntiteToEnr(BordereauCotisation entite, ref BRIDATOEnrBordereau_cotisation enr)
        {
            // Only a zero or positive Id is copied; a negative Id marks an entity not yet matched,
            // so the record keeps the idId it already has (zero for a new record, the stored key
            // for a record found by its index fields).
            if (entite.Id >= 0L) // -1L (nouvelle valeur) ou greater (existante)
            {
                enr.idId = entite.Id;
            }
            enr.idDcc = entite.DeclarationContratCaisseId;
            enr.dDateDebRatt = entite.DateDebRatt;
            enr.dDateFinRatt = entite.DateFinRatt;
            enr.sIdCrmReg = entite.IdCrmReg;
            
          
            
            
        }

        /// <summary>
        /// Permet de copier les valeurs d'un enregistrement dans une entité
        /// </summary>
        /// <param name="enr"></param>
        /// <param name="entite"></param>
        private static void CopieEnrToEntite(BRIDATOEnrBordereau_cotisation enr, ref BordereauCotisation entite)
        {

            entite.Id = enr.idId;
            entite.DeclarationContratCaisseId = enr.idDcc;
            entite.DateDebRatt = enr.dDateDebRatt;
            entite.DateFinRatt = enr.dDateFinRatt;
            entite.IdCrmReg = enr.sIdCrmReg;
           

        }

        /// <summary>
        /// Permet de créer un enregistrement à partir d'une entité. 
        /// Si l'Id est positif, il doit correspondre à un enregistrement existant dans la base.
        /// Si l'Id est négatif, l'enregistrement existant ayant les mêmes valeurs d'index est mis à jour, sinon il est créé.
        /// Si l'Id vaut 0, un nouvel enregistrement est créé.
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public BRIDATOEnrBordereau_cotisation EntiteToEnr(BordereauCotisation entite)
        {
            if (entite == null)
            {
                return null;
            }
            BRIDATOEnrBordereau_cotisation enr;
            // Id est un auto.
            if (entite.Id < 0L) // -1L (nouvelle valeur) ou greater (existante)
            {
                // Queries the database, which also replaces the loaded records with the query
                // result.
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr == null)
                {
                    enr = new BRIDATOEnrBordereau_cotisation() { idId = 0L };
                }
            }
            else if (entite.Id == 0L)
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    throw new Exception(
                        $"BordereauCotisation déjà existant(e) {GetDetailsEnr(enr)}{System.Environment.NewLine}Impossible de créer un(e) BordereauCotisation avec ces valeurs");
                }
                enr = new BRIDATOEnrBordereau_cotisation() { idId = 0L };
            }
            else
            {
                enr = SelectUnEnregistrementParIndex(entite, false);
                if (enr != null)
                {
                    if (enr.idId != entite.Id)
                    {
                        throw new Exception(
                            $"BordereauCotisation déjà existant(e) {GetDetailsEnr(enr)}{System.Environment.NewLine}Impossible de créer un(e) BordereauCotisation avec ces valeurs");
                    }
                }
                else
                {
                    enr = SelectUnEnregistrement(entite.Id);
                    if (enr == null)
                    {
                        throw new Exception(
                            $"BordereauCotisation inexistant(e) {GetDetailsEntite(entite)}{System.Environment.NewLine}Impossible de créer un(e) BordereauCotisation avec ces valeurs");
                    }

                }
            }
            this.CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrBordereau_cotisation[] EntiteToEnr(IEnumerable<BordereauCotisation> entites)
        {
            // All records are loaded once before the loop, so each entity is matched against this
            // in-memory list instead of running one query per entity.
            recupAll();
            List<BRIDATOEnrBordereau_cotisation> enrs = new List<BRIDATOEnrBordereau_cotisation>();
            foreach (BordereauCotisation entite in entites)
            {
                // Null entities are skipped, so the returned array can be shorter than the input
                // and positions do not line up.
                if (entite == null)
                {
                    continue;
                }
                BRIDATOEnrBordereau_cotisation enr;
                if (entite.Id < 0L) // -1L (nouvelle valeur) ou greater (existante)
                {
                    // Matching is done in the loaded list only, so two entities in the same batch
                    // with equal index fields both match the same stored record, or both get a new
                    // record when none is stored.
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr == null)
                    {
                        enr = new BRIDATOEnrBordereau_cotisation() { idId = 0L };
                    }
                }
                else if (entite.Id == 0L)
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        throw new Exception(
                            $"BordereauCotisation déjà existant(e) {GetDetailsEnr(enr)}{System.Environment.NewLine}Impossible de créer un(e) BordereauCotisation avec ces valeurs");
                    }
                    enr = new BRIDATOEnrBordereau_cotisation() { idId = 0L };
                }
                else
                {
                    enr = SelectUnEnregistrementParIndex(entite, true);
                    if (enr != null)
                    {
                        if (enr.idId != entite.Id)
                        {
                            throw new Exception(
                                $"BordereauCotisation déjà existant(e) {GetDetailsEnr(enr)}{System.Environment.NewLine}Impossible de créer un(e) BordereauCotisation avec ces valeurs");
                        }
                    }
                    else
                    {
                        // Looks the primary key up in the loaded list when the entity is not found
                        // there by index.
                        enr = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enr == null)
                        {
                            throw new Exception(
                                $"BordereauCotisation inexistant(e) {GetDetailsEntite(entite)}{System.Environment.NewLine}Impossible de créer un(e) BordereauCotisation avec ces valeurs");
                        }
                    }
                }
                this.CopieEntiteToEnr(entite, ref enr);
                enrs.Add(enr);
            }
            return enrs.ToArray();
        }

        public static BordereauCotisation EnrToEntite(BRIDATOEnrBordereau_cotisation enr)
        {
            if (enr == null)
            {
                return null;
            }
            var entite = new BordereauCotisation();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Null records give null entities at the same position, so the output always has the same
        /// length and order as the input.
        /// </summary>
        public static BordereauCotisation[] EnrsToEntites(IEnumerable<BRIDATOEnrBordereau_cotisation> enrs)
        {
            List<BordereauCotisation> entites = new List<BordereauCotisation>();
            foreach (BRIDATOEnrBordereau_cotisation enr in enrs)
            {
                BordereauCotisation entite;
                if (enr != null)
                {
                    entite = new BordereauCotisation();
                    CopieEnrToEntite(enr, ref entite);
                }
                else
                {
                    entite = null;
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        /// <summary>
        /// Converts, then saves, then converts the saved record back, so the returned entity
        /// carries the key given by the database for a new row.
        /// </summary>
        public BordereauCotisation SauvegardeEnregistrement(BordereauCotisation entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            BRIDATOEnrBordereau_cotisation enr = this.EntiteToEnr(entite);
            return EnrToEntite(base.SauvegardeEnregistrement(enr));
        }

        /// <summary>
        /// Calls the record array overload, whose result is sorted by idId, so the returned
        /// entities do not keep the input order.
        /// </summary>
        public BordereauCotisation[] SauvegardeEnregistrements(IEnumerable<BordereauCotisation> entites)
        {
            BRIDATOEnrBordereau_cotisation[] enrs = this.EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Sélection d'un enregistrement en fonction de sa cle primaire, 
        /// retourne l'enregistrement demandé. 
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement recherché</param>
        /// <returns>L'enregistrement identifié par sa clé primaire s'il existe, null sinon</returns>
        public BordereauCotisation SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary> Sélectionne les enregistrements dont les clés étrangères correspondent à la clé primaire de l'objet déclarationContratCaisseId. 
        /// Attention, la variable enregistrements de la classe est modifiée.
        /// @param declarationContratCaisseId : déclaration de contrat de caisse Id
        /// @return Les enregistrements chargés
        /// </summary>
        public BRIDATOEnrBordereau_cotisation[] SelectEnrsParDeclarationContratCaisseId(long declarationContratCaisseId)
        {
            // The key is a long, so building the condition by concatenation only ever inserts
            // digits and an optional minus sign.
            SQLSelectEnregistrements("(" + CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "idDcc") + "=" + declarationContratCaisseId + ")");
            return this.enregistrements;
        }

        /// <summary> Sélectionne les enregistrements dont les clés étrangères correspondent aux clés primaires des déclarations de contrat de caisse. 
        /// Attention, la variable enregistrements de la classe est modifiée.
        /// @param idsLies : identifiants des déclarations de contrat de caisse
        /// @return Les enregistrements chargés
        /// </summary>
        public BRIDATOEnrBordereau_cotisation[] SelectEnrsParDeclarationContratCaisseId(IEnumerable<long> idsLies)
        {
            // An empty list returns at once, because "IN ()" with no values is not a valid
            // condition.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrBordereau_cotisation[0];
            }

            // Builds ",1,2,3"; Substring(1) then drops the leading comma to give "1,2,3".
            string stringIds = "";
            foreach (long idlie in idsLies)
            {
                stringIds += "," + idlie.ToString();
            }
            SQLSelectEnregistrements("(" + CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "idDcc") + $" IN ({stringIds.Substring(1)}))");
            return this.enregistrements;
        }

        public BordereauCotisation[] SelectEntitesParDeclarationContratCaisseId(IEnumerable<long> idsLies)
        {
            return EnrsToEntites(SelectEnrsParDeclarationContratCaisseId(idsLies));
        }

        public BordereauCotisation[] SelectEntitesParDeclarationContratCaisseId(long declarationContratCaisseId)
        {
            return EnrsToEntites(SelectEnrsParDeclarationContratCaisseId(declarationContratCaisseId));
        }

        public BRIDATOEnrBordereau_cotisation SelectUnEnregistrement(long declarationContratCaisseId, string dateDebRatt, string dateFinRatt, string idCrmReg)
        {
            // Finds one slip by its four index fields; the string values go through EchapperChaine
            // before being put between double quotes.
            SQLSelectEnregistrements(
                $"({CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "idDcc")}={declarationContratCaisseId}) " +
                $"AND ({CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "dDateDebRatt")}=\"{EchapperChaine(dateDebRatt)}\") " +
                $"AND ({CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "dDateFinRatt")}=\"{EchapperChaine(dateFinRatt)}\") " +
                $"AND ({CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "sIdCrmReg")}=\"{EchapperChaine(idCrmReg)}\")");
            // More than one match means the index fields are not unique in the data, which is
            // treated as an error rather than picking one record.
            if (enregistrements.Count() > 1)
            {
                throw new Exception("plusieurs BordereauCotisation trouvé(e)s.");
            }
            return enregistrements.FirstOrDefault();
        }

        /// <summary>
        /// Double les guillemets d'une valeur littérale insérée dans une requête.
        /// </summary>
        private static string EchapperChaine(string valeur)
        {
            // Doubling turns a"b into a""b; a null value stays null and is written into the
            // condition as an empty quoted value.
            return valeur?.Replace("\"", "\"\"");
        }

        public BordereauCotisation SelectUneEntite(long declarationContratCaisseId, string dateDebRatt, string dateFinRatt, string idCrmReg)
        {
            return EnrToEntite(SelectUnEnregistrement(declarationContratCaisseId, dateDebRatt, dateFinRatt, idCrmReg));
        }

        /// <summary>
        /// With enCache false, the lookup queries the database and replaces the loaded records;
        /// with enCache true, it only searches the already loaded list by the same four fields.
        /// </summary>
        private BRIDATOEnrBordereau_cotisation SelectUnEnregistrementParIndex(BordereauCotisation entite, bool enCache)
        {
            if (!enCache)
            {
                return SelectUnEnregistrement(entite.DeclarationContratCaisseId, entite.DateDebRatt, entite.DateFinRatt, entite.IdCrmReg);
            }
            return enregistrements.FirstOrDefault((enr) =>
            {
                return (entite.DeclarationContratCaisseId == enr.idDcc) &&
                       ((entite.DateDebRatt ?? "") == enr.dDateDebRatt) &&
                       ((entite.DateFinRatt ?? "") == enr.dDateFinRatt) &&
                       ((entite.IdCrmReg ?? "") == enr.sIdCrmReg);
            });
        }

        /// <summary> Supprime les enregistrements dont les clés étrangères correspondent à la clé primaire de l'objet 
        /// </summary>
        private void SupprimerEnregistrementsLies(long id)
        {
            TableCotisationAgregeeLiee.DeleteParBordereauCotisationId(id);
        }

        /// <summary> Supprime les enregistrements dont les clés étrangères correspondent à la clé primaire de l'objet 
        /// </summary>
        private void SupprimerEnregistrementsLies(IEnumerable<long> ids)
        {
            TableCotisationAgregeeLiee.DeleteParBordereauCotisationId(ids);
        }
        /// <summary>
        /// Linked aggregated contributions are deleted before the slip, so no aggregated
        /// contribution is left pointing to a removed slip.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrBordereau_cotisation enregistrement)
        {
            SupprimerEnregistrementsLies(enregistrement.idId);
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A long key is used directly; any other key type is first resolved to a record to
            // read its idId, and when nothing is found no linked rows are deleted.
            if (clePrimaire is long)
            {
                SupprimerEnregistrementsLies((long)clePrimaire);
            }
            else
            {
                BRIDATOEnrBordereau_cotisation enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                {
                    SupprimerEnregistrementsLies(enr.idId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

       
        public override bool DeleteEnregistrements(string condition)
        {
            // The matching slips are loaded first, so their keys are known before the rows that
            // hold them are deleted.
            if (this.SQLSelectEnregistrements(condition) > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select((e) => { return e.idId; }));
            }
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrBordereau_cotisation[] enregistrements)
        {
            // An empty or null array counts as a success and deletes nothing.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            SupprimerEnregistrementsLies(enregistrements.Select((e) => { return e.idId; }));
            return base.DeleteEnregistrements(enregistrements);
        }

        /// Supprime l'enregistrement correspondant à la clé primaire (unique) de l'entité passée en paramètre
        /// @param entite : bordereau de cotisation à supprimer
        /// @return Vrai si la suppresssion s'est bien passée	
        public bool DeleteEnregistrement(BordereauCotisation entite)
        {
            // Goes through the long overload, which deletes by condition and so also removes the
            // linked aggregated contributions.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime l'enregistrement correspondant au champ clé. 
        /// @param id : identifiant du Bordereau Cotisation
        /// @return Vrai si la suppresssion s'est bien passée	
        /// </summary>
        public bool DeleteEnregistrement(long id)
        {
            return DeleteEnregistrements(
                $"({CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "idId")}={id})");
        }

        /// <summary> Supprime les enregistrements dont les clés étrangères correspondent à la clé primaire de l'objet déclarationContratCaisseId. 
        /// @param declarationContratCaisseId : déclaration de contrat de caisse Id
        /// @return Vrai si la suppresssion s'est bien passée	
        /// </summary>
        public bool DeleteParDeclarationContratCaisseId(long declarationContratCaisseId)
        {
            return DeleteEnregistrements(
                $"({CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "idDcc")}={declarationContratCaisseId})");
        }

        /// <summary> Supprime les enregistrements dont les clés étrangères correspondent aux clés primaires des déclarations de contrat de caisse. 
        /// @param idsLies : identifiants des déclarations de contrat de caisse
        /// @return Vrai si la suppresssion s'est bien passée	
        /// </summary>
        public bool DeleteParDeclarationContratCaisseId(IEnumerable<long> idsLies)
        {
            // An empty list counts as a success, because "IN ()" with no values is not a valid
            // condition.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }

            string stringIds = "";
            foreach (long idlie in idsLies)
            {
                stringIds += "," + idlie.ToString();
            }
            return DeleteEnregistrements(
                $"({CyriNixExt.ChampPourRequete(typeof(BRIDATOEnrBordereau_cotisation), "idDcc")} IN ({stringIds.Substring(1)}))");
        }



        /// <summary>
        /// Obtention des détails d'une entité courante, utiliser pour les messages d'erreur.
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public string GetDetailsEntite(BordereauCotisation entite)
        {
            // Both dates are expected in the year-month-day format and are shown as day/month/year
            // in error messages.
            return string.Concat(
                $"{System.Environment.NewLine}- Date de début {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(entite.DateDebRatt, BRIDATO.Util.BRIDATODate.Format.FORMAT_AAAAMMJJ).ToString("dd/MM/yyyy")}",
                 $"{System.Environment.NewLine}- Date de fin {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(entite.DateFinRatt, BRIDATO.Util.BRIDATODate.Format.FORMAT_AAAAMMJJ).ToString("dd/MM/yyyy")}"
                );
        }

        /// <summary>
        /// Obtention des détails d'un enregistrement courant, utiliser pour les messages d'erreur.
        /// </summary>
        /// <param name="enr"></param>
        /// <returns></returns>
        public string GetDetailsEnr(BRIDATOEnrBordereau_cotisation enr)
        {
            return string.Concat(
                $"{System.Environment.NewLine}- Date de début {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(enr.dDateDebRatt, BRIDATO.Util.BRIDATODate.Format.FORMAT_AAAAMMJJ).ToString("dd/MM/yyyy")}",
                 $"{System.Environment.NewLine}- Date de fin {BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(enr.dDateFinRatt, BRIDATO.Util.BRIDATODate.Format.FORMAT_AAAAMMJJ).ToString("dd/MM/yyyy")}"
                );
        }
    }
}
