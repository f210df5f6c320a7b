using System;
using System.Text;

namespace Bridato.UtilsDivers.LiaisonDelphi
{
    /// <summary>Helpers for the native (Delphi) libraries called through DllImport.</summary>
    public static class AppelDelphi
    {
        /// <summary>Decodes count bytes of a buffer filled by a native library (UTF-8 text).</summary>
        public static string GetString(byte[] buffer, int index, int count)
        {
            return Encoding.UTF8.GetString(buffer, index, count);
        }
    }

    /// <summary>Error reported by a native library: its message, the library and the method that failed.</summary>
    public class DelphiException : Exception
    {
        public string Bibliotheque { get; }

        public string Methode { get; }

        public DelphiException(string source, string message, string bibliotheque, string methode)
            : base(string.Format("{0} : {1}", methode, message))
        {
            Source = source;
            Bibliotheque = bibliotheque;
            Methode = methode;
        }
    }
}
