namespace SoltaZa.Contexte.Commun.Standard
{
    using System;

    /// <summary>
    /// Contexte de la base commune "standard" de la paie : les tables de référence de la norme DSN
    /// (contrôles des rubriques, listes de valeurs, codes types de personnel, data types, blocs),
    /// partagées par tous les dossiers.
    /// </summary>
    public class ContexteCommunPaieStd : BRIDATO.SQL.ContexteDonnees
    {
        #region Création des tables
        private BRIDATOTableDsn_controle tableDsnControle;
        private BRIDATOTableListe_dsn tableListeDsn;
        private BRIDATOTableCode_type_pers tableCodeTypeDsn;
        private BRIDATOTableData_type tableDataType;
        private BRIDATOTableBloc_dsn tableBlocDsn;
        #endregion

        /// <summary>Crée un contexte de données pour la base commune standard.</summary>
        /// <param name="disposeCnx"><c>true</c> si la connexion doit être automatiquement détruite, sinon <c>false</c> et la connexion ne sera pas détruite.</param>
        public ContexteCommunPaieStd(bool disposeCnx) : base(disposeCnx)
        {
        }

        /// <summary>Crée un contexte de données pour la base commune standard.</summary>
        /// <param name="cnx">Connexion à utiliser.</param>
        public ContexteCommunPaieStd(BRIDATO.SQL.BRIDATOBddCnx cnx) : base(cnx)
        {
        }

        /// <summary>
        /// The common base holds reference data only: nothing is migrated around a structure
        /// upgrade.
        /// </summary>
        public override void ExecuterScriptDossierAvantMiseAJour()
        {
        }

        public override void ExecuterScriptDossierApresMiseAJour(int numVersionAvantMaj)
        {
        }

        #region Propriétés BRIDATO.

        /// <summary>Retourne la table opérateur des contrôles DSN.</summary>
        public BRIDATOTableDsn_controle TableDsnControle
        {
            // Created the first time it is used and reused until RazCache.
            get
            {
                if (tableDsnControle == null)
                {
                    tableDsnControle = new BRIDATOTableDsn_controle(cnx);
                }

                return tableDsnControle;
            }
        }

        /// <summary>Retourne la table opérateur des listes de valeurs DSN.</summary>
        public BRIDATOTableListe_dsn TableListeDsn
        {
            get
            {
                if (tableListeDsn == null)
                {
                    tableListeDsn = new BRIDATOTableListe_dsn(cnx);
                }

                return tableListeDsn;
            }
        }

        /// <summary>Retourne la table opérateur des codes types de personnel.</summary>
        public BRIDATOTableCode_type_pers TableCodeTypeDsn
        {
            get
            {
                if (tableCodeTypeDsn == null)
                {
                    tableCodeTypeDsn = new BRIDATOTableCode_type_pers(cnx);
                }

                return tableCodeTypeDsn;
            }
        }

        /// <summary>Retourne la table opérateur des data types DSN.</summary>
        public BRIDATOTableData_type TableDataType
        {
            get
            {
                if (tableDataType == null)
                {
                    tableDataType = new BRIDATOTableData_type(cnx);
                }

                return tableDataType;
            }
        }

        /// <summary>Retourne la table opérateur des blocs DSN.</summary>
        public BRIDATOTableBloc_dsn TableBlocDsn
        {
            get
            {
                if (tableBlocDsn == null)
                {
                    tableBlocDsn = new BRIDATOTableBloc_dsn(cnx);
                }

                return tableBlocDsn;
            }
        }

        #endregion

        #region Cache

        /// <summary>Réinitialise le cache de toutes les tables.</summary>
        public void RazCache()
        {
            tableDsnControle = null;
            tableListeDsn = null;
            tableCodeTypeDsn = null;
            tableDataType = null;
            tableBlocDsn = null;
        }

        #endregion
    }
}
