/*
 * Converts BRIDATOEnrTemps_partiel_thera rows to and from TempsPartielThera entities, and selects,
 * saves and deletes those rows through the inherited BRIDATOTable methods. Each SQL select fills
 * the base class's in-memory record list, and the sorted enregistrements accessor reads from that
 * list, so a select replaces what later reads return. A save converts the entity with EntiteToEnr,
 * which picks or creates the target row from the id and from the key of start date, end date and
 * idDat. It then saves through the base class and converts the result back into an entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Table contenant les enregistrements de type BRIDATOEnrTemps_partiel_thera
    /// </summary>
    public class BRIDATOTableTemps_partiel_thera : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrTemps_partiel_thera>
    {
        public BRIDATOTableTemps_partiel_thera(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrTemps_partiel_thera); }

        /// <summary>
        /// Liste de tous les enregistrements récupérés et stockés en mémoire, triés par identifiant.
        /// </summary>
        public new BRIDATOEnrTemps_partiel_thera[] enregistrements
        {
            // Every read builds a new array sorted by ascending idId, so sorting never reorders
            // the base collection.
            get { return base.enregistrements.OrderBy(enr => enr.idId).ToArray(); }
        }

        public SoltaZa.Entites.Dossier.TempsPartielThera[] RecupererToutesEntites()
        {
            // Loads the whole table first, so the conversion reads every row rather than the rows
            // of an earlier selection.
            this.recupAll();
            return EnrsToEntites(enregistrements);
        }

        private void CopieEntiteToEnr(SoltaZa.Entites.Dossier.TempsPartielThera entite, ref BRIDATOEnrTemps_partiel_thera enr, bool copiePropSaisie)
        {
            // A negative id is not copied, so the row keeps the id it already had: 0 for a new
            // row, or the matched row's id.
            if (entite.Id >= 0)
                enr.idId = entite.Id;
            enr.rMontantCalc = entite.MontantCalc;
            // Sans copiePropSaisie, le montant saisi enregistré est conservé.
            if (copiePropSaisie)
                enr.rMontantSaisi = (entite.MontantSaisiEnr.HasValue && entite.MontantSaisiEnr.Value != entite.MontantCalc) ? entite.MontantSaisiEnr : null;
            enr.bExclure = entite.Exclure;
            enr.dDateDeb = entite.DateDeb;
            enr.dDateFin = entite.DateFin;
            enr.idDat = entite.DeclarationArretTravailId;
        }

        private static void CopieEnrToEntite(BRIDATOEnrTemps_partiel_thera enr, ref SoltaZa.Entites.Dossier.TempsPartielThera entite)
        {
            entite.Id = enr.idId;
            entite.MontantCalc = enr.rMontantCalc;
            entite.MontantSaisiEnr = enr.rMontantSaisi;
            entite.Exclure = enr.bExclure;
            entite.DateDeb = enr.dDateDeb;
            entite.DateFin = enr.dDateFin;
            entite.DeclarationArretTravailId = enr.idDat;
        }

        /// <summary>
        /// Enregistrement correspondant à l'entité : un id négatif reprend la ligne de mêmes dates et
        /// déclaration (ou en crée une), un id 0 en crée une (erreur si ces valeurs existent déjà), un
        /// id positif désigne une ligne existante (erreur si ces valeurs sont celles d'une autre ligne).
        /// </summary>
        public BRIDATOEnrTemps_partiel_thera EntiteToEnr(SoltaZa.Entites.Dossier.TempsPartielThera entite, bool copiePropSaisie)
        {
            if (entite == null) { return null; }

            // The key lookup runs for every non-null entity and replaces the in-memory rows. It
            // throws if more than one row shares the same dates and declaration.
            BRIDATOEnrTemps_partiel_thera enr = SelectUnEnregistrement(entite.DateDeb, entite.DateFin, entite.DeclarationArretTravailId);
            // Negative id: a row with the same key is updated in place; otherwise a new row with
            // id 0 is created.
            if (entite.Id < 0L)
            {
                enr = enr ?? new BRIDATOEnrTemps_partiel_thera() { idId = 0 };
            }
            else if (entite.Id == 0L)
            {
                // Id 0 always creates a row, so an existing row with the same key is a conflict.
                if (enr != null) { throw new Exception(String.Format("TempsPartielThera déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) TempsPartielThera avec ces valeurs", GetDetailsEnr(enr))); }
                enr = new BRIDATOEnrTemps_partiel_thera() { idId = 0 };
            }
            else if (enr != null)
            {
                // The key belongs to another row, so updating this id would duplicate the key.
                if (enr.idId != entite.Id)
                    throw new Exception(String.Format("TempsPartielThera déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) TempsPartielThera avec ces valeurs", GetDetailsEnr(enr)));
            }
            else
            {
                // No row has this key, so the id itself must point at an existing row. That row
                // then receives the entity's new dates and declaration.
                enr = SelectUnEnregistrement(entite.Id);
                if (enr == null) { throw new Exception(String.Format("TempsPartielThera inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) TempsPartielThera avec ces valeurs", GetDetailsEntite(entite))); }
            }

            CopieEntiteToEnr(entite, ref enr, copiePropSaisie);
            return enr;
        }

        public static SoltaZa.Entites.Dossier.TempsPartielThera EnrToEntite(BRIDATOEnrTemps_partiel_thera enr)
        {
            if (enr == null) { return null; }
            SoltaZa.Entites.Dossier.TempsPartielThera entite = new SoltaZa.Entites.Dossier.TempsPartielThera();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static SoltaZa.Entites.Dossier.TempsPartielThera[] EnrsToEntites(IEnumerable<BRIDATOEnrTemps_partiel_thera> enrs)
        {
            // Null records become null entries, so the result has the same length and order as the
            // input.
            return enrs.Select(EnrToEntite).ToArray();
        }

        public SoltaZa.Entites.Dossier.TempsPartielThera SauvegardeEnregistrement(SoltaZa.Entites.Dossier.TempsPartielThera entite, bool copiePropSaisie)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The result is converted back from the record that the base save returns, not from
            // the input entity.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite, copiePropSaisie)));
        }

        public SoltaZa.Entites.Dossier.TempsPartielThera SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrTemps_partiel_thera SelectUnEnregistrement(String dateDeb, String dateFin, long declarationArretTravailId)
        {
            // The dates are quoted after their quotes are doubled, and the declaration id is
            // written as a bare number.
            SQLSelectEnregistrements(String.Format("({0}=\"{1}\") AND ({2}=\"{3}\") AND ({4}={5})",
                typeof(BRIDATOEnrTemps_partiel_thera).ChampPourRequete("dDateDeb"), EchapperValeur(dateDeb),
                typeof(BRIDATOEnrTemps_partiel_thera).ChampPourRequete("dDateFin"), EchapperValeur(dateFin),
                typeof(BRIDATOEnrTemps_partiel_thera).ChampPourRequete("idDat"), declarationArretTravailId));
            // Zero matches return null; only more than one match is an error.
            if (enregistrements.Length > 1) { throw new Exception("plusieurs TempsPartielThera trouvé(e)s."); }
            return enregistrements.FirstOrDefault();
        }

        public SoltaZa.Entites.Dossier.TempsPartielThera SelectUneEntite(String dateDeb, String dateFin, long declarationArretTravailId)
        {
            return EnrToEntite(SelectUnEnregistrement(dateDeb, dateFin, declarationArretTravailId));
        }

        private static string EchapperValeur(String valeur)
        {
            // Null becomes an empty string, and each double quote is doubled. For example, x"y
            // becomes x""y.
            return (valeur ?? "").Replace("\"", "\"\"");
        }

        /// <summary>Condition "DAT_ID IN (...)" ; null si la liste est vide.</summary>
        private static string ConditionDeclarationArretTravail(IEnumerable<long> idsLies)
        {
            // Null is returned for a null or empty list, so callers skip the query instead of
            // building an empty IN list.
            if (idsLies == null || !idsLies.Any()) return null;
            // For example, ids {3, 7} give "(<idDat column> IN (3,7))".
            return String.Format("({0} IN ({1}))", typeof(BRIDATOEnrTemps_partiel_thera).ChampPourRequete("idDat"), String.Join(",", idsLies));
        }

        public SoltaZa.Entites.Dossier.TempsPartielThera[] SelectEntitesParDeclarationArretTravailId(long declarationArretTravailId)
        {
            return SelectEntitesParDeclarationArretTravailId(new[] { declarationArretTravailId });
        }

        public SoltaZa.Entites.Dossier.TempsPartielThera[] SelectEntitesParDeclarationArretTravailId(IEnumerable<long> idsLies)
        {
            string condition = ConditionDeclarationArretTravail(idsLies);
            // No ids gives an empty array, and nothing is queried.
            if (condition == null) return new SoltaZa.Entites.Dossier.TempsPartielThera[0];
            // This select replaces the in-memory rows before they are converted.
            SQLSelectEnregistrements(condition);
            return EnrsToEntites(enregistrements);
        }

        public bool DeleteEnregistrement(long id)
        {
            // Deletes through a condition on the id column rather than through a lookup by key.
            return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrTemps_partiel_thera).ChampPourRequete("idId"), id));
        }

        public bool DeleteParDeclarationArretTravailId(long declarationArretTravailId)
        {
            return DeleteParDeclarationArretTravailId(new[] { declarationArretTravailId });
        }

        public bool DeleteParDeclarationArretTravailId(IEnumerable<long> idsLies)
        {
            string condition = ConditionDeclarationArretTravail(idsLies);
            // A null or empty id list counts as success, and nothing is deleted.
            return condition == null || DeleteEnregistrements(condition);
        }

        public string GetDetailsEntite(SoltaZa.Entites.Dossier.TempsPartielThera entite)
        {
            // Error details show only the two dates, not the declaration id.
            return Environment.NewLine + "- Date de début : " + entite.DateDeb + Environment.NewLine + "- Date de fin : " + entite.DateFin;
        }

        public string GetDetailsEnr(BRIDATOEnrTemps_partiel_thera enr)
        {
            return Environment.NewLine + "- Date de début : " + enr.dDateDeb + Environment.NewLine + "- Date de fin : " + enr.dDateFin;
        }
    }
}
