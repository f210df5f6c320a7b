/*
 * Describes a signing certificate offered to callers. Name, thumbprint and serial number are
 * filled only inside the assembly, and each subclass states whether signing needs a PIN: software
 * certificates do not, dongle certificates do.
 */
using System;

namespace BRIDATO.Sign
{
    public abstract class BRIDATOCertificate
    {
        public string name { get; internal set; }
        public string thumbprint { get; internal set; }
        public string serialNumber { get; internal set; }
        public string editor { get; internal set; }

        public override String ToString() {
            return name;
        }

        /// <summary>
        /// The signing methods check this; when true, a PIN must come from the parameters or from
        /// the PIN callback before any signature is made.
        /// </summary>
        public abstract bool isNecessaryAuthentification();
    }

    public class BRIDATOSoftwareCertificate:BRIDATOCertificate
    {
        public override bool isNecessaryAuthentification()
        {
            return false;
        }
    }

    public abstract class BRIDATOHardWareCertificate : BRIDATOCertificate { 
        
    }

    public sealed class BRIDATODongleCertificate : BRIDATOHardWareCertificate
    {
        public override bool isNecessaryAuthentification()
        {
            return true;
        }
    }
}
