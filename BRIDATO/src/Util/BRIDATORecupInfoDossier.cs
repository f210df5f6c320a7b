/*
 * Looks up French company data in two ways. A Filtre becomes a query on the sirene_v3 dataset of
 * an opendatasoft search API. The JSON answer is deserialized into RootObject, Record and Fields,
 * and NoyauVersDossier maps each record to InfoDossier. A VAT number instead goes to the VIES
 * checkVat SOAP service, whose name and address lines fill one InfoDossier. InfoINSEE.WebToNoyau
 * maps the same Fields into a wider shape with parsed dates and raw address lines. Failures reach
 * callers as BRIDATOException.
 */
using BRIDATO.SQL.checkVat;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using BRIDATO;
using BRIDATO.Log;
using System.Data.SqlClient;

namespace BRIDATO.Util {
    public class BRIDATORecupInfoDossier {

        /// <summary>
        /// Flat company record returned to callers. Its setters are internal, so only code in this
        /// assembly fills it.
        /// </summary>
        public class InfoDossier {
            public string RaisonSociale { get; internal set; }
            public string NIC { get; internal set; }
            public string SIREN { get; internal set; }
            public string Adr_Numero { get; internal set; }
            public string Adr_Repetition { get; internal set; }
            public string Adr_Type { get; internal set; }
            public string Adr_Libelle { get; internal set; }
            public string Adr_Complement { get; internal set; }
            public string Adr_Hameau { get; internal set; }
            public string Ville { get; internal set; }
            public string CodePostal { get; internal set; }
            public string APE { get; internal set; }
            public string Region_Code { get; internal set; }
            public string Departement { get; internal set; }
            public string Num_IntraCom { get; internal set; }
            public string Siege { get; internal set; }
            public string Nom { get; internal set; }
            public string Prenom { get; internal set; }
            public string Sexe { get; internal set; }
            /// <summary>
            /// Copies one search record into InfoDossier and adds a computed intra-community VAT
            /// number. activiteprincipaleunitelegale must be non-null, because its dots are
            /// stripped: 62.01Z becomes 6201Z.
            /// </summary>
            internal static InfoDossier NoyauVersDossier(Fields source) {
                InfoDossier odsNew = new InfoDossier();

                //nic
                odsNew.NIC = source.nic;
                //siren
                odsNew.SIREN = source.siren;
                odsNew.Departement = source.codedepartementetablissement;

                // The VAT number is built only when the department is present and is not "99".
                // Otherwise Num_IntraCom stays null.
                if (odsNew.Departement != null
                  && odsNew.Departement != "99") {

                    if (odsNew.SIREN != null) {
                        int mod = 0;
                        // A SIREN that does not parse leaves mod at 0, which gives key 12. A
                        // nine-digit SIREN always fits an int.
                        int.TryParse(odsNew.SIREN, out mod);
                        // VAT key = (12 + 3 × (SIREN mod 97)) mod 97. For SIREN 123456789:
                        // 123456789 mod 97 = 39, then 12 + 117 = 129, and 129 mod 97 = 32, giving
                        // FR32123456789.
                        mod = (12 + 3 * (mod % 97)) % 97;

                        // Keys below 10 are padded to two digits, so key 7 gives FR07 followed by
                        // the SIREN.
                        if (mod < 10) {
                            odsNew.Num_IntraCom = "FR0" + mod.ToString() + odsNew.SIREN;
                        }
                        else {
                            odsNew.Num_IntraCom = "FR" + mod.ToString() + odsNew.SIREN;
                        }
                    }
                }

                //denominationunitelegale
                odsNew.RaisonSociale = source.denominationunitelegale;
                //numerovoieetablissement
                odsNew.Adr_Numero = source.numerovoieetablissement;
                //typevoieetablissement
                odsNew.Adr_Type = source.typevoieetablissement;
                //indicerepetitionetablissement
                odsNew.Adr_Repetition = source.indicerepetitionetablissement;
                //libellevoieetablissement
                odsNew.Adr_Libelle = source.libellevoieetablissement;
                //etablissementsiege
                odsNew.Siege = source.etablissementsiege;
                //complementadresse2etablissement 
                odsNew.Adr_Hameau = source.complementadresse2etablissement;
                //complementadresseetablissement
                odsNew.Adr_Complement = source.complementadresseetablissement;
                //nomunitelegale
                odsNew.Nom = source.nomunitelegale;
                //prenom1unitelegale
                odsNew.Prenom = source.prenom1unitelegale;
                //sexeunitelegale
                odsNew.Sexe = source.sexeunitelegale;

                // When a CEDEX code is present, the CEDEX code and its label replace both the
                // postal code and the town.
                if (source.codecedexetablissement != null) {

                    //codecedexetablissement
                    odsNew.CodePostal = source.codecedexetablissement;
                    //libellecedexetablissement
                    odsNew.Ville = source.libellecedexetablissement;
                }
                else {
                    //codepostaletablissement
                    odsNew.CodePostal = source.codepostaletablissement;
                    //libellecommuneetablissement
                    odsNew.Ville = source.libellecommuneetablissement;
                }

                //activiteprincipaleunitelegale
                odsNew.APE = source.activiteprincipaleunitelegale.Replace(".", "");
                //coderegionetablissement
                odsNew.Region_Code = source.coderegionetablissement;

                return odsNew;
            }

        }

        /// <summary>
        /// Wider view of one search record, with SIRET, CEDEX, commune code, labels and parsed
        /// dates. WebToNoyau leaves Adr_Repetition, Adr_Hameau, Adr_3 to Adr_7, Coordonnees,
        /// CATranche and EffectifTranche unset.
        /// </summary>
        public class InfoINSEE {
            public string RaisonSociale { get; internal set; }
            public string NIC { get; internal set; }
            public string SIREN { get; internal set; }
            public string Adr_Numero { get; internal set; }
            public string Adr_Repetition { get; internal set; }
            public string Adr_Type { get; internal set; }
            public string Adr_Libelle { get; internal set; }
            public string Adr_Complement { get; internal set; }
            public string Adr_Hameau { get; internal set; }
            public string Ville { get; internal set; }
            public string CodePostal { get; internal set; }
            public string APE { get; internal set; }
            public string Region_Code { get; internal set; }
            public string Departement { get; internal set; }
            public string SIRET { get; internal set; }
            public string Siege { get; internal set; }
            public DateTime CreationEntreprise { get; internal set; }
            public DateTime CreationEtablissement { get; internal set; }
            public DateTime MiseaJour { get; internal set; }
            public string Categorie { get; internal set; }
            public string APE_Libelle { get; internal set; }
            public string Adr_1 { get; internal set; }
            public string Adr_2 { get; internal set; }
            public string Adr_3 { get; internal set; }
            public string Adr_4 { get; internal set; }
            public string Adr_5 { get; internal set; }
            public string Adr_6 { get; internal set; }
            public string Adr_7 { get; internal set; }
            public string Cedex { get; internal set; }
            public string NIC_Siege { get; internal set; }
            public string Region_Libelle { get; internal set; }
            public string CATranche { get; internal set; }
            public string EffectifTranche { get; internal set; }
            public List<double> Coordonnees { get; internal set; }
            public string Nature_Juridique { get; internal set; }
            public string Activite_Libelle { get; internal set; }
            public string Code_Commune { get; internal set; }


            /// <summary>
            /// Unlike NoyauVersDossier, the repetition index goes to Adr_Complement and the address
            /// complement to Adr_2. The postal code is always the non-CEDEX one, with the CEDEX
            /// code kept in Cedex. Dates arrive as hyphenated text. The last-processing date also
            /// carries a time, so only its first 10 characters are kept before hyphens are removed
            /// to reach the AAAAMMJJ form. The activity code and all three date fields must be
            /// non-null.
            /// </summary>
            internal static InfoINSEE WebToNoyau(Fields source) {
                InfoINSEE odsNew = new InfoINSEE();
                //coderegionetablissement
                odsNew.Region_Code = source.coderegionetablissement;
                //indicerepetitionetablissement
                odsNew.Adr_Complement = source.indicerepetitionetablissement;
                //numerovoieetablissement
                odsNew.Adr_Numero = source.numerovoieetablissement;
                //denominationunitelegale
                odsNew.RaisonSociale = source.denominationunitelegale;
                //activiteprincipaleunitelegale
                odsNew.APE = source.activiteprincipaleunitelegale.Replace(".", "");
                //nic
                odsNew.NIC = source.nic;
                //siren
                odsNew.SIREN = source.siren;
                //typevoieetablissement
                odsNew.Adr_Type = source.typevoieetablissement;
                //codedepartementetablissement
                odsNew.Departement = source.codedepartementetablissement;
                //classeetablissement
                odsNew.Activite_Libelle = source.classeetablissement;
                //adresseetablissement
                odsNew.Adr_1 = source.adresseetablissement;
                //complementadresseetablissement
                odsNew.Adr_2 = source.complementadresseetablissement;
                //categorieentreprise
                odsNew.Categorie = source.categorieentreprise;
                //codecedexetablissement
                odsNew.Cedex = source.codecedexetablissement;
                //codecommuneetablissement
                odsNew.Code_Commune = source.codecommuneetablissement;
                //datederniertraitementunitelegale
                odsNew.MiseaJour = BRIDATODate.DateChaineVersDateTime(source.datederniertraitementunitelegale.Substring(0,10).Replace("-", ""), BRIDATODate.Format.AAAAMMJJ);
                //datecreationunitelegale
                odsNew.CreationEntreprise = BRIDATODate.DateChaineVersDateTime(source.datecreationunitelegale.Replace("-", ""), BRIDATODate.Format.AAAAMMJJ);
                //datecreationetablissement
                odsNew.CreationEtablissement = BRIDATODate.DateChaineVersDateTime(source.datecreationetablissement.Replace("-", ""), BRIDATODate.Format.AAAAMMJJ);
                //classeunitelegale
                odsNew.APE_Libelle = source.classeunitelegale;
                //naturejuridiqueunitelegale
                odsNew.Nature_Juridique = source.naturejuridiqueunitelegale;
                //nicsiegeunitelegale
                odsNew.NIC_Siege = source.nicsiegeunitelegale;
                //regionetablissement
                odsNew.Region_Libelle = source.regionetablissement;
                //siret
                odsNew.SIRET = source.siret;
                //etablissementsiege
                odsNew.Siege = source.etablissementsiege;
                //libellecommuneetablissement
                odsNew.Ville = source.libellecommuneetablissement;
                //codepostaletablissement
                odsNew.CodePostal = source.codepostaletablissement;
                //libellevoieetablissement
                odsNew.Adr_Libelle = source.libellevoieetablissement;

                return odsNew;
            }
        }

        /// <summary>
        /// Shape of the JSON error body read by RecupErrWeb; only the error text is taken.
        /// </summary>
        public class Err {
            public string error { get; set; }
        }

        /// <summary>
        /// Mirrors the parameters object in the search response, which echoes the dataset, query,
        /// row count, sort, format and facets.
        /// </summary>
        internal class Parameters {
            public List<string> dataset { get; set; }
            public string timezone { get; set; }
            public string q { get; set; }
            public int rows { get; set; }
            public List<string> sort { get; set; }
            public string format { get; set; }
            public List<string> facet { get; set; }
        }

        /// <summary>
        /// Search criteria. Each field's Description names the dataset field that ConstruitFiltre
        /// matches it against, and null or empty fields are left out of the query.
        /// </summary>
        public class Filtre {
            [Description("siren")]
            public string Siren;
            [Description("siret")]
            public string Siret;
            [Description("denominationunitelegale")]
            public string RSO;
            [Description("libellecommuneetablissement")]
            public string Ville;
            [Description("codepostaletablissement")]
            public string CdPos;
            [Description("codedepartementetablissement")]
            public string Departement;
        }
        /// <summary>
        /// Uses reflection to join every field that has a Description and a non-empty value as
        /// name="value" with AND, then cuts the trailing " AND " (5 characters). Siren "123456789"
        /// and RSO "ABC" give siren="123456789" AND denominationunitelegale="ABC". An all-empty
        /// filter gives an empty string. Clause order follows what GetFields returns.
        /// </summary>
        private static string ConstruitFiltre(Filtre ofiltre) {
            string strFiltre = "";
            Type t = ofiltre.GetType();
            FieldInfo[] myPropInfo1 = t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
            foreach (FieldInfo fi in myPropInfo1) {
                DescriptionAttribute[] maPropertyAttrs1 = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                foreach (DescriptionAttribute sPropertyAttr1 in maPropertyAttrs1) {
                    if (fi.GetValue(ofiltre) != null) {
                        string value = fi.GetValue(ofiltre).ToString();
                        if (value != "") strFiltre += sPropertyAttr1.Description + "=\"" + value + "\" AND ";
                    }
                }
            }
            if (strFiltre.Length > 0) { strFiltre = strFiltre.Substring(0, strFiltre.Length - 5); }

            return strFiltre;
        }

        /// <summary>
        /// Public entry over RecupAdresse, with the same exceptions and null result.
        /// </summary>
        public static InfoDossier[] RecupInfoFromFiltre(Filtre ofiltre) {
            return RecupAdresse(ofiltre);
        }
        /// <summary>
        /// Always returns a one-element array. The element is null when the number is too short or
        /// VIES reports it invalid.
        /// </summary>
        public static InfoDossier[] RecupInfoFromTVA(string valeur) {

            return new InfoDossier[] { RecupAdresseFromVAT(valeur) };


        }

        private static InfoDossier RecupAdresseFromVAT(string VAT) {
            // Removes spaces and takes the first two characters as the country code: "FR 32
            // 123456789" gives pays FR and vat 32123456789.
            string vat = VAT.Replace(" ", "");
            // With fewer than three characters, nothing is left after the country code, so null is
            // returned.
            if (vat.Length < 3) return null;

            string pays = vat.Substring(0, 2);
            vat = vat.Substring(2);

            bool isValid;
            string address;
            string name;

            BasicHttpBinding binding = new BasicHttpBinding();

            // The BRIDATO.Url.Vies setting points the service elsewhere (a stand-in for runs and tests).
            EndpointAddress endpoint = new EndpointAddress(ConfigurationManager.AppSettings["BRIDATO.Url.Vies"] ?? "http://ec.europa.eu/taxation_customs/vies/services/checkVatService");

            checkVatPortTypeClient oClient = new checkVatPortTypeClient(binding, endpoint);
            // pays and vat are passed by reference, so the call may rewrite them before they are
            // used below. The name and address come back through out parameters.
            oClient.checkVat(ref pays, ref vat, out isValid, out name, out address);

            if (isValid) {
                string[] values = address.Split('\n');


                InfoDossier odsNew = new InfoDossier();
                if (pays == "FR") {

                    // For France the first two digits are the key, so dropping them leaves the
                    // SIREN: 32123456789 gives 123456789.
                    odsNew.SIREN = vat.Substring(2).Replace(" ", "");

                }
                // The address is split on newlines, and 2 to 4 lines are handled. The last line
                // holds a five-character postal code followed by the town, so it must be at least
                // five characters long. Any other line count leaves the address fields and
                // RaisonSociale unset.
                switch (values.Length) {
                    case 2:
                        odsNew.Adr_Libelle = values[0];
                        odsNew.CodePostal = values[1].Substring(0, 5).Replace(" ", "");
                        odsNew.Ville = values[1].Substring(5).Trim();
                        odsNew.RaisonSociale = name;
                        break;
                    case 3:
                        odsNew.Adr_Libelle = values[0];
                        odsNew.Adr_Complement = values[1];
                        odsNew.CodePostal = values[2].Substring(0, 5).Replace(" ", "");
                        odsNew.Ville = values[2].Substring(5).Trim();
                        odsNew.RaisonSociale = name;
                        break;
                    case 4:
                        odsNew.Adr_Libelle = values[0];
                        odsNew.Adr_Complement = values[1];
                        odsNew.Adr_Hameau = values[2];
                        odsNew.CodePostal = values[3].Substring(0, 5).Replace(" ", "");
                        odsNew.Ville = values[3].Substring(5).Trim();
                        odsNew.RaisonSociale = name;
                        break;

                }


                // Num_IntraCom is the caller's input without spaces, not the value returned by the
                // service.
                odsNew.Num_IntraCom = VAT.Replace(" ", "");
                return odsNew;
            }
            // An invalid number gives null rather than an exception.
            return null;
        }

        /// <summary>
        /// Searches the registry. Throws BRIDATOException on no result or on any error. Returns
        /// null only on a non-200 response without an exception.
        /// </summary>
        private static InfoDossier[] RecupAdresse(Filtre oFiltre) {
            // The ConstruitFiltre output is escaped with Uri.EscapeDataString, so its quotes,
            // spaces and = signs arrive intact in the q parameter after dataset=sirene_v3.
            string urlINSEE = "";

            // The BRIDATO.Url.Sirene setting points the search elsewhere (a stand-in for runs and tests).
            urlINSEE = (ConfigurationManager.AppSettings["BRIDATO.Url.Sirene"] ?? "https://public.opendatasoft.com/api/records/1.0/search/") + "?dataset=sirene_v3&q=" + Uri.EscapeDataString(ConstruitFiltre(oFiltre));

            var request = (HttpWebRequest)WebRequest.Create(urlINSEE);
            // Same TLS 1.2 probe as the mail constructor. The setting is process-wide and applies
            // to connections opened afterwards.
            if (Enum.IsDefined(typeof(SecurityProtocolType), 0x00000C00)) {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Xamance, "passage en TLS 1.2");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            else {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Xamance, "passage en TLS 1.0");
            }
            // The request actually sent is the one created here, after the protocol choice.
            request = (HttpWebRequest)WebRequest.Create(urlINSEE);

            request.Method = "GET";
            request.ContentType = "application/json;charset=UTF-8";
            // The system proxy is set explicitly only when it carries credentials, and those
            // credentials are also given to the request.
            var proxy = System.Net.WebRequest.GetSystemWebProxy();
            if (proxy.Credentials != null) {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Xamance, "Proxy en place sur le poste client");
                request.Proxy = proxy;
                request.Credentials = proxy.Credentials;
            }

            // The request is sent as HTTP/1.0.
            request.ProtocolVersion = Version.Parse("1.0");
            try {
                using (var response = request.GetResponse() as HttpWebResponse) {
                    if (response.StatusCode == HttpStatusCode.OK) {
                        using (var streamReader = new StreamReader(response.GetResponseStream())) {
                            string strReponse = streamReader.ReadToEnd();
                            RootObject oRootObject = JsonConvert.DeserializeObject<RootObject>(strReponse);
                            // A null body, a missing records list or zero records all count as not
                            // found. The exception thrown for that is caught just below and
                            // rewrapped with the same message.
                            if (oRootObject != null && oRootObject.records != null && oRootObject.records.Count > 0) {
                                // Each record goes through NoyauVersDossier, then the results are
                                // sorted by Siege text in descending order. The sort is stable, so
                                // records with equal Siege keep their response order, and null
                                // Siege values come last.
                                return oRootObject.records.Select(T => {
                                    return InfoDossier.NoyauVersDossier(T.fields);
                                }).OrderByDescending(T => T.Siege).ToArray();
                            } else {
                                throw new BRIDATOException("Siren/Siret non trouvé.");
                            }
                        }
                    }
                }
            } catch (WebException ew) {
                // When the server sent an error body, the caller sees the API's own error message.
                string err = RecupErrWeb(ew);
                throw new BRIDATOException(err);
            } catch (Exception e) {
                throw new BRIDATOException(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Reads the error response body and returns its JSON error property, so that body must
        /// deserialize to Err. When there is no response, as with a connection failure, the
        /// exception message is returned instead.
        /// </summary>
        private static string RecupErrWeb(WebException e) {
            
            var response = e.Response;
            if (response != null) {
                using (var stream = response.GetResponseStream()) {
                    string strReponse = new StreamReader(stream).ReadToEnd();
                    return JsonConvert.DeserializeObject<Err>(strReponse).error;
                }
            } else {
                return e.Message;
            }            
                                    
        }

        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        public enum Type_Info {
            Siren = 1,
            Siret = 2,
            RSO=3,
            TVA=4
        }

        /// <summary>
        /// One record's fields, named after the dataset's JSON keys. Json.NET fills properties by
        /// name, so renaming a property beyond letter case leaves it empty.
        /// datederniertraitementetablissement is the only DateTime here; the other dates stay
        /// strings, and WebToNoyau parses some of them.
        /// </summary>
        internal class Fields {
            public List<double> geolocetablissement { get; set; }
            public string siretsiegeunitelegale { get; set; }
            public string sexeunitelegale { get; set; }
            public string prenom1unitelegale { get; set; }
            public string nomunitelegale { get; set; }
            public string soussectionetablissement { get; set; }
            public string activiteprincipaleunitelegale { get; set; }
            public string adresseetablissement { get; set; }
            public string groupeunitelegale { get; set; }
            public string classeetablissement { get; set; }
            public string datedebutunitelegale { get; set; }
            public string denominationunitelegale { get; set; }
            public string activiteprincipaleetablissement { get; set; }
            public DateTime datederniertraitementetablissement { get; set; }
            public string siren { get; set; }
            public string complementadresseetablissement { get; set; }
            public string complementadresse2etablissement { get; set; }
            public string libellecedexetablissement { get; set; }
            public string categorieentreprise { get; set; }
            public string codecedexetablissement { get; set; }
            public string naturejuridiqueunitelegale { get; set; }
            public string statutdiffusionunitelegale { get; set; }
            public string datecreationunitelegale { get; set; }
            public string l1_adressage_unitelegale { get; set; }
            public string nomenclatureactiviteprincipaleetablissement { get; set; }
            public string numerovoieetablissement { get; set; }
            public string divisionunitelegale { get; set; }
            public string typevoieetablissement { get; set; }
            public string indicerepetitionetablissement { get; set; }
            public string nic { get; set; }
            public string siret { get; set; }
            public string nicsiegeunitelegale { get; set; }
            public string libellevoieetablissement { get; set; }
            public string etatadministratifetablissement { get; set; }
            public string groupeetablissement { get; set; }
            public string sectionunitelegale { get; set; }
            public string codearrondissementetablissement { get; set; }
            public string departementetablissement { get; set; }
            public string sectionetablissement { get; set; }
            public string etatadministratifunitelegale { get; set; }
            public string categoriejuridiqueunitelegale { get; set; }
            public string codeepcietablissement { get; set; }
            public string etablissementsiege { get; set; }
            public string codecommuneetablissement { get; set; }
            public string regionetablissement { get; set; }
            public string economiesocialesolidaireunitelegale { get; set; }
            public string nomenclatureactiviteprincipaleunitelegale { get; set; }
            public string coderegionetablissement { get; set; }
            public string datecreationetablissement { get; set; }
            public string caractereemployeuretablissement { get; set; }
            public string soussectionunitelegale { get; set; }
            public string epcietablissement { get; set; }
            public string libellecommuneetablissement { get; set; }
            public string caractereemployeurunitelegale { get; set; }
            public string statutdiffusionetablissement { get; set; }
            public string codepostaletablissement { get; set; }
            public string datederniertraitementunitelegale { get; set; }
            public string datedebutetablissement { get; set; }
            public string classeunitelegale { get; set; }
            public string divisionetablissement { get; set; }
            public string codedepartementetablissement { get; set; }
        }

        /// <summary>
        /// Geometry of a record as sent in the JSON: a type name and a coordinate list.
        /// </summary>
        internal class Geometry {
            public string type { get; set; }
            public List<double> coordinates { get; set; }
        }

        /// <summary>
        /// One search hit; RecupAdresse reads only its fields property.
        /// </summary>
        internal class Record {
            public string datasetid { get; set; }
            public string recordid { get; set; }
            public Fields fields { get; set; }
            public Geometry geometry { get; set; }
            public DateTime record_timestamp { get; set; }
        }

        /// <summary>
        /// Top level of the search response: nhits is the match count and records the hits
        /// returned.
        /// </summary>
        internal class RootObject {
            public int nhits { get; set; }
            public Parameters parameters { get; set; }
            public List<Record> records { get; set; }
        }

    }
}
