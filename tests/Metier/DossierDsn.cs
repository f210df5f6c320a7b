/*
 * Creates a new payroll dossier database on MariaDB for each instance and attaches it to a common
 * base that is created once per process. It then fills the dossier with the rows a monthly DSN
 * needs. The constructor opens both connections, sets the current dossier, cabinet and
 * collaborator, and hands the facade to the DSN job. It then saves the establishment, its company,
 * address and headcount, one declaration, two employees with their pay, and two funds with a slip.
 * Each save returns the stored entity, and its Id links the next rows. NouvelleDsn and
 * NouvelleCaisse add further declarations or funds for a test, VersementsOps reads computed
 * payments back, and Generer writes the declaration file into a temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.SQL;
using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Perso;
using SoltaZa.Metier;
using SoltaZa.Metier.MetierDSN;
using Tests.Commun;

namespace Tests.Metier
{
    /// <summary>
    /// A new dossier filled through the host's facades (MetierPaieAccesDonneesCT over MariaDB, with the
    /// common standard base built from C_PAIE_DSN.INI / .SQL): one establishment, two employees with a
    /// contract and January 2025's pay, and two funds of the declaration, URSSAF (slip of aggregated
    /// contributions) and DGFIP (withholding tax), each with its OPS payment setting.
    /// </summary>
    internal sealed class DossierDsn
    {
        /// <summary>
        /// Data facade shared by the setup and the tests. It holds the connections and the current
        /// dossier, cabinet and collaborator, so every call below depends on the constructor having
        /// run first.
        /// </summary>
        public readonly MetierPaieAccesDonneesCT Acces = new MetierPaieAccesDonneesCT();
        public readonly MetierDSNCT Dsn = new MetierDSNCT();
        /// <summary>
        /// Database name unique to each instance: the first 10 hex digits of a GUID in "N" format,
        /// which has no hyphens. Each test therefore works on its own dossier, and Generer reuses
        /// the name for its output folder.
        /// </summary>
        public readonly string Base = "dossier_dsn_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        public Etablissement Eta;
        /// <summary>
        /// Saved monthly declaration for the first month. Its Id ties the employees' declared rows,
        /// payments and funds of the setup to it.
        /// </summary>
        public Dsn Janvier;
        /// <summary>
        /// One contract per employee, in loop order, so index 1 is the second employee, who has the
        /// larger withholding.
        /// </summary>
        public Contrat[] Contrats = new Contrat[2];
        public DeclarationCaisse Urssaf, Dgfip;
        /// <summary>
        /// URSSAF's declared contract, kept so that tests can attach further slips to the same
        /// contract.
        /// </summary>
        public DeclarationContratCaisse DccUrssaf;
        public BordereauCotisation Bordereau;
        public Banque Banque;

        /// <summary>
        /// Folder of the test assembly, where the INI and SQL scripts for both bases are looked up.
        /// </summary>
        private static readonly string rep = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Builds the common base once per run (reopened afterwards, as a host does).</summary>
        private static readonly Lazy<string> baseCommune = new Lazy<string>(() =>
        {
            // Lazy's default thread-safety mode runs this factory only once, even when tests start
            // in parallel, so every dossier in a run shares this common base.
            string nom = "commun_dsn_" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The context is disposed once the base exists, and each dossier later reopens the
            // base by name through CreerConnexionMySqlCommunStd.
            using (ContexteCommunPaieStd ctx = new ContexteCommunPaieStd(true))
                CreationConnexion.CreerConnexionMySql(ctx, MariaDb.Serveur, nom, MariaDb.Utilisateur, MariaDb.MotDePasse,
                    Path.Combine(rep, "C_PAIE_DSN.INI"), Path.Combine(rep, "C_PAIE_DSN.SQL"));
            return nom;
        });

        public DossierDsn()
        {
            // The dossier base is created first from its own scripts, then the common base is
            // attached by name. The dossier code set next is the prefix of generated file names
            // (TEST_...).
            Acces.CreerConnexionMySqlDossier(MariaDb.Serveur, Base, MariaDb.Utilisateur, MariaDb.MotDePasse, Path.Combine(rep, "D_DSN.INI"), Path.Combine(rep, "D_DSN.SQL"));
            Acces.CreerConnexionMySqlCommunStd(MariaDb.Serveur, baseCommune.Value, MariaDb.Utilisateur, MariaDb.MotDePasse);
            Acces.CodeDossierEnCours = "TEST";
            // The cabinet's SIREN is what the generated header carries in S10.G00.01.001.
            Acces.CabinetEnCours = new Cabinet { Siren = "552100554", Nic = "00013", Rs = "CABINET", LibVoie = "2 RUE DES LILAS", CodePostal = "75011", Localite = "PARIS" };
            Acces.CollaborateurEnCours = new Collaborateur { Civilite = "01", NomPrenom = "DUPONT JEAN", Mail = "jd@cabinet.example", Tel = "0102030405" };
            // The DSN job receives the facade only after both connections and the current values
            // are in place.
            Dsn.InitialiserMetierDSN(Acces);

            // Stored establishment whose Id links the company, address, headcount, declarations,
            // contracts and funds. Its NIC and the company's SIREN are what validation reports as
            // EtaNic and EtaSiren.
            Eta = Acces.SauverEtablissement(new Etablissement { Nic = "00017", Ape = "6920Z", NatureJur = "01" });
            Acces.SauverEntreprise(new Entreprise { Siren = "732829320", EtablissementId = Eta.Id });
            Acces.SauverEtablissementAdresse(new EtablissementAdresse { EtablissementId = Eta.Id, DateDeb = "20200101", LibVoie = "10 AVENUE DE LA GARE", CodePostal = "69003", Localite = "LYON" });
            Acces.SauverEtablissementPeriode(new EtablissementPeriode { EtablissementId = Eta.Id, DateMois = "20250101", Effectif = 2 });
            Janvier = NouvelleDsn("20250101", "20250205100000");

            string[] prenoms = { "HÉLÈNE", "PAUL" };
            // Withholding per employee. The two sum to 107.27 + 255.84 = 363.11, which the DGFIP
            // payment rounds to 363.
            double[] pas = { 107.27, 255.84 };
            for (int i = 0; i < 2; i++)
            {
                // Index i yields codes 0001 and 0002, civilité 02 then 01, net amounts 2000/2001,
                // and pay and base 2500/2501. The second employee's 2501 is what S21.G00.78.004
                // shows.
                Salarie s = Acces.SauverSalarie(new Salarie { Code = "000" + (i + 1), NomFam = "NOM" + i, Prenom = prenoms[i] });
                Contrats[i] = Acces.SauverContrat(new Contrat { SalarieId = s.Id, EtablissementId = Eta.Id, Numero = "C" + i, DateDeb = "20230301" });
                Acces.SauverDeclarationSalarie(new DeclarationSalarie { DsnId = Janvier.Id, SalarieId = s.Id, Code = s.Code, NomFam = s.NomFam, Prenom = s.Prenom, Civilite = "0" + (2 - i), NaissanceDate = "19800115", NaissanceLieu = "LYON", LibVoie = "5 RUE DU PORT", CodePostal = "69002", Localite = "LYON" });
                Acces.SauverDeclarationContrat(new DeclarationContrat { DsnId = Janvier.Id, ContratId = Contrats[i].Id, SalarieId = s.Id, EtablissementId = Eta.Id, Inclure = true, Numero = "C" + i, DateDeb = "20230301", Nature = "01", TpsTvlRef = 151.67, TpsTvl = 151.67, AtTaux = 0.7 });
                // Each payment carries its employee's MttPas, and the DGFIP payment is computed
                // from these values.
                Versement v = Acces.SauverVersement(new Versement { DsnId = Janvier.Id, ContratId = Contrats[i].Id, Numero = 1, Date = "20250131", NetFiscalCalc = 2000 + i, NetVerseCalc = 1800 + i, TypeTauxPas = "01", TauxPas = 5.5, MttPas = pas[i] }, false);
                Acces.SauverRemuneration(new Remuneration { VersementId = v.Id, TypeRem = "001", DateDeb = "20250101", DateFin = "20250131", MontantCalc = 2500 + i }, false);
                // The two bases sum to 2500 + 2501 = 5001, the assessment amount given to both
                // aggregated contributions below.
                BaseAssujettie b = Acces.SauverBaseAssujettie(new BaseAssujettie { VersementId = v.Id, Code = "02", DateDebRatt = "20250101", DateFinRatt = "20250131", MontantCalc = 2500 + i }, false);
            }

            // Single active bank. Its BIC and IBAN appear in each S21.G00.20 payment block, and
            // both funds' OPS settings point to it.
            Banque = Acces.SauverBanque(new Banque { Lib = "BANQUE", Bic = "BNPAFRPPXXX", Iban = "FR7630004000031234567890143", Active = true });
            // URSSAF keeps its declared contract so the slip can hang on it. DGFIP's is discarded
            // because its payment comes from the withholding on the payments.
            Urssaf = NouvelleCaisse(Janvier, "14", "78300000000000", Banque.Id, "URSSAF", out DccUrssaf);
            Dgfip = NouvelleCaisse(Janvier, "10", "DGFIP", Banque.Id, "DGFIP_PAS", out _);
            // Slip for the month on URSSAF's contract. Its contributions total 1234.56 + 789.10 =
            // 2023.66, which both the payment and the S21.G00.22 total round to 2024.
            Bordereau = Acces.SauverBordereauCotisation(new BordereauCotisation { DeclarationContratCaisseId = DccUrssaf.Id, DateDebRatt = "20250101", DateFinRatt = "20250131" });
            Acces.SauverCotisationAgregee(new CotisationAgregee { BordereauCotisationId = Bordereau.Id, Code = "100", AssQual = "920", AssMontantCalc = 5001, CotMontantCalc = 1234.56, Ordre = 1 }, false);
            Acces.SauverCotisationAgregee(new CotisationAgregee { BordereauCotisationId = Bordereau.Id, Code = "260", AssQual = "920", AssMontantCalc = 5001, CotMontantCalc = 789.10, Ordre = 2 }, false);
        }

        /// <summary>A monthly declaration (phase 3, filed on net-entreprises) of the establishment.</summary>
        public Dsn NouvelleDsn(string mois, string numOrdre, string depot = "01")
        {
            // Only the month, sequence number and depot vary. Etat 10 is the state before
            // TerminerDeclaration moves it to 20, and the sequence number is what validation
            // reports as NumeroOrdre.
            return Acces.SauverDsn(new Dsn { Nature = "01", TypeDsn = "01", Fraction = 11, NumOrdre = numOrdre, DateMois = mois, DateConst = "20250205", Champ = "01", EtablissementId = Eta.Id, Phase = 3, Depot = depot, Etat = 10 });
        }

        /// <summary>A fund (its OPS payment setting: mode 05 from the bank) declared in the declaration with one monthly contract.</summary>
        public DeclarationCaisse NouvelleCaisse(Dsn dsn, string type, string ops, long banqueId, string entite, out DeclarationContratCaisse dcc)
        {
            // Each call stores a new fund, so a test can add a fund with its own type and OPS id
            // next to the two from the setup.
            Caisse c = Acces.SauverCaisse(new Caisse { TypeCaisse = type, OpsId = ops, Libelle = entite });
            ContratCaisse cc = Acces.SauverContratCaisse(new ContratCaisse { CaisseId = c.Id, EtablissementId = Eta.Id, PeriodicitePaiment = "M", Reference = "REF" + type, Entite = entite });
            // Payment setting keyed by fund and establishment, giving mode 05 and the bank.
            // Payments take their mode and bank from it, and for an establishment without one
            // nothing is recalculated.
            Acces.SauverParametrageOps(new ParametrageOps { CaisseId = c.Id, EtablissementId = Eta.Id, ModePaiment = "05", BanqueId = banqueId, JourPaiement = 15 });
            // Declaration-level copy of the fund, carrying the same type, OPS id and label,
            // attached to the given declaration.
            DeclarationCaisse dc = Acces.SauverDeclarationCaisse(new DeclarationCaisse { DsnId = dsn.Id, CaisseId = c.Id, TypeCaisse = type, OpsId = ops, Libelle = entite });
            // Returned through out so callers can attach slips or establishment contributions to
            // this contract.
            dcc = Acces.SauverDeclarationContratCaisse(new DeclarationContratCaisse { DeclarationCaisseId = dc.Id, ContratCaisseId = cc.Id, PeriodicitePaiement = "M", Reference = "REF" + type, Entite = entite });
            return dc;
        }

        /// <summary>The dossier's OPS payments, read as the host reads a list: count, then each by index.</summary>
        public VersementOps[] VersementsOps()
        {
            // Loads the list into the facade's state. The count and the indexed reads that follow
            // see only what this call loaded, so it has to come first.
            Acces.RecupVersementOpss();
            // The method group serves as the selector: each index from 0 to count - 1 is read
            // once, in the order the facade holds the payments.
            return Enumerable.Range(0, Acces.CompterVersementOpss()).Select(Acces.RecupVersementOpssParIndex).ToArray();
        }

        /// <summary>Generates the declaration in a new folder and returns the file's lines.</summary>
        public string[] Generer(Dsn dsn, out string fichier)
        {
            // Folder named after the dossier base, so two dossiers never write to the same place.
            // CreateDirectory leaves an existing folder as it is.
            string dossier = Path.Combine(Path.GetTempPath(), Base);
            Directory.CreateDirectory(dossier);
            // GenererDsn returns only the file name, which is joined here to the folder.
            fichier = Path.Combine(dossier, Dsn.GenererDsn(dsn, dossier, false));
            // The file is read back in code page 1252, the encoding it is written in, so accented
            // first names compare as text.
            return File.ReadAllLines(fichier, System.Text.Encoding.GetEncoding(1252));
        }
    }
}
