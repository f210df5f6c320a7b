/*
 * Turns a DSN file into payment records. The file is parsed into a BlocDsn tree, and then Executer
 * walks four levels of children: declaration (S20.G00.05), company (S21.G00.06), establishment
 * (S21.G00.11) and payment (S21.G00.20). Each establishment with no payment blocks gives one
 * record with empty payment fields and a zero amount. Payments that share the same declaration,
 * payment, SIREN and NIC values are merged into one record, and their amounts are added together.
 * The list is returned in the order each record was first created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Metier
{
    /// <summary>
    /// Classe de validation d'un fichier DSN.
    /// </summary>
    class ValidationFichierDsn
    {
        /// <summary>
        /// bloc DSN.
        /// </summary>
        private readonly BlocDsn bloc;

        /// <summary>
        /// Code collaborateur (nom du collaborateur sur l'ordinateur).
        /// </summary>
        private readonly string codeCollaborateur;

        /// <summary>
        /// validation versement automatique.
        /// </summary>
        private readonly bool validationVersementAuto;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ValidationFichierDsn"/>.
        /// </summary>
        public ValidationFichierDsn(string fichierDsn, string codeCol, bool pValidationVersementAuto, IEnumerable<BRIDATOEnrBloc_dsn> listeBloc)
        {
            // The whole file is parsed once here, using the given block definitions, so that
            // Executer only reads the tree held in memory.
            this.bloc = new BlocDsn(fichierDsn, listeBloc);
            // Copied onto every record built by Executer, together with the machine name and the
            // automatic flag below.
            this.codeCollaborateur = codeCol;
            this.validationVersementAuto = pValidationVersementAuto;
        }

        /// <summary>
        /// Lance la validation du fichier DSN.
        /// </summary>
        /// <returns>Les versements DSN validé.</returns>
        public ValidationVersementOps[] Executer()
        {
            // Holds the results from all declarations and establishments, because the merge search
            // below looks through everything added so far.
            List<ValidationVersementOps> versementOpsDsnValide = new List<ValidationVersementOps>();

            // recherche des bloc de type S20.G00.05
            foreach (BlocDsn declaration in bloc.BlocEnfants.Where(b => b.Bloc == "S20.G00.05"))
            {
                // Si attribut de nature de la déclaration est différent de 01
                if (declaration.TrouverRubrique(".001") != "01")
                {
                    // Declarations whose ".001" rubric is anything other than "01" add no record
                    // at all.
                    continue;
                }

                // recherche des bloc de type S21.G00.06
                foreach (BlocDsn entreprise in declaration.BlocEnfants.Where(b => b.Bloc == "S21.G00.06"))
                {
                    // recherche des bloc de type S21.G00.11
                    foreach (BlocDsn etablissement in entreprise.BlocEnfants.Where(b => b.Bloc == "S21.G00.11"))
                    {
                        // Materialised once, because the list is first counted and then iterated.
                        List<BlocDsn> listVersementsBubilletin = etablissement.BlocEnfants.Where(b => b.Bloc == "S21.G00.20").ToList();

                        // s'il n'y a pas de versement (S21.G00.20) dans le bloc établissement s'il n'y a pas de bloc S21.G00.20
                        if (listVersementsBubilletin.Count() == 0)
                        {
                            // The establishment is still reported even though it has no payment.
                            // All payment fields are empty, and the SIREN and NIC are empty too.
                            // Records like this are never merged, so two such establishments under
                            // the same declaration give two records that may be identical apart
                            // from the timestamp.
                            ValidationVersementOps currentVersementOps = new ValidationVersementOps
                            {
                                Id = 0,
                                Collaborateur = this.codeCollaborateur,
                                Poste = Environment.MachineName,
                                Automatique = this.validationVersementAuto,
                                DateheureValidation = DateTime.Now.ToString("yyyyMMddHHmmss"),
                                VersionLogiciel = this.bloc.TrouverRubrique(".003"),
                                TypeDecl = declaration.TrouverRubrique(".002"),
                                Fraction = declaration.TrouverRubrique(".003"),
                                NumeroOrdre = declaration.TrouverRubrique(".004"),
                                MoisPrincipal = ConvertisseurDsn.ConvertirDateInverse(declaration.TrouverRubrique(".005")),
                                Champ = declaration.TrouverRubrique(".008"),
                                Metier = declaration.TrouverRubrique(".009"),

                                Ops = string.Empty,
                                Entite = string.Empty,
                                Bic = string.Empty,
                                Iban = string.Empty,
                                Montant = 0,
                                Delegataire = string.Empty,
                                ModePaiement = string.Empty,
                                DatePaiement = string.Empty,

                                EtaSiren = string.Empty,
                                EtaNic = string.Empty,
                            };

                            // A record with no payment is added without any search, so it never
                            // absorbs another record.
                            versementOpsDsnValide.Add(currentVersementOps);
                        }
                        else
                        {
                            // Each payment is merged into an existing record or creates a new one,
                            // so the number of records is at most the number of payment blocks.
                            foreach (BlocDsn versement in listVersementsBubilletin)
                            {
                                // The merge key is made of the declaration rubrics .002, .003,
                                // .004, .005, .008 and .009, the payment rubrics .001 to .004,
                                // .008, .010 and .011, and the company and establishment .001.
                                // Payments that differ only in rubrics outside this key are merged
                                // together. The dates are compared after ConvertirDateInverse,
                                // because stored records hold converted values.
                                var existantVersementOps = versementOpsDsnValide.FirstOrDefault(v =>
                                    v.TypeDecl == declaration.TrouverRubrique(".002") &&
                                    v.Fraction == declaration.TrouverRubrique(".003") &&
                                    v.NumeroOrdre == declaration.TrouverRubrique(".004") &&
                                    v.MoisPrincipal == ConvertisseurDsn.ConvertirDateInverse(declaration.TrouverRubrique(".005")) &&
                                    v.Champ == declaration.TrouverRubrique(".008") &&
                                    v.Metier == declaration.TrouverRubrique(".009") &&
                                    v.Ops == versement.TrouverRubrique(".001") &&
                                    v.Entite == versement.TrouverRubrique(".002") &&
                                    v.Bic == versement.TrouverRubrique(".003") &&
                                    v.Iban == versement.TrouverRubrique(".004") &&
                                    v.Delegataire == versement.TrouverRubrique(".008") &&
                                    v.ModePaiement == versement.TrouverRubrique(".010") &&
                                    v.DatePaiement == ConvertisseurDsn.ConvertirDateInverse(versement.TrouverRubrique(".011")) &&
                                    v.EtaSiren == entreprise.TrouverRubrique(".001") &&
                                    v.EtaNic == etablissement.TrouverRubrique(".001"));

                                // Example: two payment blocks with identical key fields, whose
                                // ".005" rubrics convert to 100 and 50.5, give one record with
                                // Montant 150.5.
                                if (existantVersementOps != null)
                                {
                                    // The record already in the list is changed in place, so no
                                    // new entry is added.
                                    existantVersementOps.Montant += ConvertisseurDsn.ConvertirDoubleInverse(versement.TrouverRubrique(".005"));
                                }
                                else
                                {
                                    // The first payment with a given key sets every field.
                                    // DateheureValidation is read from the clock for each record,
                                    // so records built in one run can show different seconds.
                                    ValidationVersementOps currentVersementOps = new ValidationVersementOps
                                    {
                                        Id = 0,
                                        Collaborateur = this.codeCollaborateur,
                                        Poste = Environment.MachineName,
                                        Automatique = this.validationVersementAuto,
                                        DateheureValidation = DateTime.Now.ToString("yyyyMMddHHmmss"),
                                        VersionLogiciel = this.bloc.TrouverRubrique(".003"),
                                        TypeDecl = declaration.TrouverRubrique(".002"),
                                        Fraction = declaration.TrouverRubrique(".003"),
                                        NumeroOrdre = declaration.TrouverRubrique(".004"),
                                        MoisPrincipal = ConvertisseurDsn.ConvertirDateInverse(declaration.TrouverRubrique(".005")),
                                        Champ = declaration.TrouverRubrique(".008"),
                                        Metier = declaration.TrouverRubrique(".009"),

                                        Ops = versement.TrouverRubrique(".001"),
                                        Entite = versement.TrouverRubrique(".002"),
                                        Bic = versement.TrouverRubrique(".003"),
                                        Iban = versement.TrouverRubrique(".004"),
                                        Montant = ConvertisseurDsn.ConvertirDoubleInverse(versement.TrouverRubrique(".005")),
                                        Delegataire = versement.TrouverRubrique(".008"),
                                        ModePaiement = versement.TrouverRubrique(".010"),
                                        DatePaiement = ConvertisseurDsn.ConvertirDateInverse(versement.TrouverRubrique(".011")),

                                        EtaSiren = entreprise.TrouverRubrique(".001"),
                                        EtaNic = etablissement.TrouverRubrique(".001"),
                                    };

                                    // Later payments with the same key are added onto this object
                                    // through the merge branch.
                                    versementOpsDsnValide.Add(currentVersementOps);
                                }
                            }
                        }
                    }
                }
            }

            // The array keeps the order in which records were created. Every Id is 0.
            return versementOpsDsnValide.ToArray();
        }
    }
}
