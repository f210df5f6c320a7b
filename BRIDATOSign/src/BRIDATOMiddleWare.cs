/*
 * Records a PKCS#11 library file for hardware tokens, with a display name and a default flag, and
 * can check that the file loads as such a library.
 */
using System;
using System.IO;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;

namespace BRIDATO.Sign
{
    public class BRIDATOMiddleWare
    {
        public string nom { get; set; }
        public FileInfo middleware { get; set; }
        public bool bDefault { get; set; }

        public BRIDATOMiddleWare(FileInfo file, bool middleDefaut, string nom) {
            this.nom = nom;
            this.middleware = file;
            this.bDefault = middleDefaut;
        }

        /// <summary>
        /// Loads the library in multithreaded mode and releases it straight away. Any load failure
        /// becomes an Exception naming the file, which stops addMiddleWare from registering it.
        /// </summary>
        internal void valideMiddleWare() {
            try
            {
                using (IPkcs11Library pkcs11 = ZalraLin.factories.Pkcs11LibraryFactory.LoadPkcs11Library(ZalraLin.factories, middleware.FullName, AppType.MultiThreaded))
                {
                    pkcs11.Dispose();
                }
            }
            catch(Exception) {
                throw new Exception("Impossible de charger :" + middleware.Name + ". Le fichier n'existe pas ou n'est pas un middleware valide");
            }
        }
    }
}
