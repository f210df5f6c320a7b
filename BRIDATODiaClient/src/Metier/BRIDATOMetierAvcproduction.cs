using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// La production (AVC) des dossiers : les valeurs mensuelles des codes de production de la paie
    /// et de la comptabilité (AVCPRODUCTIONADR), regroupées par dossier, établissement (NIC), code et
    /// journal, et les codes de production avec leur famille.
    /// </summary>
    public class BRIDATOMetierAvcproduction
    {
        /// <summary>Les valeurs d'un dossier : ses totaux par code sur la période et ses établissements.</summary>
        public class RegroupDossier
        {
            public BRIDATOEnrAdresse Dossier;
            public BRIDATOEnrAvcproductionadr[] totaux;
            public RegroupNic[] tabnic;
        }

        /// <summary>Les valeurs d'un établissement (NIC, vide pour la comptabilité), par code.</summary>
        public class RegroupNic
        {
            public string Nic;
            public RegroupCode[] tabcode;

            public override string ToString()
            {
                return (Nic == "" ? "" : "NIC " + Nic + " : ") + string.Join(" | ", (tabcode ?? new RegroupCode[0]).Select(c => c.ToString()));
            }
        }

        /// <summary>Les valeurs d'un code de production, par journal.</summary>
        public class RegroupCode
        {
            public BRIDATOEnrAvcproduction Code;
            public RegroupJournal[] tabjournal;

            public override string ToString()
            {
                return Code.sCode + " " + string.Join("; ", (tabjournal ?? new RegroupJournal[0]).Select(j => j.ToString()));
            }
        }

        /// <summary>Les valeurs mensuelles d'un journal (vide pour la paie).</summary>
        public class RegroupJournal
        {
            public string Journal;
            public BRIDATOEnrAvcproductionadr[] tabvaleur;

            public override string ToString()
            {
                return (Journal == "" ? "" : Journal + " ") + string.Join(", ", (tabvaleur ?? new BRIDATOEnrAvcproductionadr[0]).Select(v => v.sPeriode + "=" + v.rValeur.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        private static readonly Regex periode = new Regex(@"^\d{4}(0[1-9]|1[0-2])$");
        private readonly BRIDATOBddDiaClientCnx cnx;
        private readonly BRIDATOTableAvcproductionadr tableValeurs;

        public BRIDATOMetierAvcproduction(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            tableValeurs = new BRIDATOTableAvcproductionadr(cnx);
        }

        /// <summary>Les valeurs de la paie des mois debut à fin (AAAAMM) des dossiers tabadrid (tous si vide).</summary>
        public RegroupDossier[] recupValeursPeriodePaie(string debut, string fin, long[] tabadrid)
        {
            return recupValeursPeriode(new BRIDATOAvcFiltre { sDebut = debut, sFin = fin, tabadrid = tabadrid, iType = BRIDATOEnrAvcproduction.TYPE_PAIE });
        }

        /// <summary>Les valeurs de la comptabilité des mois debut à fin (AAAAMM) des dossiers tabadrid (tous si vide).</summary>
        public RegroupDossier[] recupValeursPeriodeCompta(string debut, string fin, long[] tabadrid)
        {
            return recupValeursPeriode(new BRIDATOAvcFiltre { sDebut = debut, sFin = fin, tabadrid = tabadrid, iType = BRIDATOEnrAvcproduction.TYPE_COMPTA });
        }

        /// <summary>
        /// Les valeurs que retient le filtre, un RegroupDossier par dossier (ceux demandés, même sans
        /// valeur, dans l'ordre donné ; sinon ceux qui ont des valeurs, par code). Une période mal
        /// formée ou un dossier inexistant lève une exception.
        /// </summary>
        public RegroupDossier[] recupValeursPeriode(BRIDATOAvcFiltre filtre)
        {
            verifiePeriode(filtre.sDebut);
            verifiePeriode(filtre.sFin);
            if (string.CompareOrdinal(filtre.sDebut, filtre.sFin) > 0)
                throw new BRIDATOException("La période " + filtre.sDebut + " - " + filtre.sFin + " est inversée.");
            BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnx);
            long[] ids = filtre.tabadrid ?? new long[0];
            List<BRIDATOEnrAdresse> dossiers = ids.Select(id => metierDossier.getDossier(id, false)
                ?? throw new BRIDATOException("Le dossier " + id + " n'existe pas.")).ToList();

            List<BRIDATOEnrAvcproductionadr> exemples = (ids.Length == 0 ? new long[] { 0 } : ids).Select(id => new BRIDATOEnrAvcproductionadr { idAdr = id }).ToList();
            if (filtre.iType != 0)
                exemples.ForEach(e => e.oAvcproduction = new BRIDATOEnrAvcproduction { iType = filtre.iType });
            tableValeurs.SQLSelectEnregistrements(exemples.Where(e => e.idAdr != 0 || e.oAvcproduction != null).ToArray());
            string[] codes = filtre.tabcodes ?? new string[0];
            List<BRIDATOEnrAvcproductionadr> valeurs = tableValeurs.enregistrements
                .Where(v => v.oAvcproduction != null && v.oAvcproduction.sCode != "")
                .Where(v => string.CompareOrdinal(v.sPeriode, filtre.sDebut) >= 0 && string.CompareOrdinal(v.sPeriode, filtre.sFin) <= 0)
                .Where(v => codes.Length == 0 || codes.Contains(v.oAvcproduction.sCode)).ToList();
            if (ids.Length == 0)
                dossiers = valeurs.Select(v => v.idAdr).Distinct().Select(id => metierDossier.getDossier(id, false))
                    .Where(d => d != null).OrderBy(d => d.sCode).ToList();

            return dossiers.Select(d => regroupe(d, valeurs.Where(v => v.idAdr == d.idId).ToList(), filtre.sDebut + "-" + filtre.sFin)).ToArray();
        }

        private static RegroupDossier regroupe(BRIDATOEnrAdresse dossier, List<BRIDATOEnrAvcproductionadr> valeurs, string sPeriode)
        {
            return new RegroupDossier
            {
                Dossier = dossier,
                totaux = valeurs.GroupBy(v => v.oAvcproduction.sCode).OrderBy(g => g.Key)
                    .Select(g => new BRIDATOEnrAvcproductionadr { idAdr = dossier.idId, sPeriode = sPeriode, oAvcproduction = g.First().oAvcproduction, rValeur = g.Sum(v => v.rValeur) }).ToArray(),
                tabnic = valeurs.GroupBy(v => v.sNic).OrderBy(n => n.Key).Select(n => new RegroupNic
                {
                    Nic = n.Key,
                    tabcode = n.GroupBy(v => v.oAvcproduction.sCode).OrderBy(c => c.Key).Select(c => new RegroupCode
                    {
                        Code = c.First().oAvcproduction,
                        tabjournal = c.GroupBy(v => v.sJournal).OrderBy(j => j.Key).Select(j => new RegroupJournal
                        {
                            Journal = j.Key,
                            tabvaleur = j.OrderBy(v => v.sPeriode).ToArray()
                        }).ToArray()
                    }).ToArray()
                }).ToArray()
            };
        }

        /// <summary>Les codes de production, avec leur famille, par famille puis par code.</summary>
        public BRIDATOEnrAvcproduction[] recupCodesProd()
        {
            BRIDATOTableAvcproduction table = new BRIDATOTableAvcproduction(cnx);
            table.SQLSelectEnregistrements(new BRIDATOEnrAvcproduction[0]);
            return table.enregistrements.OrderBy(c => c.oAvcproductionfamille == null ? "" : c.oAvcproductionfamille.sCode).ThenBy(c => c.sCode).ToArray();
        }

        /// <summary>
        /// Enregistre les valeurs : celle d'un dossier, d'un mois, d'un NIC, d'un code et d'un journal
        /// déjà en base est remplacée. Rend les valeurs enregistrées, ou null (rien n'est enregistré,
        /// la raison va au log) si l'une a un dossier, un mois ou un code qui n'existe pas.
        /// </summary>
        public BRIDATOEnrAvcproductionadr[] sauvegardeValeurs(BRIDATOEnrAvcproductionadr[] tabvaleurs)
        {
            BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnx);
            BRIDATOTableAvcproduction tableCodes = new BRIDATOTableAvcproduction(cnx);
            BRIDATOEnrAvcproduction[] codes = new BRIDATOEnrAvcproduction[tabvaleurs.Length];
            for (int i = 0; i < tabvaleurs.Length; i++)
            {
                BRIDATOEnrAvcproductionadr v = tabvaleurs[i];
                codes[i] = v.oAvcproduction == null ? null : tableCodes.SelectUnEnregistrement(v.oAvcproduction.sCode);
                string refus = metierDossier.getDossier(v.idAdr, false) == null ? "le dossier " + v.idAdr + " n'existe pas"
                    : !periode.IsMatch(v.sPeriode) ? "le mois " + v.sPeriode + " n'est pas de la forme AAAAMM"
                    : codes[i] == null ? "le code de production " + v.oAvcproduction?.sCode + " n'existe pas"
                    : null;
                if (refus != null)
                {
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.DiaClient, BRIDATOEnumLogClasse.Erreur, "Valeurs de production non enregistrées : " + refus + ".");
                    return null;
                }
            }
            // Le code lu en base remplace celui du demandeur : l'ORM n'écrit la clé que d'un enregistrement lu.
            for (int i = 0; i < tabvaleurs.Length; i++) tabvaleurs[i].oAvcproduction = codes[i];
            return tabvaleurs.Select(sauvegarde).ToArray();
        }

        private BRIDATOEnrAvcproductionadr sauvegarde(BRIDATOEnrAvcproductionadr v)
        {
            tableValeurs.SQLSelectEnregistrements(new BRIDATOEnrAvcproductionadr[] { new BRIDATOEnrAvcproductionadr { idAdr = v.idAdr, sPeriode = v.sPeriode, oAvcproduction = new BRIDATOEnrAvcproduction { sCode = v.oAvcproduction.sCode } } });
            BRIDATOEnrAvcproductionadr existante = tableValeurs.enregistrements.FirstOrDefault(e => e.sNic == v.sNic && e.sJournal == v.sJournal);
            if (existante == null) return tableValeurs.SauvegardeEnregistrement(v);
            existante.rValeur = v.rValeur;
            tableValeurs.SauvegardeEnregistrement(existante);
            v.idId = existante.idId;
            return existante;
        }

        private static void verifiePeriode(string sPeriode)
        {
            if (sPeriode == null || !periode.IsMatch(sPeriode))
                throw new BRIDATOException("Le mois " + sPeriode + " n'est pas de la forme AAAAMM.");
        }
    }
}
