using System.IO;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.PaieExpert.Metier
{
    /// <summary>
    /// BRIDATO Paie du dossier en cours d'une connexion DiaClient. Le construire crée la base paie
    /// du dossier (paie_&lt;code dossier&gt;) ou la met à jour, d'après la description D_PAIEEXPERT.INI
    /// livrée à côté de la bibliothèque, et inscrit le dossier au tableau de bord de la production
    /// paie (PP_TBORD, origine 3).
    /// </summary>
    public class BRIDATOMetierPaieExpert
    {
        /// <summary>Origine des lignes PP_TBORD de BRIDATO Paie (1 : DiaPaie, 2 : SalaireExpert).</summary>
        public const int _ORIGINE_BRIDATOPAIE = 3;

        /// <summary>Description de la base paie, lue par BRIDATODescriptionModele.</summary>
        public const string DescriptionBase = "D_PAIEEXPERT.INI";

        public BRIDATOMetierPaieExpert(BRIDATOBddDiaClientCnx cnx)
        {
            if (cnx.adresseEnCours == null) throw new BRIDATOException("Un dossier est obligatoire");
            string sBase = "paie_" + cnx.adresseEnCours.sCode;
            string sDescription = Path.Combine(Path.GetDirectoryName(typeof(BRIDATOMetierPaieExpert).Assembly.Location), DescriptionBase);

            using (BRINOREL sql = new BRINOREL(cnx))
                sql.ExecClose("CREATE DATABASE IF NOT EXISTS `" + sBase.Replace("`", "``") + "`");

            // La connexion à la base paie n'est tenue que le temps de la création ou de la mise à jour.
            BRIDATOBddPaieExpertCnx cnxPaie = new BRIDATOBddPaieExpertCnx();
            cnxPaie.Connect(cnx, sBase);
            try
            {
                BRIDATODescriptionModele modele = new BRIDATODescriptionModele(cnxPaie);
                // Une base sans description est neuve : elle est créée, les autres sont mises à jour au besoin.
                if (!cnxPaie.tableexiste("DESCRIPTION")) modele.creerBDD(sDescription);
                else if (modele.isMajNecessaire(sDescription)) modele.majBDD(sDescription);
            }
            finally
            {
                cnxPaie.Deconnect();
            }

            BRIDATOTablePp_tbord tablePp_tbord = new BRIDATOTablePp_tbord(cnx);
            BRIDATOEnrPp_tbord filtre = new BRIDATOEnrPp_tbord();
            filtre.idAdr = cnx.adresseEnCours.idId;
            filtre.iOrigine = _ORIGINE_BRIDATOPAIE;
            if (tablePp_tbord.SQLSelectEnregistrements(new BRIDATOEnrPp_tbord[] { filtre }) == 0)
            {
                BRIDATOEnrPp_tbord ligne = new BRIDATOEnrPp_tbord();
                ligne.idAdr = cnx.adresseEnCours.idId;
                ligne.iOrigine = _ORIGINE_BRIDATOPAIE;
                tablePp_tbord.SauvegardeEnregistrement(ligne);
            }
        }
    }
}
