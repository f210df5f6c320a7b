using System;

namespace BRIDATO.Util
{
    /// <summary>
    /// Classe de conversion et de validation de dates au format chaîne.
    /// </summary>
    public class BRIDATODate
    {
        /// <summary>
        /// format de la date non heure
        /// </summary>
        public enum Format
        {
            ///<summary>année sur 4 positions</summary>
            AAAA, 
            ///<summary>année, mois sur 6 positions</summary>
            AAAAMM, 
            ///<summary>année mois jour sur 8 positions</summary>
            AAAAMMJJ, 
            /// <summary>année sur 2 positions</summary>
            AAMMJJ, 
            /// <summary>date avec heure année mois jour heure</summary>
            AAAAMMJJHH, 
            /// <summary>année mois jour heure minute</summary>
            AAAAMMJJHHMM,
            ///<summary>année mois jour heure minute seconde </summary>
            AAAAMMJJHHMMSS,
            ///<summary>heure minute </summary>
            HHMM,
            ///<summary>heure minute seconde </summary>
            HHMMSS,
            /// <summary>
            /// aaaa-mm-jj
            /// </summary>
            TIME_STAMP,
            ///<summary>jour mois année</summary>
            JJMMAAAA,
            /// <summary>jour mois année sur deux positions</summary>
            JJMMAA,
            /// <summary>mois année</summary>
            MMAAAA,
            /// <summary>date iso</summary>
            ISO,
            // Other names that the parts use for the 8-character yyyyMMdd strings of their date
            // columns, and for the yyyyMMddHHmm ones.
            YYYYMMDD = AAAAMMJJ, JJ_MM_AAAA = AAAAMMJJ, SQL = AAAAMMJJ, DDMMYYYY = AAAAMMJJ, Date8 = AAAAMMJJ,
            DDSMMSYYYY = AAAAMMJJ, DateSQL = AAAAMMJJ, FORMAT_AAAAMMJJ = AAAAMMJJ, DATE_YYYYMMDD = AAAAMMJJ,
            JJMMAAAAsansSlash = AAAAMMJJ, yyyyMMdd = AAAAMMJJ, DATE_8 = AAAAMMJJ, DDMMAA = AAAAMMJJ,
            ISO_8601 = AAAAMMJJ, JJMMAAAA_avec_separateur = AAAAMMJJ, SANS_TIRET = AAAAMMJJ, jj_mm_aaaa = AAAAMMJJ,
            shortDate = AAAAMMJJ, MYSQL = AAAAMMJJ,
            YYYYMMDD_HH24MI = AAAAMMJJHHMM, AAAAMMJJ_HHMM = AAAAMMJJHHMM,
        };

        /// <summary>
        /// convertit une date en nullable date  (si la chaine est vide on renvoi null => date nul)
        /// </summary>
        /// <param name="sDate">la chaine de caractere a convertir</param>
        /// <param name="format">le format de la chaine interne</param>
        /// <returns></returns>
        public static DateTime? DateChaineVersDateTimeNullable(string sDate, Format format = Format.AAAAMMJJ)
        {
            return string.IsNullOrEmpty(sDate) ? (DateTime?)null : DateChaineVersDateTime(sDate, format);
        }

        /// <summary>
        /// convertit une date au format unix en date BRIDATO ( à l'heure locale)
        /// </summary>
        /// <param name="unixTimeStamp">date unix a convertir</param>
        /// <returns></returns>
        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            // Unix timestamp is seconds past epoch
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;
        }

		/// <summary>
		/// Convertit une chaÃ®ne de caractÃ¨res en une date.
		/// </summary>
		/// <param name="sDate">Chaine Ã  convertir</param>
        /// <param name="format">Format de la chaÃ®ne de caractÃ¨res</param>
		public static DateTime DateChaineVersDateTime(string sDate, Format format = Format.AAAAMMJJ)
		{
			DateTime dt;
			switch (format)
			{
                case BRIDATODate.Format.HHMM:
                    dt = DateChaineVersDateTime("19700101" + sDate + "00", Format.AAAAMMJJHHMMSS );
                    break;
                case BRIDATODate.Format.AAAA:
					sDate += "0101";
					return DateChaineVersDateTime(sDate, Format.AAAAMMJJ);
					
				case BRIDATODate.Format.AAAAMM:
					sDate+="01";
					return DateChaineVersDateTime(sDate, Format.AAAAMMJJ);
				case BRIDATODate.Format.AAAAMMJJ:
					try
					{
						int annee = Convert.ToInt32(sDate.Substring(0,4));
						int mois = Convert.ToInt32(sDate.Substring(4,2));
						int jour = Convert.ToInt32(sDate.Substring(6,2));
						dt = new DateTime(annee,mois,jour);
					}
					catch( System.ArgumentOutOfRangeException ) 
					{
                        throw new BRIDATOException("Format de date AAAAMMJJ incorrect (" + sDate + ")");
					}
				
					break;
				case BRIDATODate.Format.AAMMJJ:
					try
					{
						int annee = 2000 + Convert.ToInt32(sDate.Substring(0,2));
						int mois = Convert.ToInt32(sDate.Substring(2,2));
						int jour = Convert.ToInt32(sDate.Substring(4,2));
						dt = new DateTime(annee,mois,jour);
					}
					catch( System.ArgumentOutOfRangeException ) 
					{
                        throw new BRIDATOException("Format de date AAAAMMJJ incorrect (" + sDate + ")");
					}
				
					break;
				case BRIDATODate.Format.AAAAMMJJHH:
					try
					{
						int annee = Convert.ToInt32(sDate.Substring(0,4));
						int mois = Convert.ToInt32(sDate.Substring(4,2));
						int jour = Convert.ToInt32(sDate.Substring(6,2));
						int heure = Convert.ToInt32(sDate.Substring(8,2));
						dt = new DateTime(annee,mois,jour,heure,0,0);
					}
					catch( System.ArgumentOutOfRangeException ) 
					{
                        throw new BRIDATOException("Format de date AAAAMMJJHH incorrect (" + sDate + ")");
					}
					break;
				case BRIDATODate.Format.AAAAMMJJHHMM:
					try
					{
						int annee = Convert.ToInt32(sDate.Substring(0,4));
						int mois = Convert.ToInt32(sDate.Substring(4,2));
						int jour = Convert.ToInt32(sDate.Substring(6,2));
						int heure = Convert.ToInt32(sDate.Substring(8,2));
                        int minute = Convert.ToInt32(sDate.Substring(10, 2));
                        dt = new DateTime(annee, mois, jour, heure, minute, 0);
					}
					catch( System.ArgumentOutOfRangeException ) 
					{
                        throw new BRIDATOException("Format de date AAAAMMJJHHMM incorrect (" + sDate + ")");
					}
					break;
				case BRIDATODate.Format.AAAAMMJJHHMMSS:
					try
					{
						int annee = Convert.ToInt32(sDate.Substring(0,4));
						int mois = Convert.ToInt32(sDate.Substring(4,2));
						int jour = Convert.ToInt32(sDate.Substring(6,2));
						int heure = Convert.ToInt32(sDate.Substring(8,2));
						int minute = Convert.ToInt32(sDate.Substring(10,2));
						int seconde = Convert.ToInt32(sDate.Substring(12,2));
						dt = new DateTime(annee,mois,jour,heure,minute,seconde);
					}
					catch( System.ArgumentOutOfRangeException ) 
					{
                        throw new BRIDATOException("Format de date AAAAMMJJHHMMSS incorrect (" + sDate + ")");
					}
					break;
				
				case BRIDATODate.Format.JJMMAAAA:
					int iannee = Convert.ToInt32(sDate.Substring(4,4));
					int imois = Convert.ToInt32(sDate.Substring(2,2));
					int ijour = Convert.ToInt32(sDate.Substring(0,2));
					dt = new DateTime(iannee, imois, ijour,0,0,0);
					break;
				case BRIDATODate.Format.JJMMAA:
					int ianneeaa = Convert.ToInt32("20"+sDate.Substring(4,2));
					int imoisaa = Convert.ToInt32(sDate.Substring(2,2));
					int ijouraa = Convert.ToInt32(sDate.Substring(0,2));
					dt = new DateTime(ianneeaa, imoisaa, ijouraa ,0,0,0);
					break;
                case BRIDATODate.Format.MMAAAA:
                    int ianneeaaa = Convert.ToInt32(sDate.Substring(2, 4));
                    int imoisaaa = Convert.ToInt32(sDate.Substring(0, 2));
                    dt = new DateTime(ianneeaaa,imoisaaa,1, 0, 0, 0);
                    break;
				default:
					throw new BRIDATOException("Format de date inconnue ou non autorisé.");
			}
			return dt;
		}


        /// <summary>
        /// Convertit une date en une chaine de caractères BRIDATO.
        /// </summary>
        /// <param name="date">La date à convertir</param>
        /// <param name="format">Le format de la chaine de caractères</param>
        public static string DateTimeVersDateChaine(DateTime date, Format format = Format.AAAAMMJJ)
		{			
			string sDateTmp = date.ToString("u");			
			sDateTmp = sDateTmp.Replace("-","");
			sDateTmp = sDateTmp.Replace(":","");
			sDateTmp = sDateTmp.Replace(" ","");
			switch (format)			
			{
                case BRIDATODate.Format.AAAA:
					sDateTmp = sDateTmp.Substring(0,4);
					break;
				case BRIDATODate.Format.AAAAMM:
					sDateTmp = sDateTmp.Substring(0,6);
					break;
				case BRIDATODate.Format.AAAAMMJJ:
					sDateTmp = sDateTmp.Substring(0,8);
					break;
				case BRIDATODate.Format.AAAAMMJJHH:
					sDateTmp = sDateTmp.Substring(0,10);
					break;
				case BRIDATODate.Format.HHMM:
					sDateTmp = sDateTmp.Substring(8,4);
					break;
				case BRIDATODate.Format.HHMMSS:
					sDateTmp = sDateTmp.Substring(8,6);
					break;
				case BRIDATODate.Format.AAAAMMJJHHMM:
					sDateTmp = sDateTmp.Substring(0,12);
					break;
				case BRIDATODate.Format.AAAAMMJJHHMMSS:
					sDateTmp = sDateTmp.Substring(0,14);
					break;
                case BRIDATODate.Format.TIME_STAMP:
                    sDateTmp = sDateTmp.Substring(0, 4) + "-" + sDateTmp.Substring(4, 2) + "-"+ sDateTmp.Substring(6, 2)+" "+
                        sDateTmp.Substring(8, 2) + ":" + sDateTmp.Substring(10, 2) + ":" + sDateTmp.Substring(12, 2);
                    break;
				case BRIDATODate.Format.JJMMAAAA:
					sDateTmp = sDateTmp.Substring(6,2) + "/"+ sDateTmp.Substring(4,2) + "/"+sDateTmp.Substring(0,4);
					break;
                case BRIDATODate.Format.ISO:
                    sDateTmp =  date.ToString("yyyy-MM-ddTHH:mm:ss.fff");             
                    break;

				default:
					throw new BRIDATOException("Format de date inconnue.");
			}
			return sDateTmp;
		}

        /// <summary>
        /// Valide une date BRIDATO. Retourne true si la date est valide, False Si elle ne l'est pas.
        /// </summary>
        /// <param name="sDate">date à controler</param>
        /// <param name="format">format de la date</param>
        public static bool DateValide(string sDate, Format format = Format.AAAAMMJJ)
		{
			if (string.IsNullOrEmpty(sDate)) return false;

			//try les formats
			try
			{
				switch (format)
				{
                    case BRIDATODate.Format.AAAA:
						if (sDate.Length!=4) return false;
						sDate += "0101";
						break;					
					case BRIDATODate.Format.AAAAMM:
						if (sDate.Length!=6) return false;
						sDate+="01";
						break;
					case BRIDATODate.Format.AAAAMMJJ:
						if (sDate.Length!=8) return false;
						break;
					case BRIDATODate.Format.HHMM:
						return false;
					case BRIDATODate.Format.HHMMSS:
						return false;
					case BRIDATODate.Format.AAAAMMJJHHMMSS:
						if (sDate.Length!=14) return false;
						sDate = sDate.Substring(0,8);
						break;
					case BRIDATODate.Format.JJMMAAAA:
						sDate = sDate.Substring(4,4) + sDate.Substring(2,2) + sDate.Substring(0,2);
						break;
					case BRIDATODate.Format.JJMMAA:
						BRIDATODate.DateChaineVersDateTime(sDate,BRIDATODate.Format.JJMMAA);
						return true;                    
				}
				BRIDATODate.DateChaineVersDateTime(sDate,BRIDATODate.Format.AAAAMMJJ);
			}
			catch (Exception )
			{
				return false;
			}					
			return true;
		}

        /// <summary>
        /// retourne le jour de la semaine entre 1 (lundi)  et 7 (dimanche)
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int DateversJour(DateTime date)
        {
            if (date.DayOfWeek == DayOfWeek.Sunday)
            {
                return 7;
            }
            return (int)date.DayOfWeek;
        }

        /// <summary>
        /// Retourne le nombre absolu de jours depuis le 01.01.1800 (les futures années ne sont plus erronées)
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int DateversEntier(DateTime date)
        {
            int soustraction = Convert.ToInt32(Math.Floor((date - new DateTime(1800, 1, 1)).TotalDays));
            return soustraction + 1;
        }

        /// <summary>
        /// Converti un nombre absolu de jours depuis le 01.01.1800 (les futures années ne sont plus erronés) en une date
        /// </summary>
        /// <param name="inbjour"></param>
        /// <returns></returns>
        public static DateTime EntierversDate(double inbjour)
        {
            return new DateTime(1800, 1, 1).AddDays(inbjour - 1);
        }
    }



}
