/*
 * Downloads text from a URL with WebClient and, when the text is not empty, reads it line by line
 * through BRIDATOFichierIni.BRIDATOMemoryStream. Vevent and Calendar hold only private fields.
 */
using System;
using System.Net;
using BRIDATO.Log;


namespace BRIDATO.Util
{
    public class BRIDATOIcs
    {

        public class Vevent
        {
            string UID;
            DateTime debut;
            DateTime fin;
            string objet;
            string description;
            string slieu;


        }
        public class Calendar
        {
            int iversion;
            string calandar;
            string name;
            string description;
            string timezone;
            Vevent[] events;
        }
        private Calendar mycalendar;
        public BRIDATOIcs() { }
        public BRIDATOIcs(string url)
        {
            string datas = "";
            using (WebClient client = new WebClient())
            {
                datas = client.DownloadString(url);


            }
            if(!string.IsNullOrEmpty(datas))
            {
                BRIDATOFichierIni.BRIDATOMemoryStream stream = new BRIDATOFichierIni.BRIDATOMemoryStream(datas);
                string ligne = stream.ReadLine();
                // The loop ends at the first null or empty line, so a blank line stops the reading
                // before the end of the data.
                while(!string.IsNullOrEmpty(ligne))
                {
                ligne = stream.ReadLine();
                }
            }


        }
    }


   

}
