/*
 * Loads BRIDATOEnr records into an in-memory table and builds its column and index definitions by
 * reflection over the record type's non-public fields. ChargerStructure adds one column per
 * BRIDATOAttributRubriqueBdd field that the base has not already defined. It also adds a column
 * for each primary-key field of any type referenced through BRIDATOAttributCleExterneBdd.
 * ChargerIndex builds a unique PRIMARY index from the key columns when none exists. Values are
 * read through the public property whose name is the field name without its "private_" prefix;
 * linked columns read the referenced record's key and cannot be written.
 */
using Bridato.UtilsDivers.Kbm;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CyriNix.Kbm
{
    /// <summary>
    /// In-memory table of BRIDATOEnr records whose columns and primary-key index are built from
    /// the BRIDATOAttributRubriqueBdd and BRIDATOAttributCleExterneBdd attributes on the record's
    /// private fields.
    /// </summary>
    public class KbmMemTableBridatoEnr<T> : Bridato.UtilsDivers.Kbm.Auto.KbmMemTableAuto<T> where T : BRIDATOEnr, new()
    {
        /// <summary>
        /// ChargerIndex compares this against upper-cased index names, so an existing index named
        /// "Primary" also stops a second one from being built.
        /// </summary>
        const string BridatoEnrPrimary = "PRIMARY";

        public KbmMemTableBridatoEnr(bool isD5) : base(isD5) { }

        public void ChargerBridatoTable(BRIDATOTable<T> table, OptionChargement options = OptionChargement.Clear)
        {
            ChargerEnr(table.enregistrements, options);
        }
        /// <summary>
        /// Only the Clear flag empties the list first; without it records accumulate, so loading
        /// the same record twice stores it twice. ChargerBridatoTable defaults to Clear, while
        /// these overloads default to Append.
        /// </summary>
        public void ChargerEnr(IEnumerable<T> liste, OptionChargement options = OptionChargement.Append)
        {
            if ((options & OptionChargement.Clear) == OptionChargement.Clear)
                Enregistrements.Clear();

            Enregistrements.AddRange(liste);
        }
        public void ChargerEnr(T enr, OptionChargement options = OptionChargement.Append)
        {
            ChargerEnr(new T[] { enr }, options);
        }

        protected override void ChargerStructure()
        {
            base.ChargerStructure();

            // Numbering continues after the columns the base already defined: with 3 base columns,
            // the first added column gets order 4 and the next gets 5.
            int ordre = typeDefs.Count() + 1;
            foreach (FieldInfo fieldInfoTable in dummy.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                foreach (BRIDATOAttributRubriqueBdd attributRubriqueBdd in fieldInfoTable.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>())
                {

                    // The name comparison ignores case, so a column already declared by the base,
                    // or by an earlier field, is not added again.
                    if (typeDefs.All(x => x.Nom.ToUpper() != attributRubriqueBdd.sNomRubrique.ToUpper()))
                        typeDefs.Add(
                            CreerDefinitionChamp(
                                attributRubriqueBdd.sNomRubrique,
                                fieldInfoTable.FieldType.Parser(attributRubriqueBdd.iLongueur),
                                attributRubriqueBdd.iLongueur, FieldKind.Data, ordre++)
                            );
                }

                // For a foreign-key field, each primary-key field of the referenced type becomes a
                // column here. Its value is read through the property that backs the local field.
                foreach (BRIDATOAttributCleExterneBdd attributCleExterneBdd in fieldInfoTable.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), true).Cast<BRIDATOAttributCleExterneBdd>())
                {
                    foreach (FieldInfo fieldInfo in fieldInfoTable.FieldType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    {
                        foreach (BRIDATOAttributRubriqueBdd attributRubriqueBdd in fieldInfo.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>().Where(x => x.bClePrimaire))
                        {
                            typeDefs.Add(
                                new TypeDefinitionBridatoEnrLie<T>(
                                    attributRubriqueBdd.sNomRubrique,
                                    fieldInfo.FieldType.Parser(attributRubriqueBdd.iLongueur),
                                    attributRubriqueBdd.iLongueur, FieldKind.Data, ordre++,
                                    dummy.GetType().GetProperty(fieldInfoTable.Name.Remove(0, "private_".Length)),
                                    fieldInfoTable.FieldType));
                        }
                    }
                }
            }
        }

        protected override void ChargerIndex()
        {
            const string PRIMARY = "PRIMARY";

            base.ChargerIndex();

            // If the base already supplies a primary index, the attribute-driven key is not built.
            if (indexDefs.Any(idx => idx.Nom.ToUpper() == BridatoEnrPrimary))
                return;

            // The set drops repeated column names; key positions are numbered from 1 in the order
            // the set enumerates them.
            HashSet<string> clesPrimaires = new HashSet<string>();

            foreach (FieldInfo fieldInfoTable in dummy.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                var attributeRubriqueBdd = fieldInfoTable.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>();
                if (attributeRubriqueBdd.Count() > 0)
                {
                    // Only the first column attribute on a field is considered.
                    BRIDATOAttributRubriqueBdd champBdd = attributeRubriqueBdd.First();
                    if (champBdd.bClePrimaire)
                        clesPrimaires.Add(champBdd.sNomRubrique);
                }
            }

            // A record type with no primary-key field gets no PRIMARY index at all.
            if (clesPrimaires.Count > 0)
            {
                IndexDef PrimaryKey = new IndexDef(PRIMARY, IndexOption.Ix_UNIQUE);
                int attNo = 0;
                foreach (string clePrimaire in clesPrimaires)
                    PrimaryKey.AjouterChamp(clePrimaire, ++attNo);

                indexDefs.Add(PrimaryKey);
            }
        }

        /// <summary>
        /// Columns created through the base path receive order 0; attribute-driven columns get
        /// explicit orders from ChargerStructure.
        /// </summary>
        protected override TypeDefinition<T> CreerDefinitionChamp(string nomChamp, FieldType typeChamp, int tailleChamp, FieldKind fieldKind)
        {
            return CreerDefinitionChamp(nomChamp, typeChamp, tailleChamp, fieldKind, 0);
        }
        protected TypeDefinition<T> CreerDefinitionChamp(string nomChamp, FieldType typeChamp, int tailleChamp, FieldKind fieldKind, int ordre)
        {
            string nom = nomChamp.ToUpper();

            // Non-data kinds get an empty definition with no member binding, so no property lookup
            // is needed.
            if (fieldKind != FieldKind.Data)
                return new TypeDefinitionVide<T>(nom, typeChamp, tailleChamp, fieldKind, ordre);

            FieldInfo fieldInfo = null;
            PropertyInfo propertyInfo = null;

            // The first field whose first column attribute matches the upper-cased name wins.
            foreach (FieldInfo fieldInfoTable in dummy.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                var attributeRubriqueBdd = fieldInfoTable.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>();
                if (attributeRubriqueBdd.Count() > 0 && attributeRubriqueBdd.First().sNomRubrique.ToUpper() == nom)
                {
                    fieldInfo = fieldInfoTable;
                    break;
                }
            }

            if (fieldInfo == null)
                throw new Exception(string.Format("Le champ \"{0}\" est introuvable dans le type \"{1}\"", nomChamp, dummy.GetType().Name));

            // Strips the first eight characters, so a field named private_Code maps to the public
            // property Code.
            propertyInfo = dummy.GetType().GetProperty(fieldInfo.Name.Remove(0, "private_".Length));

            if (propertyInfo == null)
                throw new Exception(string.Format("La propriété \"{0}\" est introuvable dans le type \"{1}\"", nomChamp, dummy.GetType().Name));

            return new TypeDefinitionPropriete<T>(nom, typeChamp, tailleChamp, fieldKind, ordre, propertyInfo);
        }
    }

    class TypeDefinitionBridatoEnrLie<T> : TypeDefinitionPropriete<T> where T : BRIDATOEnr
    {
        /// <summary>
        /// This is the type of the linked record, scanned on every read to find the key field.
        /// </summary>
        private Type typeBridatoEnrLie;

        public TypeDefinitionBridatoEnrLie(string nomChamp, FieldType typeChamp, int tailleChamp, FieldKind fieldKind, int ordre, MemberInfo infoMembre, Type typeBridatoEnrLie)
            : base(nomChamp, typeChamp, tailleChamp, fieldKind, ordre, infoMembre)
        {
            this.typeBridatoEnrLie = typeBridatoEnrLie;
        }
        public override object GetValeurMembre(T obj)
        {
            // The linked record is read through the local property, then the key field is read
            // from that record.
            object enrLie = base.InfoProp.GetValue(obj, null);
            // The primary-key field of the linked type whose column name matches this column
            // supplies the value.
            foreach (FieldInfo fieldInfoTable in typeBridatoEnrLie.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (fieldInfoTable.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), true).Cast<BRIDATOAttributRubriqueBdd>().Where(x => x.bClePrimaire && x.sNomRubrique.ToUpper() == Nom.ToUpper()).Count() > 0)
                    return fieldInfoTable.GetValue(enrLie);
            }

            throw new Exception("Champ BRIDATOEnr lié introuvable : " + Nom);
        }
        public override void SetValeurMembre(T obj, object valeur)
        {
            // Linked columns are read-only, so any write throws.
            throw new Exception("Champ BRIDATOEnr lié non affectable : " + Nom);
        }
        public override Type GetTypeMembre()
        {
            // Reports the linked record's property type, not the type of the key column.
            return base.InfoProp.PropertyType;
        }
    }
}
