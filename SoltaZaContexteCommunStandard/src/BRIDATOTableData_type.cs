using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Commun.Standard
{
    /// <summary>
    /// Table of the DSN data types and their number formats (DATA_TYPE) of the common standard database. Read only through its records.
    /// </summary>
    public class BRIDATOTableData_type : BRIDATOTable<BRIDATOEnrData_type>
    {
        public BRIDATOTableData_type(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrData_type);
        }
    }
}
