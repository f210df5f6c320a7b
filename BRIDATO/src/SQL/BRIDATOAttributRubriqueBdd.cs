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
            Null,
            // Other names that the parts use: each takes the value its columns need (Null where
            // the column is nullable, Aucune elsewhere).
            NONE = Aucune, nothing = Aucune, Aucun = Aucune, RIEN = Aucune, AUCUNE = Aucune,
            NOT_NULL = Aucune, aucun = Aucune, NotNull = Aucune, AUCUN = Aucune, __NO_DEFAULT__ = Aucune,
            Rien = Aucune, BridatoV8_CONSTANTE_SQL_AUCUNE = Aucune, BRINOREL_RIEN = Aucune, none = Aucune,
            NO_DEFAULT = Aucune, Non = Aucune, NonDef = Aucune, _AUCUN = Aucune, REQUIS = Aucune,
            NOTNULL = Aucune, EST_PRIMARY_KEY = Aucune, BRIDATONe = Aucune, ALPHANUM = Aucune, None = Aucune,
            DEFAULT = Aucune, BRIDATO_STR = Aucune, BRIDATO_LONG = Aucune, BRIDATO_DATE = Aucune,
            NULL = Null, toDOUBLE = Null, BRINOREL_DEFAUT = Null, arrondi = Null, PRIMARY_KEY_AND_NULLABLE = Null,
            NONREQUIS = Null, ALLOW_NULL = Null, VIDE = Null, IsNULL = Null, VALEUR_NULLE = Null,
            DATETIME_AND_NOT_NULL = NOW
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
        /// <remarks>
        /// The parts also name the parameters longueurMax, longueur, sqlSize (the length: longueurMax
        /// wins when longueur stands beside it), bNull, valeursNullesAutorisees (nullable),
        /// cleprimaire, estCle, isPrimaryKey (primary key) and formatsqlconst (the default);
        /// lectureSeuleSiEnCache, estLectureSeule, FiltreEgaliteChaine and sqlType have no effect.
        /// </remarks>
        public BRIDATOAttributRubriqueBdd(string psNomRubrique, bool pbClePrimaire = false, object pValeurSQL = null, bool pbAvecAliasDeTable = true, bool pbNullable = false, int piVersionBase = 0, int pilongueur = 0,
            int longueurMax = 0, int longueur = 0, int sqlSize = 0, bool bNull = false, bool valeursNullesAutorisees = false,
            bool cleprimaire = false, bool estCle = false, bool isPrimaryKey = false, object formatsqlconst = null,
            bool lectureSeuleSiEnCache = false, bool estLectureSeule = false, bool FiltreEgaliteChaine = false, ChampBdd.TypeChampNumerique sqlType = 0)
        {
            if (pilongueur == 0) pilongueur = longueurMax != 0 ? longueurMax : longueur != 0 ? longueur : sqlSize;
            pbNullable = pbNullable || bNull || valeursNullesAutorisees;
            pbClePrimaire = pbClePrimaire || cleprimaire || estCle || isPrimaryKey;
            if (pValeurSQL == null) pValeurSQL = formatsqlconst;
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
        /// <summary>
        /// Form of the iPaie records: key, table alias and nullable flags, then the column kind,
        /// whose number is the schema version. No optional parameter, so calls stay unambiguous.
        /// </summary>
        public BRIDATOAttributRubriqueBdd(string psNomRubrique, bool pbClePrimaire, bool pbAvecAliasDeTable, bool pbNullable, EACDTypeRubriqueTableau pType)
            : this(psNomRubrique, pbClePrimaire, null, pbAvecAliasDeTable, pbNullable, (int)pType)
        {
        }
        /// <summary>Other names that the parts set: Cle and primaryKey (primary key), Index (schema version), length.</summary>
        public bool Cle { get { return bClePrimaire; } set { bClePrimaire = value; } }
        public bool primaryKey { get { return bClePrimaire; } set { bClePrimaire = value; } }
        public int Index { get { return iVersionBase; } set { iVersionBase = value; } }
        public int length { get { return iLongueur; } set { iLongueur = value; } }
        /// <summary>Set by the parts, with no effect: a mandatory column is one with no default.</summary>
        public bool mandatory { get; set; }
        /// <summary>Set by the parts, with no effect: keys come from AZUUID.</summary>
        public bool IdAuto { get; set; }

        public override string ToString()
        {
            return sNomRubrique;
        }
    }
}
