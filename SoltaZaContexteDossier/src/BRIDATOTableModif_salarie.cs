/*
 * Table class for MODIF_SALARIE records. It reports BRIDATOEnrModif_salarie as its row type and
 * exposes the linked SALARIE rows as a typed array built from getArrayTableLie.
 */
using System;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableModif_salarie : BRIDATOTable<BRIDATOEnrModif_salarie>
	{
		public BRIDATOTableModif_salarie(BRIDATOBddCnx bddcnx): base(bddcnx, false)
		{
		}
		public BRIDATOTableModif_salarie(BRIDATOBddCnx bddcnx, bool barchive = false): base(bddcnx, barchive)
		{
		}
		protected override  Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrModif_salarie);
		}
		public BRIDATOEnrSalarie[] salaries {
			get {
                // Builds a new array on each read; Cast throws if any element is not a
                // BRIDATOEnrSalarie.
                return getArrayTableLie("salaries").Cast<BRIDATOEnrSalarie>().ToArray();
            }
		}

 
	}
}
