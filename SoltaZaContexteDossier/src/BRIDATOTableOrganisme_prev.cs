/*
 * Table class for BRIDATOEnrOrganisme_prev records. It reports that type as its row type and
 * exposes the related contrat_prev records as a typed array, copied from getArrayTableLie on every
 * read; Cast throws on an element of another type.
 */
using System;
using System.Linq;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	public class BRIDATOTableOrganisme_prev : BRIDATOTable<BRIDATOEnrOrganisme_prev>
	{
		public BRIDATOTableOrganisme_prev(BRIDATOBddCnx bddcnx): base(bddcnx, false)
		{
		}
		public BRIDATOTableOrganisme_prev(BRIDATOBddCnx bddcnx, bool barchive = false): base(bddcnx, barchive)
		{
		}
		protected override  Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrOrganisme_prev);
		}
		public SoltaZa.Contexte.Dossier.BRIDATOEnrContrat_prev[] contrat_prevs {
			get {
                return getArrayTableLie("contrat_prevs").Cast<SoltaZa.Contexte.Dossier.BRIDATOEnrContrat_prev>().ToArray();
            }
		}

 
	}
}
