/*
 * Maps one row of the ASSUJETTISSEMENT_FISCAL table onto an object: each private field carries a
 * BRIDATOAttributRubriqueBdd attribute that names its column, and a public property wraps each
 * field. Every setter writes only when the new value differs from the stored one, then passes the
 * field's name to AjouteHistoriqueModification. The two string properties turn null into "" and
 * keep at most three characters. getTypeBRIDATOTable ties the record to
 * BRIDATOTableAssujettissement_fiscal, which loads, saves and converts these records.
 */
using System;
using BRIDATO.SQL;


//
// Table : ASSUJETTISSEMENT_FISCAL
// Date de génération : 03/12/2022 17:58:42
//
namespace SoltaZa.Contexte.Dossier
{
[BRIDATOAttributTableBdd("ASSUJETTISSEMENT_FISCAL", false, false)]
public class BRIDATOEnrAssujettissement_fiscal : BRIDATO.SQL.BRIDATOEnr
{
    public BRIDATOEnrAssujettissement_fiscal() : base()
    {
    }

    /// <summary>
    /// Returns the table class paired with this record type.
    /// </summary>
    public override Type getTypeBRIDATOTable()
    {
        return typeof(BRIDATOTableAssujettissement_fiscal);
    }

    /// <summary>
    /// Prints only the primary key: a record whose id is 42 prints as "42".
    /// </summary>
    public override string ToString()
    {
        return this.private_idId.ToString();
    }

    /// <summary>
    /// AF_ID is the only column whose attribute has true as its second argument. The table sorts by
    /// this value and looks records up by it, and new records built by the table start at 0.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AF_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false)]
    private long private_idId = 0;        // AF_ID - 

    public long idId
    {
        get { return this.private_idId; }
        set
        {
            // The name passed on is the private field's name, "private_idId", not the property's,
            // and the same holds for every setter below.
            if (value != this.private_idId)
            {
                this.private_idId = value;
                this.AjouteHistoriqueModification(nameof(this.private_idId));
            }
        }
    }

    [BRIDATOAttributRubriqueBdd("AF_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 13, 3)]
    private string private_sCode = "";        // AF_CODE - 

    public string sCode
    {
        get { return this.private_sCode; }
        set
        {
            // Both null and "" are stored as "", so this field never holds null.
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != this.private_sCode)
            {
                // Longer values keep only their first three characters, so "ABCDE" is stored as
                // "ABC".
                if (!string.IsNullOrEmpty(value) && value.Length > 3) value = value.Substring(0, 3);
                this.private_sCode = value;
                this.AjouteHistoriqueModification(nameof(this.private_sCode));
            }
        }
    }

    [BRIDATOAttributRubriqueBdd("AF_R_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false)]
    private double private_rMontantCalc = 0;        // AF_R_MONTANT_CALC - 

    public double rMontantCalc
    {
        get { return this.private_rMontantCalc; }
        set
        {
            if (value != this.private_rMontantCalc)
            {
                this.private_rMontantCalc = value;
                this.AjouteHistoriqueModification(nameof(this.private_rMontantCalc));
            }
        }
    }

    /// <summary>
    /// The only nullable column here. Null means no entered amount, and the table also stores null
    /// when the entered amount equals the calculated one.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AF_R_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.ALLOW_NULL, true, true)]
    private double? private_rMontantSaisi = null;     // AF_R_MONTANT_SAISI - 

    public double? rMontantSaisi
    {
        get { return this.private_rMontantSaisi; }
        set
        {
            // The nullable comparison treats null and null as equal but null and 0 as different,
            // so clearing an amount counts as a change.
            if (value != this.private_rMontantSaisi)
            {
                this.private_rMontantSaisi = value;
                this.AjouteHistoriqueModification(nameof(this.private_rMontantSaisi));
            }
        }
    }

    [BRIDATOAttributRubriqueBdd("AF_B_EXCLURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false)]
    private bool private_bExclure = false;        // AF_B_EXCLURE - 

    public bool bExclure
    {
        get { return this.private_bExclure; }
        set
        {
            if (value != this.private_bExclure)
            {
                this.private_bExclure = value;
                this.AjouteHistoriqueModification(nameof(this.private_bExclure));
            }
        }
    }

    /// <summary>
    /// Together with sCode, this is the pair the table uses to find the existing row for an entity.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false)]
    private long private_idDsn = 0;        // DSN_ID - 

    public long idDsn
    {
        get { return this.private_idDsn; }
        set
        {
            if (value != this.private_idDsn)
            {
                this.private_idDsn = value;
                this.AjouteHistoriqueModification(nameof(this.private_idDsn));
            }
        }
    }

    [BRIDATOAttributRubriqueBdd("AF_I_MILLESIME", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 25, 0)]
    private int private_iMillesime = 0;        // AF_I_MILLESIME - 

    public int iMillesime
    {
        get { return this.private_iMillesime; }
        set
        {
            if (value != this.private_iMillesime)
            {
                this.private_iMillesime = value;
                this.AjouteHistoriqueModification(nameof(this.private_iMillesime));
            }
        }
    }

    [BRIDATOAttributRubriqueBdd("AF_MOTIF_NON_ASSUJ", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONE, true, false, 40, 3)]
    private string private_sMotifNonAssuj = "";        // AF_MOTIF_NON_ASSUJ - 

    public string sMotifNonAssuj
    {
        get { return this.private_sMotifNonAssuj; }
        set
        {
            // Same rule as sCode: null becomes "" and anything past three characters is dropped.
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != this.private_sMotifNonAssuj)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 3) value = value.Substring(0, 3);
                this.private_sMotifNonAssuj = value;
                this.AjouteHistoriqueModification(nameof(this.private_sMotifNonAssuj));
            }
        }
    }

}
}
