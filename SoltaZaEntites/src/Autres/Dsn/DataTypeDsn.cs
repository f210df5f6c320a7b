/*
 * Gives each DSN data type a standard .NET numeric format string, and turns a type name back into
 * its enum value. ToDataTypeDsn maps text to a DataTypeDsn. ToChaineFormat then maps that value to
 * one of six format strings: "D", "D2", "D4" and "D10" for integers, and "F2" and "F3" for
 * fixed-point values. A caller would pass the result to a ToString or string.Format call when it
 * writes the value out. The two methods share no state and can be called in any order.
 */
using System;
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Autres.Dsn
{
	/// <summary>
	/// ComVisible(false) keeps these extension methods out of the assembly's COM-exposed surface.
	/// </summary>
	[ComVisible(false)]
	public static class DataTypeDsnExtension
	{
		/// <summary>
		/// Enum.Parse matches the text against member names case-sensitively. Null throws
		/// ArgumentNullException, and an unknown name throws ArgumentException. Because matching is
		/// by name, reordering the enum members does not change its result.
		/// </summary>
		public static DataTypeDsn ToDataTypeDsn(this string s)
		{
			return (DataTypeDsn)Enum.Parse(typeof(DataTypeDsn), s);
		}
		public static string ToChaineFormat(this DataTypeDsn datatype)
		{
			// The format depends only on the data type, not on the value. Several enum members
			// share one format by falling through stacked case labels.
			switch (datatype)
			{
				// "D" writes an integer with no padding, so 7 becomes "7". The standard D
				// specifier works only on integral types, so formatting a decimal or double with
				// it throws FormatException.
				case DataTypeDsn.Declaration_Ordre:
				case DataTypeDsn.Nombre_1_7_Regexp:
				case DataTypeDsn.Nombre_ZNS_1_6_Z:
				case DataTypeDsn.Nombre_ZNS_1_12:
				case DataTypeDsn.Nombre_ZNS_1_5:
				case DataTypeDsn.DSN_Identifiant_Technique_Adhesion:
				case DataTypeDsn.DSN_Identifiant_Technique_Affiliation:
				case DataTypeDsn.DSN_Nombre_Ayant_Droit:
				case DataTypeDsn.DSN_Nombre_Enfants_Charge_Individu:
				case DataTypeDsn.DSN_Nombre_Enfants_Charge_Prevoyance:
				case DataTypeDsn.Nombre_1_2:
				case DataTypeDsn.Nombre_1_3_regex:
				case DataTypeDsn.Nombre_1_5:
				case DataTypeDsn.Nombre_1_8_regex:
				case DataTypeDsn.Nombre_1_18:
				case DataTypeDsn.Annee_2000:
				case DataTypeDsn.Num_100_to_2500:
				case DataTypeDsn.Nombre_1_6:
				case DataTypeDsn.Numeric_1_2:
				case DataTypeDsn.Numeric_4_6:
				case DataTypeDsn.Numeric_1_3:
				case DataTypeDsn.Numeric_1_3_regex:
				case DataTypeDsn.Numeric_1_998_SansDecimale:
				case DataTypeDsn.Numeric_1_999_SansDecimale:
				case DataTypeDsn.Num_100_to_2500_000:
					return "D";
				// "D2" pads with leading zeros to at least two digits, so 3 becomes "03" while 123
				// stays "123".
				case DataTypeDsn.Declaration_Fraction:
				case DataTypeDsn.Nombre_ZNS_2_2:
				case DataTypeDsn.Echelon:
				case DataTypeDsn.DSN_CategorieClassementFinale:
				case DataTypeDsn.DSN_AncienneCategorieClassementFinale:
					return "D2";
				// "D4" pads to at least four digits, so 7 becomes "0007".
				case DataTypeDsn.Nombre_4_4:
				case DataTypeDsn.DSN_VehiculeTechnique_Millesime:
					return "D4";
				// "D10" pads to at least ten digits, so 42 becomes "0000000042". Longer values are
				// not truncated.
				case DataTypeDsn.Nombre_10_10:
					return "D10";
				// "F2" always writes two decimals and rounds the rest, so 12.5 gives "12.50" and
				// 3.456 gives "3.46". The decimal separator comes from the culture in effect when
				// the value is formatted.
				case DataTypeDsn.Quantite_ZNS_4_7_2_N:
				case DataTypeDsn.Montant_ZNS_4_18_2:
				case DataTypeDsn.Montant_ZNS_4_18_2_N_Z:
				case DataTypeDsn.Taux_ZNS_4_6_2:
				case DataTypeDsn.Montant_ZNS_4_18_2_N:
				case DataTypeDsn.Quantite_ZNS_4_7_2_Z:
				case DataTypeDsn.Montant_ZNS_4_12_2_Z:
				case DataTypeDsn.Montant_ZNS_4_12_2_N_Z:
				case DataTypeDsn.Quantite_ZNS_4_6_2_N:
				case DataTypeDsn.Montant_ZNS_4_11_2_N:
				case DataTypeDsn.Montant_ZNS_4_11_2_N_Z:
				case DataTypeDsn.Montant_ZNS_4_12_2_N:
				case DataTypeDsn.Quantite_ZNS_4_7_2_N_Z:
				case DataTypeDsn.Quantite_ZNS_4_6_2_Z:
				case DataTypeDsn.Taux_ZNS_4_4_2:
				case DataTypeDsn.Montant_ZNS_4_12_2:
				case DataTypeDsn.Nombre_4_12:
				case DataTypeDsn.Nombre_4_12_regex:
				case DataTypeDsn.Nombre_4_12_regex2:
				case DataTypeDsn.Nombre_4_18:
				case DataTypeDsn.Nombre_4_6_regexp:
				case DataTypeDsn.Nombre_4_6_regexp2:
				case DataTypeDsn.Nombre_4_12_regex3:
				case DataTypeDsn.Montant_ZNS_4_18_3_N_Z:
				case DataTypeDsn.Montant_ZNS_4_18_N_Z:
				case DataTypeDsn.Taux_4_5:
				case DataTypeDsn.Taux_pos_neg_4_6:
				case DataTypeDsn.Montant_4_11:
				case DataTypeDsn.Ancien_Taux_ZNS_4_6_2:
				case DataTypeDsn.Montant_ZNS_4_16_N_12_Max:
				case DataTypeDsn.Nombre_1_6_regex:
				case DataTypeDsn.Nombre_4_5:
				case DataTypeDsn.Nombre_5_5:
				case DataTypeDsn.Numeric_4_5:
				case DataTypeDsn.Numeric_4_5_Regex:
				case DataTypeDsn.TauxCotisation:
				case DataTypeDsn.Quantite_ZNS_4_8_2_N_Z:
				case DataTypeDsn.Taux_4_6_100:
				case DataTypeDsn.Taux_ZNS_4_6_2_Z:
				case DataTypeDsn.Montant_ZNS_4_12_2_N_Z_quepositif:
				case DataTypeDsn.Montant_ZNS_4_8_2:
				case DataTypeDsn.Taux_ZNS10max_4_5_2_Z:
				case DataTypeDsn.NumDec_0_50_99_50_Mult_0_50:
				case DataTypeDsn.NumDec_0_00_100_00:
				case DataTypeDsn.Nombre_Regex_4_6:
				case DataTypeDsn.Montant_ZNS_4_14_2_N:
				case DataTypeDsn.Montant_ZNS_4_14_N_Z:
				case DataTypeDsn.Montant_ZNS_4_14_2_N_Z:
				case DataTypeDsn.Numeric_4_6_Regex:
				case DataTypeDsn.Nombre_1_6_regex_0_00:
				case DataTypeDsn.Nombre_4_5_0_00:
					return "F2";
				// "F3" keeps three decimals, so 1.5 gives "1.500".
				case DataTypeDsn.NumDec_0_000_100_000:
					return "F3";
				// A member with no case here reaches this branch, and so does an integer cast to
				// DataTypeDsn that matches no member. Either way it throws a plain Exception
				// naming the value. Any new enum member therefore needs a case above before it can
				// be formatted.
				default:
					throw new Exception(string.Format("Chaine de format introuvable pour le datatatype : {0}", datatype));
			}
		}
	}
	[ComVisible(false)]
	public enum DataTypeDsn
	{
		/// <summary>
		/// Members have implicit values counting up from 0 in declaration order. Inserting or
		/// reordering members changes the integer behind each later one.
		/// </summary>
		Quantite_ZNS_4_7_2_N,
		Declaration_Fraction,
		Declaration_Ordre,
		Nombre_1_7_Regexp,
		Nombre_ZNS_1_6_Z,
		Montant_ZNS_4_18_2,
		Montant_ZNS_4_18_2_N_Z,
		Taux_ZNS_4_6_2,
		Montant_ZNS_4_18_2_N,
		Quantite_ZNS_4_7_2_Z,
		Montant_ZNS_4_12_2_Z,
		Nombre_10_10,
		Montant_ZNS_4_12_2_N_Z,
		Nombre_ZNS_2_2,
		Quantite_ZNS_4_6_2_N,
		Montant_ZNS_4_11_2_N,
		Montant_ZNS_4_11_2_N_Z,
		Montant_ZNS_4_12_2_N,
		Quantite_ZNS_4_7_2_N_Z,
		Quantite_ZNS_4_6_2_Z,
		Taux_ZNS_4_4_2,
		Montant_ZNS_4_12_2,
		Nombre_ZNS_1_12,
		Nombre_ZNS_1_5,
		DSN_Identifiant_Technique_Adhesion,
		DSN_Identifiant_Technique_Affiliation,
		DSN_Nombre_Ayant_Droit,
		DSN_Nombre_Enfants_Charge_Individu,
		DSN_Nombre_Enfants_Charge_Prevoyance,
		Nombre_1_2,
		Nombre_1_3_regex,
		Nombre_1_5,
		Nombre_1_6,
		Nombre_1_8_regex,
		Nombre_4_12,
		Nombre_4_12_regex,
		Nombre_4_12_regex2,
		Nombre_4_18,
		Nombre_4_4,
		Nombre_4_6_regexp,
		Nombre_4_6_regexp2,
		Nombre_4_12_regex3,
		Montant_ZNS_4_18_3_N_Z,
		Montant_ZNS_4_18_N_Z,
		Taux_4_5,
		Taux_pos_neg_4_6,
		Nombre_1_18,
		Montant_4_11,
		DSN_VehiculeTechnique_Millesime,
		Ancien_Taux_ZNS_4_6_2,
		Annee_2000,
		DSN_CategorieClassementFinale,
		Montant_ZNS_4_16_N_12_Max,
		Nombre_1_6_regex,
		Nombre_4_5,
		Nombre_5_5,
		Num_100_to_2500,
		Numeric_1_2,
		Numeric_4_6,
		Numeric_4_5,
		Numeric_4_5_Regex,
		TauxCotisation,
		Quantite_ZNS_4_8_2_N_Z,
		Taux_4_6_100,
		Taux_ZNS_4_6_2_Z,
		Montant_ZNS_4_12_2_N_Z_quepositif,
		Montant_ZNS_4_8_2,
		Numeric_1_3,
		Numeric_1_3_regex,
		Taux_ZNS10max_4_5_2_Z,
		NumDec_0_50_99_50_Mult_0_50,
		NumDec_0_00_100_00,
		Nombre_Regex_4_6,
		Echelon,
		Numeric_1_998_SansDecimale,
		Numeric_1_999_SansDecimale,
		Montant_ZNS_4_14_2_N,
		Montant_ZNS_4_14_N_Z,
		Montant_ZNS_4_14_2_N_Z,
		NumDec_0_000_100_000,
		Numeric_4_6_Regex,
		DSN_AncienneCategorieClassementFinale,
		Nombre_1_6_regex_0_00,
		Nombre_4_5_0_00,
		Num_100_to_2500_000,
	}
}
