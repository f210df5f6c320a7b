/*
 * Holds a code-table row whose Format string is mapped to and from the FormatCtp enum by two
 * extension methods. FormatEnum parses Format on every read through ToFormatCtp, and EnChaine
 * turns an enum value back into its three-character string, so Cotisation round-trips through
 * "000".
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Standard
{
    /// <summary>
    /// Table des Codes Types de Personnels
    /// </summary>
    [DataContract(Namespace="SoltaZa.Entites.Standard")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CodeTypePers : ICodeTypePers
    {

        private long _Id;
        private string _Libelle;
        private string _Format;
        private string _Code;

        /// <summary>
        /// Recomputed on each read and not a DataMember, so it is never serialized; it throws
        /// whenever Format is null or not one of the accepted strings. ComVisible(false) hides it
        /// from COM.
        /// </summary>
        [ComVisible(false)]
        public FormatCtp FormatEnum
        {
            get { return Format.ToFormatCtp(); }
        }

        [DataMember( Name= "id")]
		public long Id
		{
			get { return _Id; }
			set 
			{
				if (_Id == value) return; 
                _Id = value; 
			}
		}

        [DataMember(Name = "libelle")]
		public string Libelle
		{
			get { return _Libelle; }
			set 
			{
				if (_Libelle == value) return; 
                _Libelle = value; 
			}
		}

        [DataMember(Name = "format")]
		public string Format
		{
			get { return _Format; }
			set 
			{
				if (_Format == value) return; 
                _Format = value; 
			}
		}

        [DataMember(Name = "code")]
		public string Code
		{
			get { return _Code; }
			set 
			{
				if (_Code == value) return; 
                _Code = value; 
			}
		}
	}

    [ComVisible(false)]
    public static class ChampDsnExtension
    {
        public static string EnChaine(this FormatCtp format)
        {
            switch (format)
            {
                case FormatCtp.Redution:
                    return "DED";
                case FormatCtp.Exoneration:
                    return "EXO";
                case FormatCtp.MontantDansAssiette:
                    return "MDA";
                case FormatCtp.Cloture:
                    return "CLO";
                // Cotisation and any other value without its own case land here and map to "000".
                default:
                    return "000";
            }
        }

        public static FormatCtp ToFormatCtp(this string format)
        {
            // Letter codes are matched after ToUpper, so "exo" gives Exoneration, while "000" is
            // compared as is. A null format throws NullReferenceException on this first ToUpper
            // call rather than reaching the exception below.
            if (format.ToUpper() == "DED")
                return FormatCtp.Redution;
            if (format.ToUpper() == "EXO")
                return FormatCtp.Exoneration;
            if (format == "000")
                return FormatCtp.Cotisation;
            if( format.ToUpper() == "MDA")
                return FormatCtp.MontantDansAssiette;
            if( format.ToUpper() == "CLO")
                return FormatCtp.Cloture;

            // Any other string, such as "ABC", ends here in a plain Exception whose message names
            // the value.
            throw new Exception(string.Format("{0} n'est pas un format de code type personnel valide", format));
        }
    }
}
