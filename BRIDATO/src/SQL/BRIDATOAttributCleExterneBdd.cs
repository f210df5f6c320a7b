using BRIDATO.Util;
using System;
using System.Reflection;

namespace BRIDATO.SQL
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class BRIDATOAttributCleExterneBdd : Attribute
    {
        /// <summary>
        /// Joins kept as int constants so getTypeJointure can switch on them; any other value
        /// yields an empty join keyword.
        /// </summary>
        public const int TYPE_JOINTURE_LEFT = 0;   // On recupere toutes les entrées de la première table meme s’il n’y a pas de correspondance dans la deuxième table, résulte en valeurs NULL pour les colonnes de la deuxième table.
        public const int TYPE_JOINTURE_INNER = 1;  // Les entrées ne sont renvoyées que si elles existent dans les deux tables spécifiées via la clause ON
        public const int TYPE_JOINTURE_RIGHT = 2;

        public int iTypeJointure = 0; 
        public FieldInfo property;
        public string sNomRubriqueLocal;
        public string sNomRubriqueTableLie;
        public string sValeurJointure;
        public string sNomArrayAUtiliser;
        public BRIDATOAttributTableBdd tableLocal;
        public BRIDATOAttributTableBdd tableLie;
        public int iVersionBase;

        /// <summary>
        /// Computed on every read, so it reflects aliases set on tableLocal and tableLie after
        /// construction.
        /// </summary>
        public string sConditionJointure
        {
            get
            {
                return calculConditionJointure();
            }
        }
        
        public BRIDATOAttributCleExterneBdd(string psNomArrayAUtiliser, string psNomRubriqueLocal, string psNomRubriqueTableLie, int piTypeJointure = 0, int piVersionBase = 0)
        {
            sNomRubriqueLocal = psNomRubriqueLocal;
            sNomRubriqueTableLie = psNomRubriqueTableLie;
            iTypeJointure = piTypeJointure;
            sNomArrayAUtiliser = psNomArrayAUtiliser;
            iVersionBase = piVersionBase;
        }

        /// <summary>Column type codes that some parts give in the join slot: each means a LEFT join.</summary>
        public enum BRINORELType
        {
            INT64 = TYPE_JOINTURE_LEFT
        }

        public BRIDATOAttributCleExterneBdd(string psNomArrayAUtiliser, string psNomRubriqueLocal, string psNomRubriqueTableLie, BRINORELType pTypeColonne, int piVersionBase)
            : this(psNomArrayAUtiliser, psNomRubriqueLocal, psNomRubriqueTableLie, (int)pTypeColonne, piVersionBase)
        {
        }

        /// <summary>
        /// Form of the iPaie records: a strict (INNER) join when pbJointureStricte is true, else a
        /// LEFT join, then the column kind, whose number is the schema version.
        /// </summary>
        public BRIDATOAttributCleExterneBdd(string psNomArrayAUtiliser, string psNomRubriqueLocal, string psNomRubriqueTableLie, bool pbJointureStricte, EACDTypeRubriqueTableau pType)
            : this(psNomArrayAUtiliser, psNomRubriqueLocal, psNomRubriqueTableLie, pbJointureStricte ? TYPE_JOINTURE_INNER : TYPE_JOINTURE_LEFT, (int)pType)
        {
        }

        /// <summary>Other name of the schema version, set by the parts.</summary>
        public int Index { get { return iVersionBase; } set { iVersionBase = value; } }

        /// <summary>
        /// Builds "local=linked" and swaps each "table." prefix for "alias." when an alias is set,
        /// e.g. "CLIENT.ID=CMD.IDCLIENT" with alias C for CLIENT gives "C.ID=CMD.IDCLIENT". Replace
        /// also hits any other occurrence of the same prefix.
        /// </summary>
        public string calculConditionJointure()
        {
            string sReturn = sNomRubriqueLocal + "=" + sNomRubriqueTableLie;
            if (tableLocal != null)
            {
                if (tableLocal.sNomAlias != "")
                    sReturn = sReturn.Replace(tableLocal.sNomTable + ".", tableLocal.sNomAlias+".");
            }
            if (tableLie != null)
            {
                if (tableLie.sNomAlias != "")
                    sReturn = sReturn.Replace(tableLie.sNomTable + ".", tableLie.sNomAlias + ".");
            }
            return sReturn;
        }

        /// <summary>
        /// Returns the keyword padded with spaces so it can be concatenated between table clauses
        /// directly.
        /// </summary>
        public string getTypeJointure()
        {
            String typeJointure = "";

            switch (iTypeJointure)
            {
                case TYPE_JOINTURE_LEFT:
                    typeJointure = " LEFT JOIN ";
                    break;
                case TYPE_JOINTURE_INNER:
                    typeJointure = " INNER JOIN ";
                    break;
                case TYPE_JOINTURE_RIGHT:
                    typeJointure = " RIGHT JOIN ";
                    break;
            }
            return typeJointure;
        }

        public override string ToString()
        {
            return sNomRubriqueLocal + "/" + sNomRubriqueTableLie;
        }
    }
}
