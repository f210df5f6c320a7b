/*
 * Holds one row of the CHANGEMENT_ADHESION table as a record object, with each private field bound
 * to a column by an attribute and getTypeBRIDATOTable naming BRIDATOTableChangement_adhesion as
 * its table type. Each property setter turns a null string into an empty one and applies its own
 * check or truncation. Only when the value really changes does it write the field and pass the
 * backing field's name to AjouteHistoriqueModification.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("CHANGEMENT_ADHESION", false, false)]
    public class BRIDATOEnrChangement_adhesion:BRIDATOEnr
    {
        /// <summary>
        /// Primary-key column; ToString returns this id, so a record without an id prints as "0".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CA_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 0)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd("DCC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 0)]
        private long private_idDcc = 0;
        [BRIDATOAttributRubriqueBdd("CA_DATE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 8)]
        private string private_dDate = "";
        [BRIDATOAttributRubriqueBdd("CA_ORGANISME", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 9)]
        private string private_sOrganisme = "";
        [BRIDATOAttributRubriqueBdd("CA_DELEGATAIRE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NotNull, true, false, 10, 6)]
        private string private_sDelegataire = "";
		public BRIDATOEnrChangement_adhesion()

		{
		}

	    public override Type getTypeBRIDATOTable()
		{
		    return typeof(BRIDATOTableChangement_adhesion);
		}
		public override string ToString()
		{			
			return private_idId.ToString();
		}

		#region Accesseurs

		///<summary>
		///idId
		///Non renseigné
		///</summary>
		public long idId
		{
			get {return private_idId;}
			set 
			{
                // Assigning the value already held does nothing, so no modification entry is added
                // for it.
                if (value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		///<summary>
		///idDcc
		///Non renseigné
		///</summary>
		public long idDcc
		{
			get {return private_idDcc;}
			set 
			{
                if (value != private_idDcc)
				{
					private_idDcc = value;
					AjouteHistoriqueModification("private_idDcc");
				}
			}
		}
		///<summary>
		///dDate
		///Non renseigné
		///</summary>
		public string dDate
		{
			get {return private_dDate;}
			set 
			{
                // Null and empty are treated alike and stored as empty, and only a non-empty value
                // is checked with BRIDATODate.DateValide in the JJMMAAAA format.
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDate)
				{
					// The exception is thrown before the field is written, so an invalid date
					// leaves the previous value and adds no history entry.
					if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value,BRIDATODate.Format.JJMMAAAA))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					private_dDate = value;
					AjouteHistoriqueModification("private_dDate");
				}
			}
		}
		///<summary>
		///sOrganisme
		///Non renseigné
		///</summary>
		public string sOrganisme
		{
			get {return private_sOrganisme;}
			set 
			{
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sOrganisme)
				{
					// A value longer than 9 characters keeps only its first 9; for example, an
					// 11-character string keeps characters 0 to 8.
					if (!String.IsNullOrEmpty(value) && value.Length > 9) 
							value = value.Substring(0, 9);
					private_sOrganisme = value;
					AjouteHistoriqueModification("private_sOrganisme");
				}
			}
		}
		///<summary>
		///sDelegataire
		///Non renseigné
		///</summary>
		public string sDelegataire
		{
			get {return private_sDelegataire;}
			set 
			{
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sDelegataire)
				{
					// Same rule with a 6-character limit: "ABCDEFGH" is stored as "ABCDEF".
					if (!String.IsNullOrEmpty(value) && value.Length > 6) 
							value = value.Substring(0, 6);
					private_sDelegataire = value;
					AjouteHistoriqueModification("private_sDelegataire");
				}
			}
		}
        #endregion
    }
}
