using BRIDATO.Util;
using System;
using System.Reflection;

namespace BRIDATO.SQL
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class BRIDATOAttributRubriqueBdd : Attribute
    {
        /// <summary>
        /// Aucune means no default value; NOW and Null are symbolic defaults rather than literal
        /// values.
        /// </summary>
        public enum BRINORELConst {  
            Aucune, 
            NOW,
            Null
        } 
        public string sNomRubrique;
        public FieldInfo property;
        public int iPos;
        public bool bClePrimaire;
        public object ValeurSQL;
        public bool bAvecAliasDeTable;
        public bool bNullable;
        public int iVersionBase;
        private bool _haveDefaultValue;
        public bool haveDefaultValue { get { return _haveDefaultValue;} }
        public int iLongueur;

        /// <summary>
        /// A null default becomes Aucune, and Null on a non-nullable column is also reduced to
        /// Aucune, so such a column never gets a NULL default.
        /// </summary>
        public BRIDATOAttributRubriqueBdd(string psNomRubrique, bool pbClePrimaire = false, object pValeurSQL = null, bool pbAvecAliasDeTable = true, bool pbNullable = false, int piVersionBase = 0, int pilongueur = 0)
        {
            sNomRubrique = psNomRubrique;
            bClePrimaire = pbClePrimaire;
            ValeurSQL = pValeurSQL;
            bAvecAliasDeTable = pbAvecAliasDeTable;
            bNullable = pbNullable;
            _haveDefaultValue = true;
            if (ValeurSQL == null)
                ValeurSQL = BRINORELConst.Aucune;
            if (ValeurSQL is BRINORELConst)
            {
                if ((BRINORELConst)ValeurSQL == BRINORELConst.Null && !bNullable)
                {
                    ValeurSQL = BRINORELConst.Aucune;
                }
            }
            // haveDefaultValue is false only when the final default is Aucune; any other value,
            // including literals, counts as a default.
            if (ValeurSQL is BRINORELConst && (BRINORELConst)ValeurSQL == BRINORELConst.Aucune)
                _haveDefaultValue = false;
            iVersionBase = piVersionBase;
            iLongueur = pilongueur;
        }
        public override string ToString()
        {
            return sNomRubrique;
        }
    }
}
