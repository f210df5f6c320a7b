using BRIDATO.Sign;
using BRIDATO.Sign.Enum;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ProxyWdl
{
    /// <summary>
    /// Wraps ZalraLin for callers that read errors from fields instead of catching exceptions.
    /// Each public method first clears errmsg and errmsgComplet through raz.
    /// </summary>
    public class ProxySign : ProxyBase
    {
        /// <summary>
        /// 
        /// ATTENTION 
        /// 
        /// </summary>
        ///  <remarks>
        /// 	Cette classe est un projet WD.
        /// </remarks>

        #region Attributes
        ZalraLin sign;
        /// <summary>
        /// Created only by definiParamEmpreinte. Until then the other definiParam methods throw
        /// NullReferenceException, which is caught and reported in errmsg, so the certificate must
        /// be set first.
        /// </summary>
        ZalraLinParam param;
        /// <summary>
        /// Builds up across calls to ajouteDocument and is cleared once signeDocuments succeeds.
        /// </summary>
        List<BRIDATOFileSign> files;
        List<BRIDATOProxyMiddleware> middleWares;
        #endregion
        #region methodes statiques
        /// <summary>
        /// Verifie la validité d'un middleware
        /// </summary>
        /// <param name="path">le chemin du middleware</param>
        /// <param name="nom">le nom du middleware</param>
        /// <returns></returns>
        public static bool isInterop(string path, string nom)
        {
            bool ret;
            try
            {
                BRIDATOMiddleWare middWare = new BRIDATOMiddleWare(new FileInfo(path), false, nom);
                ret = ZalraLin.verifieMiddleWare(middWare);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        #endregion
        #region properties
        public string errmsg = "";                   // message "utilisateur"
        public string errmsgComplet = "";            // msg systeme 
        #endregion
        #region constructor
        public ProxySign()
        {
            sign = new ZalraLin();
        }
        #endregion
        #region methodes
        /// <summary>
        /// Permet d'utiliser un middleware spécifique pour signer le PDF
        /// </summary>
        /// <param name="path">chemin du middleware</param>
        /// <param name="isDefault">true si c'est le middleware par défault</param>
        /// <param name="nom">le nom du middleware</param>
        public void utiliseMiddleware(string path,bool isDefault,string nom)
        {
            
            // Clears the list first, so only one middleware is ever registered through this
            // method.
            sign.videListeMiddleWare();
            sign.addMiddleWare(new FileInfo(path), isDefault, nom);
        }
        /// <summary>
        /// Permet d'arrêter l'utilisation du middleware
        /// </summary>
        public void resetMiddleWare()
        {
            sign.videListeMiddleWare();
        }
        /// <summary>
        /// Récupère les certificats détectés
        /// </summary>
        /// <returns></returns>
        public BRIDATOCertificate[] recupereCertificats()
        {
            raz();
            try
            {
                return sign.getCertificates();
            }
            catch(Exception ex)
            {
                errmsg = "Erreur lors de la récuperation des certifiats de signature ";
                errmsgComplet = ex.Message;
            }
            return null;
        }
        /// <summary>
        /// Récupère les certificats logiciels
        /// </summary>
        /// <returns></returns>
        public BRIDATOCertificate[] recupereCertificatsLogiciels()
        {
            raz();
            try
            {
               // Filters on the full runtime type name. Renaming or moving that class would
               // silently return an empty array.
               return sign.getCertificates().Where(X => X.GetType().ToString() == "BRIDATO.Sign.BRIDATOSoftwareCertificate").ToArray();
            }
            catch (Exception)
            {
                // Unlike recupereCertificats, a failure here gives null and leaves errmsg empty.
                return null;
            }
        }
        /// <summary>
        /// retourne tous les certificats dongles
        /// </summary>
        /// <returns></returns>
        public BRIDATOCertificate[] recupereCertificatsDongles()
        {
            raz();
            try
            {
                return sign.getCertificates().Where(X => X.GetType().ToString() == "BRIDATO.Sign.BRIDATODongleCertificate").ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Permet de définir le type de signature
        /// </summary>
        /// <param name="type"></param>
        public void definiParamType(BRIDATOEnumSignature type)
        {
            raz();
            try
            {
                param.setParamType(type);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition des paramètres de type de signature (signature, certification)";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// défini le certificat de signature à utiliser
        /// </summary>
        /// <param name="empreinte">l'empreinte du certificat</param>
        public void definiParamEmpreinte(string empreinte)
        {
            raz();
            try
            {
                // An empty fingerprint does nothing and leaves any earlier param in place.
                if (!string.IsNullOrEmpty(empreinte))
                {
                    //Récupére le certificat d'empreinte 'empreinte'
                    //en boucle sur la liste des certificats
                    BRIDATOCertificate[] cert = sign.getCertificates();
                    // The fingerprint must match exactly and is case-sensitive. If several
                    // certificates match, the first is used.
                    BRIDATOCertificate certif = cert.Where(T => T.thumbprint == empreinte).FirstOrDefault();

                    if (certif != null)
                    {
                        // A new param drops any PIN, stamp, timestamp or passwords set before, so
                        // the certificate must be chosen first.
                        param = new ZalraLinParam(certif);
                    }
                    else
                    {
                        errmsg = "Erreur lors de la definition du parametre d'empreinte, une empreinte est obligatoire pour éffectuer une signature";
                    }
                }
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition du certificat de signature";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// défini le code pin de signature
        /// </summary>
        /// <param name="codepin"></param>
        /// <param name="datevalide"></param>
        public void definiParamPin(string codepin, string datevalide)
        {
            raz();
            try
            {
                if (string.IsNullOrEmpty(datevalide))
                {
                    // With no expiry date given, the PIN stays valid until 31 December 9999.
                    datevalide = "99991231";
                }
                param.setParamPin(codepin, BRIDATODate.DateChaineVersDateTime(datevalide, BRIDATODate.Format.AAAAMMJJ));
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition des paramètres de signature du code pin";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// Défini la position du tampon de la signature en fonction des pages
        /// </summary>
        /// <param name="pathImage">Chemin du fichier de l'image</param>
        /// <param name="pages">Liste des pages a utiliser</param>
        /// <param name="position">Position du tampon sur la page</param>
        public void definiParamTamponVisuelPages(string pathImage, int[] pages, BRIDATOEnumRelativePosition position, float largeur, float hauteur)
        {
            raz();
            try
            {
                FileInfo fichier = new FileInfo(pathImage);
                if (!fichier.Exists)
                {
                    // A missing image only sets the message. setStamp is still called and may
                    // throw, which replaces this message.
                    errmsg = "Erreur lors de la definition des paramètres de signature l'image n'existe pas " + pathImage;
                }
                // If pages is null, Count() throws and the generic message in the catch is shown
                // instead.
                if (pages.Count() == 0)
                {
                    errmsg = "Erreur lors de la definition des paramètres de signature aucune pages n'est definie pour l'image " + pathImage;
                }
                param.setStamp(fichier, pages, position, largeur, hauteur);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition des paramètres de signature visuel";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// Défini l'image utilisée en tant que tampon 
        /// </summary>
        /// <param name="pathImage">Chemin du fichier image</param>
        /// <param name="typePagination">l'affichage visuel d'une signature first, last ou all</param>
        /// <param name="position">position du tanpon sur la page</param>
        /// <param name="largeur">taille largeur de la signature visuelle</param>
        /// <param name="hauteur">taille hauteur de la signature visuelle</param>
        public void definiParamTamponVisuel(string pathImage, BRIDATOEnumPagination typePagination, BRIDATOEnumRelativePosition position, float largeur, float hauteur)
        {
            raz();
            try
            {
                FileInfo fichier = new FileInfo(pathImage);
                if (!fichier.Exists)
                {
                    errmsg = "Erreur lors de la definition des paramètres de signature l'image n'existe pas " + pathImage;
                }
                param.setStamp(fichier, typePagination, position, largeur, hauteur);
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la definition des paramètres de signature visuel";
                errmsgComplet = e.Message;
            }
        }
        /// <summary>
        /// défini le paramètre d'horodatage
        /// </summary>
        public void definiParamHorodatage(string dateheure)
        {
            raz();
            try
            {
                // The date must be in AAAAMMJJ_HHMM format; a parse failure is reported through
                // the catch.
                param.setTimeSign(BRIDATODate.DateChaineVersDateTime(dateheure, BRIDATODate.Format.AAAAMMJJ_HHMM));
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition du paramètres d'horodatage";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// Défini le mot de passe du owner
        /// </summary>
        /// <param name="motDePasseOwner">Mot de passe du owner</param>
        public void definiParamOwner(string motDePasseOwner)
        {
            raz();
            try
            {
                param.setOwnerPass(motDePasseOwner);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition du paramètres de mot de passe owner";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// Défini le mot de passe du user
        /// </summary>
        /// <param name="motDePasseUser">Mot de passe du user</param>
        public void definiParamUser(string motDePasseUser)
        {
            raz();
            try
            {
                param.setUserPass(motDePasseUser);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition du paramètres de mot de passe user";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// Signe un document pdf.
        /// </summary>
        /// <param name="fileSource">Nom du fichier source</param>
        /// <param name="fileDestination">Nom du fichier a enregistrer</param>
        [Obsolete("signeDocument is deprecated, please use signeDocuments instead.")]
        public void signeDocument(string fileSource, string fileDestination)
        {
            raz();
            try
            {
                FileInfo fichierSrc = new FileInfo(fileSource);
                if (!fichierSrc.Exists)
                {
                    errmsg = "Erreur lors de la definition des paramètres de signature le fichier source n'existe pas " + fileSource;
                }
                FileInfo fichierDest = new FileInfo(fileDestination);
                //Signe le document
                sign.signeDocument(fichierSrc, fichierDest, param);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition du paramètres de mot de passe owner";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// Ajoute un fichier a signer à la liste
        /// </summary>
        /// <param name="fileSource">Nom du fichier source</param>
        /// <param name="fileDestination">Nom du fichier a enregistrer</param>
        public void ajouteDocument(string fileSource, string fileDestination)
        {
            raz();
            FileInfo fichierSrc = null;
            FileInfo fichierDest = null;
            try
            {
                fichierSrc = new FileInfo(fileSource);
                if (!fichierSrc.Exists)
                {
                    errmsg = "Erreur lors de la definition des paramètres de signature le fichier source n'existe pas ";
                }
                else
                {
                    // A missing source is checked first, so only one of the two errors is ever
                    // reported.
                    if (string.IsNullOrEmpty(fileDestination))
                    {
                        errmsg = "Erreur lors de la definition des paramètres de signature le fichier destination n'est pas définit" + fileDestination;
                    }
                    else
                    {
                        fichierDest = new FileInfo(fileDestination);
                        if (files == null)
                        {
                            files = new List<BRIDATOFileSign>();
                        }
                        files.Add(new BRIDATOFileSign(fichierSrc, fichierDest));
                    }
                }

            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la definition du paramètres de mot de passe owner";
                errmsgComplet = ex.Message;
            }
        }
        /// <summary>
        /// Signe tous les documents préalablement sélectionnés.
        /// </summary>
        public void signeDocuments()
        {
            raz();
            try
            {
                if (files != null && files.Count() > 0)
                {
                    // Every queued file is signed with the same param.
                    sign.signeDocuments(files.ToArray(), param);
                    files.Clear();
                }
                else
                {
                    errmsg = "Erreur aucun document à signer n'est présent.";
                }
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la signature du document";
                errmsgComplet = ex.Message;
            }

        }
        /// <summary>
        /// Called at the start of every public operation so that its messages apply only to the
        /// latest call.
        /// </summary>
        private void raz()
        {
            errmsg = "";
            errmsgComplet = "";
        }
        #endregion
        #region inner_classes
        public class BRIDATOProxyMiddleware
        {
            #region Properties
            public string nom { get; set; }
            public string path { get; set; }
            public Boolean bDefault { get; set; }
            #endregion
            #region Contructor
            public BRIDATOProxyMiddleware() { }
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="path"></param>
            /// <param name="bDefault"></param>
            /// <param name="nom"></param>
            public BRIDATOProxyMiddleware(string path, bool bDefault, string nom)
            {
                this.nom = nom;
                this.path = path;
                this.bDefault = bDefault;
            }
            #endregion
            #region Methods
            /// <summary>
            /// Renvoi true si le middleware sur le chemin a les caractéristiques d'un middleware interopérable valide
            /// </summary>
            /// <returns></returns>
            public Boolean isInterop()
            {
                bool ret;
                try
                {
                    BRIDATOMiddleWare middWare = new BRIDATOMiddleWare(new FileInfo(path), false, nom);
                    ret = ZalraLin.verifieMiddleWare(middWare);
                }
                catch
                {
                    ret = false;
                }
                return ret;
            }
            #endregion
        }


        #endregion
    }
}
