using BRIDATO.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BRIDATO.SQL
{
    /// <summary>
    /// class permettant de se transmettre une connexion cnx sans 2 classes SQL ne 
    /// la place dans la ram
    /// </summary>
    internal class BRINOREL : IDisposable
    {
        [NonSerialized]
        public BRIDATOBdd bdd;
        public event SQLRqEnvoi eveSQLRqEnvoi;
        public delegate void SQLRqEnvoi(string psRequete);
        public event SQLRqEnvoye eveSQLRqEnvoye;
        public delegate void SQLRqEnvoye(string psRequete);
        /// <summary>
        /// Constructeur MySQL
        /// </summary>
        /// <param name="cnxMySQL"></param>
        public BRINOREL(BRIDATOBddMySQLCnx cnxMySQL)
        {
            bdd = new BRIDATOBddMySQL(cnxMySQL);
            // Si on est en SQLSERVER ou ORACLE il faut ouvrir la connexion
            bdd.cnx.Reconnect();
        }
        public BRINOREL(BRIDATOBddJetCnx cnxJet)
        {
            bdd = new BRIDATOBddJet(cnxJet);
            // Si on est en SQLSERVER ou ORACLE il faut ouvrir la connexion
            bdd.cnx.Reconnect();
        }
        public BRINOREL(BRIDATOBddCnx uneCnx)
        {
            if (uneCnx is BRIDATOBddMySQLCnx)
            {
                bdd = new BRIDATOBddMySQL((BRIDATOBddMySQLCnx)uneCnx);
            }
            if (uneCnx is BRIDATOBddJetCnx)
            {
                bdd = new BRIDATOBddJet((BRIDATOBddJetCnx)uneCnx);
            }
            bdd.cnx.Reconnect();
        }

        public bool Exec(string maRequeteSQL)
        {
            if (eveSQLRqEnvoi != null)
                eveSQLRqEnvoi(maRequeteSQL);
            bool resultat = bdd.Exec(maRequeteSQL);
            if (eveSQLRqEnvoye != null)
                eveSQLRqEnvoye(maRequeteSQL);
            return resultat;
        }
        public bool ExecBlob(string maRequeteSQL, byte[] buffer)
        {
            if (eveSQLRqEnvoi != null)
                eveSQLRqEnvoi(maRequeteSQL);
            bool resultat = bdd.ExecBlob(maRequeteSQL, buffer);
            if (eveSQLRqEnvoye != null)
                eveSQLRqEnvoye(maRequeteSQL);
            return resultat;
        }
        public int ExecClose(string maRequeteSQLSansResultat)
        {
            if (eveSQLRqEnvoi != null)
                eveSQLRqEnvoi(maRequeteSQLSansResultat);
            int resultat = bdd.ExecClose(maRequeteSQLSansResultat);
            if (eveSQLRqEnvoye != null)
                eveSQLRqEnvoye(maRequeteSQLSansResultat);
            return resultat;
        }

        public string ExecSelect(string maRequeteSQLSansResultat)
        {
            if (eveSQLRqEnvoi != null)
                eveSQLRqEnvoi(maRequeteSQLSansResultat);
            StringBuilder sb = new StringBuilder();
            if (Exec(maRequeteSQLSansResultat))
            {
                while (this.Suivant())
                {
                    for (int i = 0; i < this.getNbColonnes(); i++)
                    {
                        sb = sb.Append("" + this.Col(i) + "");
                        if (i < this.getNbColonnes() - 1) sb = sb.Append("\t");
                    }
                    sb = sb.Append("\r\n");
                }
            }
            if (sb.Length >= 2) sb = sb.Remove(sb.Length - 2, 2);
            if (eveSQLRqEnvoye != null)
                eveSQLRqEnvoye(maRequeteSQLSansResultat);
            return sb.ToString();
        }

        public bool Suivant()
        {
#if DEBUG
            if (BRINORELLog.GetInstance().LOGSQL) BRINORELLog.GetInstance().write("Next");
#endif
            return bdd.Suivant();
        }

        public string Col(int iindex)
        {
            return this.bdd.Col(iindex);
        }

        public int ColInt(int iindex)
        {
            return this.bdd.ColInt(iindex);
        }

        public decimal ColDecimal(int iindex)
        {
            return this.bdd.ColDecimal(iindex);
        }

        public byte[] ColBytes(int iindex, int taille)
        {
            return this.bdd.ColByte(iindex, taille);
        }

        public string[] ColonnesToString(int iNbColonnesAPrendre, int iIndexDepart = 0)
        {
            string[] tabChaine = new string[iNbColonnesAPrendre];
            for (int i = iIndexDepart; i < iNbColonnesAPrendre + iIndexDepart; i++)
                tabChaine[i - iIndexDepart] = this.bdd.Col(i).ToString();
            return tabChaine;
        }

        public object[] Colonnes(int iNbColonnesAPrendre, int iIndexDepart = 0)
        {
            object[] tabChaine = new object[iNbColonnesAPrendre];
            for (int i = iIndexDepart; i < iNbColonnesAPrendre + iIndexDepart; i++)
                tabChaine[i - iIndexDepart] = this.bdd.Col(i);
            return tabChaine;
        }

        /// <summary>
        /// Utilisée par MySQL pour cause d'absence de squence
        /// </summary>
        /// <param name="sNomTable"></param>
        /// <param name="iUIDMin"></param>
        /// <param name="iUIDMax"></param>
        /// <param name="iPasIncrementation"></param>
        /// <returns></returns>
        public long getAZUUID(string sNomTable, int iUIDMin, int iUIDMax, int iPasIncrementation = 1)
        {
            return this.bdd.getAZUUID(sNomTable, iUIDMin, iUIDMax, iPasIncrementation);
        }

        public string getNomColonne(int iindex)
        {
            return this.bdd.getNomColonne(iindex);
        }

        public int getNbColonnes()
        {
            return this.bdd.getNbColonnes();
        }

        /// <summary>
        /// Recherche d'un index par le nom de la colonne
        /// </summary>
        /// <param name="sNomColonne">Nom de la colonne</param>
        /// <returns></returns>
        public int getIndexColonne(string sNomColonne)
        {
            int imax = this.bdd.getNbColonnes();
            for (int i = 0; i < imax; i++)
                if (this.bdd.getNomColonne(i) == sNomColonne)
                    return i;
            return -1;
        }

        public void Dispose()
        {
            bdd.Dispose();
        }
    }
}
