/*
 * Pairs a PDF to sign with the path its signed copy is saved to, for batch signing.
 */
using System.IO;

namespace BRIDATO.Sign
{
    public class BRIDATOFileSign
    {
        public FileInfo Filein;
        public FileInfo Fileout;

        public BRIDATOFileSign(FileInfo filein,FileInfo fileout) {
            this.Filein = filein;
            this.Fileout = fileout;
        }
    }
}
