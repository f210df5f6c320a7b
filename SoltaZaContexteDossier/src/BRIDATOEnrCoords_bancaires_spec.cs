/*
 * Maps one row of the COORDS_BANCAIRES_SPEC table to a record object holding CBS_ID, DSN_ID,
 * CBS_TYPE_USAGE, CBS_BIC and CBS_IBAN. Every property setter ignores a value equal to the stored
 * one; otherwise it stores the value and passes the private field name to
 * AjouteHistoriqueModification, so only real changes are logged. The string setters also turn null
 * into "" and cut the value to the column's maximum length. getTypeBRIDATOTable ties the record to
 * BRIDATOTableCoords_bancaires_spec, which in turn names this type as its record type.
 */
namespace SoltaZa.Contexte.Dossier
{
    using System;

    using BRIDATO.SQL;
    using SoltaZa.Entites.Dossier;

    [BRIDATOAttributTableBdd("COORDS_BANCAIRES_SPEC", false, false)]
    public class BRIDATOEnrCoords_bancaires_spec : BRIDATO.SQL.BRIDATOEnr
    {

        /// <summary>
        /// CBS_ID is the only column whose second attribute argument is true. ToString and the
        /// table's sorted views both rely on this value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CBS_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.DEFAULT, true, false, 37, 0)]
        long private_idId;

        [BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.DEFAULT, true, false, 37, 0)]
        long private_idDsn;

        /// <summary>
        /// For each string column, the last attribute argument (2, 11, 34) equals the length its
        /// setter truncates to. Change both together when resizing a column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CBS_TYPE_USAGE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.DEFAULT, true, false, 37, 2)]
        string private_sTypeUsage = "";

        [BRIDATOAttributRubriqueBdd("CBS_BIC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.DEFAULT, true, false, 37, 11)]
        string private_sBic = "";

        [BRIDATOAttributRubriqueBdd("CBS_IBAN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.DEFAULT, true, false, 37, 34)]
        string private_sIban = "";



        public BRIDATOEnrCoords_bancaires_spec()
        {
        }

        /// <summary>
        /// Pairs with the table's getTypeEnregistrement, so the record and the table each name the
        /// other.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCoords_bancaires_spec);
        }

        /// <summary>
        /// Returns only the id as text, for example "42", with none of the other fields.
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }

		/// <summary>
		/// idId
		/// </summary>
		public long idId
		{
			get
			{
				return (private_idId);
			}
			set
			{
                // Assigning the value already held does nothing, so no history entry is added.
                if (value != private_idId)
				{
					private_idId = value;
					// The history receives the private field name, not the property name.
					AjouteHistoriqueModification("private_idId");
				}
			}
		}

        /// <summary>
        /// idDsn
        /// </summary>
        public long idDsn
        {
            get
            {
                return (private_idDsn);
            }
            set
            {
                if (value != private_idDsn)
                {
                    private_idDsn = value;
                    AjouteHistoriqueModification("private_idDsn");
                }
            }
        }

        /// <summary>
        /// sTypeUsage
        /// </summary>
        public string sTypeUsage
        {
            get
            {
                return (private_sTypeUsage);
            }
            set
            {
                // null and "" both become "", so this setter never stores null.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sTypeUsage)
                {
                    // The equality test above uses the untruncated value. With "AB" stored,
                    // setting "ABC" passes that test, is cut back to "AB" and still adds a history
                    // entry.
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sTypeUsage = value;
                    AjouteHistoriqueModification("private_sTypeUsage");
                }
            }
        }

        /// <summary>
        /// sBic
        /// </summary>
        public string sBic
        {
            get
            {
                return (private_sBic);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sBic)
                {
                    // A BIC longer than 11 characters keeps only its first 11.
                    if (!string.IsNullOrEmpty(value) && value.Length > 11)
                        value = value.Substring(0, 11);
                    private_sBic = value;
                    AjouteHistoriqueModification("private_sBic");
                }
            }
        }

        /// <summary>
        /// sIban
        /// </summary>
        public string sIban
        {
            get
            {
                return (private_sIban);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sIban)
                {
                    // An IBAN longer than 34 characters keeps only its first 34; shorter values
                    // are stored as given.
                    if (!string.IsNullOrEmpty(value) && value.Length > 34)
                        value = value.Substring(0, 34);
                    private_sIban = value;
                    AjouteHistoriqueModification("private_sIban");
                }
            }
        }

    }
}
