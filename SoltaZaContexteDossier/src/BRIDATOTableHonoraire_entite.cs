using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    #region TABLE Honoraire
    /// <summary>
    /// Cette classe gère l'accés aux enregistrements de la table soltaZa Honoraire
    /// </summary>
    public partial class BRIDATOTableHonoraire : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrHonoraire>
    {

        #region CONVERTION

        /// <summary>
        /// Copie un objet Honoraire dans un BRIDATOEnrHonoraire
        /// </summary>
        /// <param name="entite">Honoraire</param>
        /// <param name="enr">BRIDATOEnrHonoraire</param>
        private void CopieEntiteToEnr(Entites.Dossier.Honoraire entite, ref BRIDATOEnrHonoraire enr)
        {
            // A negative Id is never copied onto the record, so the record keeps the identifier
            // chosen by EntiteToEnr (an existing one or 0 for a new row).
            if (entite.Id >= 0) enr.idId = entite.Id;
            enr.rMontant = entite.Montant;
            enr.sType = entite.TypeHonoraire;
            enr.sCode = entite.Code;
            enr.idBh = entite.BeneficiaireHonoraireId;
        }

        /// <summary>
        /// Copie un objet BRIDATOEnrHonoraire dans un Honoraire
        /// </summary>
        /// <param name="enr">BRIDATOEnrHonoraire</param>
        /// <param name="entite">Honoraire</param>
        private static void CopieEnrToEntite(BRIDATOEnrHonoraire enr, ref Entites.Dossier.Honoraire entite)
        {
            entite.Id = enr.idId;
            entite.Montant = enr.rMontant;
            entite.TypeHonoraire = enr.sType;
            entite.Code = enr.sCode;
            entite.BeneficiaireHonoraireId = enr.idBh;
        }


        /// <summary>
        /// convertit les données de l'entite donnée en enregistrement (enregistrement invalidé)
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public BRIDATOEnrHonoraire EntiteToEnr(Entites.Dossier.Honoraire entite)
        {
            if (entite == null) return null;
            BRIDATOEnrHonoraire enrHonoraire;
            // Id rules: negative means "reuse a matching fee if any", zero means "create, and
            // refuse a duplicate", positive means "update this identifier".
            if (entite.Id < 0)//on réutilise un Honoraire possèdant ces caractéristiques s'il existe déjà
            {
                enrHonoraire = SelectUnEnregistrementParIndex(entite, false);
                if (enrHonoraire == null) enrHonoraire = new BRIDATOEnrHonoraire() { idId = 0 };
            }
            else if (entite.Id == 0)//l'entité ne doit pas déjà exister en base, on test donc si un Honoraire possèdant ces caractéristiques existe déjà
            {
                enrHonoraire = SelectUnEnregistrementParIndex(entite, false);
                if (enrHonoraire != null) throw (new Exception("Honoraire déjà existant(e) " + GetDetailsEnr(enrHonoraire) + "" + Environment.NewLine + "Impossible de créer un(e) Honoraire avec ces valeurs"));
                enrHonoraire = new BRIDATOEnrHonoraire() { idId = 0 };
            }
            else//on veut écraser un Honoraire existant...
            {
                // si un Honoraire possèdant les caractéristiques de l'entité existe avec un autre identifiant, on refuse
                enrHonoraire = SelectUnEnregistrementParIndex(entite, false);
                if (enrHonoraire != null)
                {
                    // A positive Id may not take the type, code and beneficiary already used by
                    // another fee, as that would create a duplicate.
                    if (enrHonoraire.idId != entite.Id) throw (new Exception("Honoraire déjà existant(e) " + GetDetailsEnr(enrHonoraire) + "" + Environment.NewLine + "Impossible de créer un(e) Honoraire avec ces valeurs"));//va pas aller plus loin
                }
                else//sinon on récupère l'Honoraire existant par son identifiant
                {
                    // No fee has the new values, so the record is fetched by identifier; a missing
                    // one means the Id refers to nothing to update.
                    enrHonoraire = SelectUnEnregistrement(entite.Id);
                    if (enrHonoraire == null) throw (new Exception("Honoraire inexistant(e) " + GetDetailsEntite(entite) + "" + Environment.NewLine + "Impossible de créer un(e) Honoraire avec ces valeurs"));//visiblement il ne le reconnait pas...
                }
            }

            CopieEntiteToEnr(entite, ref enrHonoraire);
            return enrHonoraire;
        }

        /// <summary>
        /// convertit les données des entites données en enregistrements (enregistrements invalidés)
        /// </summary>
        /// <param name="entites"></param>
        /// <returns></returns>
        public BRIDATOEnrHonoraire[] EntiteToEnr(IEnumerable<Entites.Dossier.Honoraire> entites)
        {
            // All rows are loaded once so the checks below look up matches in memory instead of
            // querying per entity.
            recupAll();
            List<BRIDATOEnrHonoraire> enrs = new List<BRIDATOEnrHonoraire>();
            foreach (Entites.Dossier.Honoraire entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input.
                if (entite == null) continue;
                BRIDATOEnrHonoraire enrHonoraire;
                if (entite.Id < 0)
                {
                    // Only rows loaded by recupAll are searched, so two entities in the same batch
                    // with the same values are not detected as duplicates of each other.
                    enrHonoraire = SelectUnEnregistrementParIndex(entite, true);
                    if (enrHonoraire == null) enrHonoraire = new BRIDATOEnrHonoraire() { idId = 0 };
                }
                else if (entite.Id == 0)
                {
                    enrHonoraire = SelectUnEnregistrementParIndex(entite, true);
                    if (enrHonoraire != null) throw (new Exception("Honoraire déjà existant(e) " + GetDetailsEnr(enrHonoraire) + "" + Environment.NewLine + "Impossible de créer un(e) Honoraire avec ces valeurs"));
                    enrHonoraire = new BRIDATOEnrHonoraire() { idId = 0 };
                }
                else
                {
                    enrHonoraire = SelectUnEnregistrementParIndex(entite, true);
                    if (enrHonoraire != null)
                    {
                        if (enrHonoraire.idId != entite.Id) throw (new Exception("Honoraire déjà existant(e) " + GetDetailsEnr(enrHonoraire) + "" + Environment.NewLine + "Impossible de créer un(e) Honoraire avec ces valeurs"));
                    }
                    else
                    {
                        // The key is looked up in the rows loaded by recupAll, which stay loaded
                        // for the later lookups in this loop.
                        enrHonoraire = enregistrements.FirstOrDefault(e => e.idId == entite.Id);
                        if (enrHonoraire == null) throw (new Exception("Honoraire inexistant(e) " + GetDetailsEntite(entite) + "" + Environment.NewLine + "Impossible de créer un(e) Honoraire avec ces valeurs"));
                    }
                }

                CopieEntiteToEnr(entite, ref enrHonoraire);
                enrs.Add(enrHonoraire);
            }

            return enrs.ToArray();
        }

        /// <summary>
        /// Convertit un enregistrement en entite
        /// </summary>
        /// <param name="enr">BRIDATOEnrHonoraire</param>
        public static Entites.Dossier.Honoraire EnrToEntite(BRIDATOEnrHonoraire enr)
        {
            if (enr == null) return null;
            // A fresh entity is built each time, so changes to it never touch the record.
            Entites.Dossier.Honoraire entite = new Entites.Dossier.Honoraire();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }


        /// <summary>
        /// Convertit les enregistrements donnés en entites
        /// </summary>
        /// <param name="enrs">IEnumerable(BRIDATOEnrHonoraire)</param>
        public static Entites.Dossier.Honoraire[] EnrsToEntites(IEnumerable<BRIDATOEnrHonoraire> enrs)
        {
            List<Entites.Dossier.Honoraire> entites = new List<Entites.Dossier.Honoraire>();
            // Null records become null entities at the same position.
            foreach (BRIDATOEnrHonoraire enr in enrs) entites.Add(EnrToEntite(enr));
            return entites.ToArray();
        }



        #endregion

        #region SAUVEGARDE

        /// <summary>
        /// Sauvegarde l'entité donnée en base de données
        /// </summary>
        /// <param name="entite">Honoraire</param>
        public Entites.Dossier.Honoraire SauvegardeEnregistrement(Entites.Dossier.Honoraire entite)
        {
            // Unlike the batch overload, a null entity here is an error rather than being skipped.
            if (entite == null) throw (new Exception("Impossible de sauvegarder une entité nulle."));
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde les entités données en base de données
        /// </summary>
        /// <param name="entites">IEnumerable(Honoraire)</param>
        public Entites.Dossier.Honoraire[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.Honoraire> entites)
        {
            // Conversion finishes for every entity before saving, so a duplicate anywhere in the
            // batch throws before anything is written.
            BRIDATOEnrHonoraire[] enrs = EntiteToEnr(entites);
            return EnrsToEntites((SauvegardeEnregistrements(enrs)));
        }


        #endregion
        #region SELECTION D'ENTITEES

        /// <summary>
        /// Cette méthode réalise un select sur la table et récupère l'enregistrement correspondant à la clePrimaire donnée (s'il existe)
        /// </summary>
        /// <param name="clePrimaire"></param>
        /// <returns></returns>
        public Entites.Dossier.Honoraire SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }


        #endregion
    }
    #endregion
}
