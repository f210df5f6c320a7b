/*
 * Turns typed values into the text of DSN fields, picking the conversion from the runtime type
 * passed to Convertir and the control's datatype and nature. Booleans become codes, numbers use
 * the datatype's format string with a dot as the decimal mark, and strings are reordered as dates,
 * filtered as country codes, or cleaned as free text. Usage Absent or ACompleter always yields an
 * empty field. The public inverse methods read dates and decimals back.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using Bridato.UtilsDivers;
using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Metier
{
	internal static class ConvertisseurDsn
	{
		private static string ConvertirBool(bool b)
		{
			if (!b)
			{
				return "02";
			}
			return "01";
		}

		private static string ConvertirDouble(double d, UsageDsn usage, string chaineFormat)
		{
			// A zero is written only when usage is Optionnel; otherwise zero gives an empty field.
			if (!((usage == UsageDsn.Optionnel) || (d != 0)))
			{
				return "";
			}
			// The culture's decimal comma becomes a dot, so "12,5" is output as "12.5".
			return d.ToString(chaineFormat).Replace(',', '.');
		}

		public static double ConvertirDoubleInverse(string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				// Both '.' and ',' are mapped to the current culture's separator before parsing,
				// so "12.5" and "12,5" both give 12.5; null or empty gives 0.
				return double.Parse(s.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
			}
			return 0;
		}

		private static string ConvertirNullableDouble(double? d, UsageDsn usage, string chaineFormat)
		{
			// A present value with usage Obligatoire, PresentSiNotNull or Optionnel is formatted
			// even when zero. Otherwise 0.0 is formatted with the real usage, which writes a zero
			// only when usage is Optionnel.
			if (!((!d.HasValue) || ((usage != UsageDsn.Obligatoire) && (usage != UsageDsn.PresentSiNotNull) && (usage != UsageDsn.Optionnel))))
			{
				return ConvertirDouble(d.Value, UsageDsn.Optionnel, chaineFormat);
			}
			return ConvertirDouble(0.0, usage, chaineFormat);
		}

		private static string ConvertirInt(long d, UsageDsn usage, string chaineFormat)
		{
			if (!((usage == UsageDsn.Optionnel) || (d != 0)))
			{
				return "";
			}
			return d.ToString(chaineFormat);
		}

		private static string ConvertirDate(string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				// Reorders YYYYMMDD into DDMMYYYY; with six or seven characters only month and
				// year are kept.
				return ((s.Length < 8) ? "" : s.Substring(6, 2)) + s.Substring(4, 2) + s.Substring(0, 4);
			}
			return "";
		}

		public static string ConvertirDateInverse(string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				// Reverses ConvertirDate, turning DDMMYYYY back into YYYYMMDD.
				return ((s.Length < 8) ? "" : s.Substring(4, 4)) + s.Substring(2, 2) + s.Substring(0, 2);
			}
			return "";
		}

		private static string ConvertirPays(string pays, UsageDsn usage)
		{
			// Codes not seen as French pass through unchanged. French codes are dropped unless
			// usage is Optionnel, and an empty one then becomes "FR".
			if (!UtilsDsn.EstCodePaysFrancais(pays))
			{
				return pays;
			}
			if (usage != UsageDsn.Optionnel)
			{
				return "";
			}
			if (string.IsNullOrEmpty(pays))
			{
				return "FR";
			}
			return pays;
		}

		public static string Convertir(object o, Type typeO, DsnControle controle, Entites.Dossier.Dsn dsn, BRIDATOEnrData_type[] datatypes = null)
		{
			return Convertir(o, typeO, controle, UtilsDsn.TrouverUsage(controle, dsn), datatypes);
		}

		public static string Convertir(object o, Type typeO, DsnControle controle, UsageDsn usage, BRIDATOEnrData_type[] datatypes = null)
		{
			// A null value or control also yields an empty field.
			if (o == null || controle == null || usage == UsageDsn.Absent || usage == UsageDsn.ACompleter)
			{
				return "";
			}

			if (typeO == typeof(bool))
			{
				return ConvertirBool((bool)o);
			}

			// Takes the format of the first datatype whose sNom matches; a missing format is fatal
			// only for numeric types.
			var format = datatypes?.FirstOrDefault(dtc => dtc.sNom == controle.Datatype)?.sFormat;
			if (string.IsNullOrEmpty(format))
			{
				if (typeO == typeof(int) || typeO == typeof(long) || typeO == typeof(double?) || typeO == typeof(double))
				{
					throw new Exception($"Chaine de format introuvable pour le datatatype : {controle.Datatype}");
				}
			}

			if (typeO == typeof(int))
			{
				return ConvertirInt((int)o, usage, format);
			}

			if (typeO == typeof(long))
			{
				return ConvertirInt((long)o, usage, format);
			}

			if (typeO == typeof(double?))
			{
				return ConvertirNullableDouble((double?)o, usage, format);
			}

			if (typeO == typeof(double))
			{
				return ConvertirDouble((double)o, usage, format);
			}

			if (typeO == typeof(string))
			{
				var str = o as string;

				// Date nature is checked before the country and free-text rules.
				if (controle.Nature.ToNatureRubrique() == NatureRubriqueDsn.Date)
				{
					return ConvertirDate(str);
				}

				if (controle.Datatype.ToLower().StartsWith("iso_3166-1-a2_pays"))
				{
					return ConvertirPays(str, usage);
				}

				var sb = new StringBuilder(str);
				if (controle.Datatype.ToLower().StartsWith("n4ds_adresse"))
				{
					sb.ReplaceMany(new[] { '"', '«', '»' }, ' ');
				}
				// Spaces and dashes are unified first so the pair rules below see single
				// characters. Each Replace makes one pass, so three spaces still end as two.
				sb.ReplaceMany(Constantes.ListeEspaces, ' ')
					.ReplaceMany(Constantes.ListeTraitsUnion, '-')
					.Replace("\r\n", " ")
					.ReplaceMany(new[] { '\n', '\r', '\t' }, ' ')
					.Replace("œ", "oe")
					.Replace("Œ", "Oe")
					.Replace("æ", "ae")
					.Replace("Æ", "Ae")
					.Replace("''", "'")
					.Replace("'.", "'")
					.Replace("'-", "'")
					.Replace("' ", "'")
					.Replace(".'", ".")
					.Replace("..", ".")
					.Replace(".-", ".")
					.Replace("-'", "-")
					.Replace("-.", "-")
					.Replace("- ", "-")
					.Replace(" '", " ")
					.Replace(" .", " ")
					.Replace(" -", " ")
					.Replace("  ", " ");
				// 'ø' becomes the digit zero and '÷' a slash before edge spaces are trimmed.
				sb.ReplaceMany(new[] { 'ø', 'Ø' }, '0').Replace('÷', '/');
				return sb.ToString().Trim();
			}

			return o.ToString().Trim();
		}
	}
}
