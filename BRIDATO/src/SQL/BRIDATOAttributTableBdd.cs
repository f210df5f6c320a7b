/*
 * Attribute placed on a record class to describe its database table: name, alias, columns, primary
 * key and the nested joined tables in tabTables. The reported table name gains an archive suffix
 * only when setModeArchive has been called and the table was declared with an archive.
 * replaceTable uses that name to rewrite table-qualified references to the alias. Version setting
 * and column counting both recurse through tabTables, so nested tables follow their parent.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace BRIDATO.SQL
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Class)]
    public class BRIDATOAttributTableBdd : Attribute
    {
        public Type typeEnr;
        internal string _sNomTable;
        /// <summary>
        /// Evaluated on each read, so it reflects setModeArchive at once, while _sNomTable keeps
        /// the bare name.
        /// </summary>
        public string sNomTable { get { return isModeArchive() ? _sNomTable + "_" + BRIDATODescriptionModele._ARCHIVE : _sNomTable; } }
        public string sNomAlias;
        public BRIDATOAttributRubriqueBdd rubriqueClePrimaire;
        public BRIDATOAttributRubriqueBdd[] tabRubrique;
        private int _iVersionBase;
        public int iVersionBase
        {
            get { return _iVersionBase; }
            // Also pushes the value into every nested table, whose setters recurse further down.
            set
            {
                _iVersionBase = value;
                if (tabTables != null)
                foreach (BRIDATOAttributTableBdd uneTable in tabTables)
                    uneTable.iVersionBase = value;
            }
        }
        private int? _positionClePrimaire = null;
        public int positionClePrimaire
        {
            get
            {
                // Computed once and then cached; the result is -1 when rubriqueClePrimaire is not
                // in tabRubrique.
                if (_positionClePrimaire == null)
                {
                    List<BRIDATOAttributRubriqueBdd> l = new List<BRIDATOAttributRubriqueBdd>(tabRubrique);
                    _positionClePrimaire = l.IndexOf(rubriqueClePrimaire);
                }
                return _positionClePrimaire.Value;
            }
        }
        public BRIDATOAttributCleExterneBdd conditionJointure;
        public BRIDATOAttributTableBdd[] tabTables;
        public FieldInfo gestionEnrProperty;
        public Dictionary<string, BRIDATOEnr> enregistrements;
        public bool bRecupValeursTablesLies;
        private bool bArchiveDispo;

        private bool bModeArchive;

        public bool Transaction { get; set; }
        public bool displayName { get; set; }
        public bool modeleNumerateur { get; set; }

        /// <summary>hasIdLocal, Transaction, displayName and modeleNumerateur are set by the parts with no effect.</summary>
        public BRIDATOAttributTableBdd(string psNomTable, bool bArchiveExist = false, bool hasIdLocal = false)
        {
            _sNomTable = psNomTable;
            bRecupValeursTablesLies = true;
            bArchiveDispo = bArchiveExist;
        }

        /// <summary>
        /// Column count of this table plus all nested tables, for example 5 own columns with joined
        /// tables of 3 and 2 columns gives 10.
        /// </summary>
        internal int getDecalage()
        {
            int nb = tabRubrique.Length;
            if (tabTables != null)
            foreach (BRIDATOAttributTableBdd uneTable in tabTables)
                nb += uneTable.getDecalage();
            return nb;
        }

        public override string ToString()
        {
            return sNomTable + " as " + sNomAlias;
        }

        public int getversionRubriqueMdin()
        {
            // Lowest column version; an empty tabRubrique leaves int.MaxValue.
            int iversion = int.MaxValue;
            foreach (BRIDATOAttributRubriqueBdd uneRub in tabRubrique)
                if (uneRub.iVersionBase < iversion)
                {
                    iversion = uneRub.iVersionBase;
                }
            return iversion;
        }

        public bool isModeArchive()
        {
            return bModeArchive && bArchiveDispo;
        }

        public void setModeArchive()
        {
            bModeArchive = true;
        }

        /// <summary>
        /// Maps the bare name followed by a dot to the current name, then maps that name to the
        /// alias. For example, with table CLIENT, alias C and no archive, "CLIENT.NOM" becomes
        /// "C.NOM".
        /// </summary>
        public string replaceTable(string req)
        {
            string ret = req.Replace(_sNomTable.ToUpper() + ".", sNomTable + ".");
            
            ret = ret.Replace(_sNomTable.ToLower() + ".", sNomTable + ".");
            ret = ret.Replace(sNomTable.ToUpper() + ".", sNomAlias + ".");
            ret = ret.Replace(sNomTable.ToLower() + ".", sNomAlias + ".");

            return ret;
        }
    }
}
