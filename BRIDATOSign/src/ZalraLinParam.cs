/*
 * Collects the options for one signing call (certificate, signature type, PIN, stamp, signing time
 * and passwords), set by the caller through setters and read by ZalraLin's signing methods. The
 * stamp options become a stamp XML document and then a temporary .xml file that PdfSecure loads.
 */
using Pdftools.PdfSecure;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using BRIDATO.Sign.Enum;
using BRIDATO.Util;

namespace BRIDATO.Sign
{
    public class ZalraLinParam
    {
        /// <summary>
        /// Fields are internal, so only this assembly reads them. Options left unset stay null and
        /// the signing methods skip them, except pinParam, which certificates needing a PIN
        /// require.
        /// </summary>
        internal BRIDATOCertificate certificate;
        internal BRIDATOEnumSignature type;
        internal BRIDATOPinParam pinParam;
        internal BRIDATOStampParam stampParam;
        internal BRIDATOTimeSignParam timeSignParam;

        /// <summary>
        /// owner is the owner password when opening and when saving PDFs; both passwords default to
        /// empty.
        /// </summary>
        internal String owner = "";
        internal String mdpUser = "";

        /// <summary>
        /// The certificate given here decides the thumbprint used and whether a PIN and a dongle
        /// session are needed.
        /// </summary>
        public ZalraLinParam(BRIDATOCertificate certificate)
        {
            this.certificate = certificate;
        }

        /// <summary>
        /// An unset type keeps the enum's default value; only CERTIFICATION changes how the
        /// signature is added.
        /// </summary>
        public void setParamType(BRIDATOEnumSignature type) {
            this.type = type;
        }

        /// <summary>
        /// Replaces any earlier PIN setting; an empty pin makes the signing methods ask through the
        /// callback.
        /// </summary>
        public void setParamPin(String codepin, DateTime datevalide) {
            this.pinParam = new BRIDATOPinParam(codepin, datevalide);
        }

        /// <summary>
        /// Ignored unless width and height are both positive and the image exists; when ignored,
        /// any earlier stamp setting stays. This overload stamps an explicit list of pages.
        /// </summary>
        public void setStamp(FileInfo image,int[] pages,BRIDATOEnumRelativePosition relativePosition,float largeur,float hauteur) {
            if (largeur > 0 && hauteur > 0)
            {
                if (image.Exists)
                {
                    this.stampParam = new BRIDATOStampParam(image, pages, relativePosition, largeur, hauteur);
                }
            }
        }

        /// <summary>
        /// Same checks as the overload above, but the pages come from a pagination choice.
        /// </summary>
        public void setStamp(FileInfo image,BRIDATOEnumPagination type, BRIDATOEnumRelativePosition relativePosition, float largeur, float hauteur)
        {
            if (largeur > 0 && hauteur > 0)
            {
                if (image.Exists)
                {
                    this.stampParam = new BRIDATOStampParam(image, type, relativePosition, largeur, hauteur);
                }
            }
        }

        public void setOwnerPass(String owner) {
            this.owner = owner;
        }

        public void setUserPass(String userPass) {
            this.mdpUser = userPass;
        }

        /// <summary>
        /// Sets the date written into the signature's Date field.
        /// </summary>
        public void setTimeSign(DateTime datetime) {
            this.timeSignParam = new BRIDATOTimeSignParam(datetime);
        }
    }

    internal class BRIDATOPinParam { 
        internal BRIDATOPinParam()
        {

        }

        /// <summary>
        /// Without a date, validite stays DateTime.MaxValue.
        /// </summary>
        internal BRIDATOPinParam(string codepin, DateTime? datevalidite = null)
        {
            pin = codepin;
            if (datevalidite.HasValue) {
                validite = datevalidite.Value;
            }
        }

        internal string pin;
        internal DateTime validite = DateTime.MaxValue;
    }

    /// <summary>
    /// Holds the page choice, position, image and size of the stamp, and builds its XML.
    /// </summary>
    internal class BRIDATOStampParam { 
        internal BRIDATOEnumPagination type;
        internal BRIDATOEnumRelativePosition relativePosition;
        internal FileInfo image;
        internal BRIDATOStampTaille taille;
        internal int[] pages;

        /// <summary>
        /// Explicit page list; the type is set to PERSO so that getXmlstamp joins the pages.
        /// </summary>
        internal BRIDATOStampParam(FileInfo image, int[] pages, BRIDATOEnumRelativePosition relativePosition, float largeur, float hauteur)
        {
            this.image = image;
            this.taille = new BRIDATOStampTaille(largeur, hauteur);
            this.pages = pages;
            this.relativePosition = relativePosition;
            this.type = BRIDATOEnumPagination.PERSO;
        }

        /// <summary>
        /// Pagination choice; pages stays null here, and only PERSO reads it.
        /// </summary>
        internal BRIDATOStampParam(FileInfo image, BRIDATOEnumPagination type, BRIDATOEnumRelativePosition relativePosition, float largeur, float hauteur)
        {
            this.image = image;
            this.taille = new BRIDATOStampTaille(largeur, hauteur);
            this.relativePosition = relativePosition;
            this.type = type;
        }

        [Obsolete("getXmlstamp is deprecated, please use getXmlFileStamp instead.")]
        internal XDocument getXmlstamp()
        {
            XDocument xmlstamp = null;

            try
            {
                // The page attribute is "first", "last", "all", or for PERSO the pages joined by
                // commas, so {1, 3, 5} gives "1,3,5". An empty list or an unlisted type leaves it
                // empty, and no document is built.
                var tampPage = "";
                switch (this.type)
                {
                    case BRIDATO.Sign.Enum.BRIDATOEnumPagination.FIRST: tampPage = "first"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumPagination.LAST: tampPage = "last"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumPagination.ALL: tampPage = "all"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumPagination.PERSO:
                        if (pages.Count() > 0) tampPage = string.Join(",", pages);
                        break;
                    default:
                        break;
                }

                // The default position applies to any unlisted value and is kept by MILLIEU_GAUCHE
                // and MILLIEU_CENTRE, which set only the alignment; align stays empty for the four
                // corner positions.
                var positionattribut = "0 -10";
                var alignattribut = "";

                switch (this.relativePosition)
                {
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.HAUT_GAUCHE: positionattribut = "10 -10"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.HAUT_DROITE: positionattribut = "-10 -10"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.BAS_GAUCHE: positionattribut = "10 10"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.BAS_DROITE: positionattribut = "-10 10"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.HAUT_CENTRE: positionattribut = "-10 -10"; alignattribut = "center"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.BAS_CENTRE: positionattribut = "10 10"; alignattribut = "center"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.MILLIEU_DROITE: positionattribut = "-10 -10"; alignattribut = "middle"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.MILLIEU_GAUCHE: alignattribut = "middle"; break;
                    case BRIDATO.Sign.Enum.BRIDATOEnumRelativePosition.MILLIEU_CENTRE: alignattribut = "center middle"; break;
                }

                if (!string.IsNullOrEmpty(tampPage))
                {
                    XNamespace ns = "http://www.pdf-tools.com/pdfstamp/";

                    // The image rect starts at 0 0 and gives width then height, so 120 and 40 give
                    // "0 0 120 40".
                    xmlstamp = new XDocument(new XDeclaration("1.0", "utf-8", "true"),
                        new XElement(ns +
                            "pdfstamp", new XAttribute("xmlns", "http://www.pdf-tools.com/pdfstamp/"),
                                new XElement(ns +
                                    "stamp", new XAttribute("page", tampPage),
                                    new XAttribute("relativepos", positionattribut.ToString()),
                                    new XAttribute("align", alignattribut),
                                    new XElement(ns +
                                        "image", new XAttribute("rect", "0 0 " + this.taille.largeur.ToString() + " " + this.taille.hauteur.ToString()),
                                        new XAttribute("filename", this.image.FullName)
                                    )
                                )
                            )
                        );
                }
                return xmlstamp;
            }
            catch (XmlException)
            {
                // The document is assigned only once fully built, so an XmlException returns null.
                return xmlstamp;
            }
        }

        /// <summary>
        /// Writes the stamp XML to a temporary file renamed to an .xml extension and returns that
        /// file. It returns null when there is no stamp document or a file is not found.
        /// </summary>
        internal FileInfo getXmlFileStamp() {

            XDocument xmlstamp = getXmlstamp();
            if (xmlstamp != null)
            {
                FileInfo fileInfo = BRIDATOFile.getFichierTemporaire();
                var path = Path.ChangeExtension(fileInfo.FullName, ".xml");
                File.Move(fileInfo.FullName, path);

                if (fileInfo.Exists)
                {
                    FileInfo fileStamp = new FileInfo(path);

                    if (fileStamp.Exists)
                    {
                        xmlstamp.Save(fileStamp.FullName);
                        return fileStamp;
                    }

                }

            }
            return null;
        }
    }

    internal class BRIDATOTimeSignParam {
        internal DateTime datetime;
        internal BRIDATOTimeSignParam(DateTime datetime) {
            this.datetime = datetime;
        }
    }

    /// <summary>
    /// Stamp width and height, which ZalraLinParam.setStamp checks are positive before creating a
    /// stamp.
    /// </summary>
    internal class BRIDATOStampTaille { 
        internal BRIDATOStampTaille(float largeur, float hauteur)
        {
            this.largeur = largeur;
            this.hauteur = hauteur;
        }

        internal float largeur;
        internal float hauteur;
    }
}
