/*
 * Publishes four events around each query: one before sending and one after, separately for reads
 * and writes, raised through the internal methods. Setting bLogRequetes to true attaches a file
 * logger to the two before-send events, and setting it to false detaches it. While logging is on,
 * each query is appended to sql.log in the user's Personal folder.
 */
using System;
using System.IO;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    public class BRIDATOLogRequete
    {
        private bool _bLogRequetes = false;
        public delegate void SQLRqLectureEnvoi (string  psRequete);
        public delegate void SQLRqLectureEnvoye (string  psRequete);
        public delegate void SQLRqEcritureEnvoi  (string  psRequete);
        public delegate void SQLRqEcritureEnvoye  (string  psRequete);

        public event SQLRqLectureEnvoi eveSQLRqLectureEnvoi;
        public event SQLRqLectureEnvoye eveSQLRqLectureEnvoye;
        public event SQLRqEcritureEnvoi eveSQLRqEcritureEnvoi;
        public event SQLRqEcritureEnvoye eveSQLRqEcritureEnvoye;

        internal  void requeteLectureEnvoi ( string psRequete)
        {
            // Raising is skipped when no handler is subscribed, so these methods can be called at
            // any time.
            if (eveSQLRqLectureEnvoi != null) eveSQLRqLectureEnvoi(psRequete);
        }

        internal void requeteLectureEnvoye (string psRequete)
        {
            if (eveSQLRqLectureEnvoye != null) eveSQLRqLectureEnvoye(psRequete);
        }

        internal void requeteEcritureEnvoi (string psRequete)
        {
            if (eveSQLRqEcritureEnvoi != null) eveSQLRqEcritureEnvoi(psRequete);
        }

        internal void requeteEcritureEnvoye (string psRequete)
        {
            if (eveSQLRqEcritureEnvoye != null) eveSQLRqEcritureEnvoye(psRequete);
        }

        public bool bLogRequetes
        {
            get { return _bLogRequetes; }
            set
            {
                // The change check keeps the logger subscribed at most once; setting true twice
                // without it would add the handler twice and write every query twice.
                if (value != _bLogRequetes)
                {
                    _bLogRequetes = value;
                    if (_bLogRequetes)
                    {
                        eveSQLRqEcritureEnvoi += logRequeteDansFichier;
                        eveSQLRqLectureEnvoi += logRequeteDansFichier;
                    }
                    else
                    {
                        eveSQLRqEcritureEnvoi -= logRequeteDansFichier;
                        eveSQLRqLectureEnvoi -= logRequeteDansFichier;
                    }

                }
            }
        }

        /// <summary>
        /// Opens the file in append mode on every call and writes two lines per query, each
        /// prefixed with the local time to hundredths of a second.
        /// </summary>
        private void logRequeteDansFichier(string psRequete)
        {
            String source = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "sql.log");
            StreamWriter sw = new StreamWriter(source,true);
            string date = DateTime.Now.ToString("dd/MM/yy - HH:mm:ss:ff");
            sw.WriteLine(date + " # SQL .NET \r\n"+date+" : "+psRequete);
            sw.Close();
        }

    }
}
