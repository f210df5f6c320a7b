/*
 * Base for the proxies: it holds the client connection cnx, opened by Connect, and forwards
 * library log messages to subscribers of evetrace. The constructor assigns the global log callback
 * to this instance's logErreur, which replaces any earlier handler. Derived constructors that use
 * += then add their own handler to it. SetAdrId and Log use cnx directly, so Connect must have
 * been called first.
 */
using BRIDATO.DiaClient.Metier;

using BRIDATO.Log;

namespace ProxyWdl
{
    /// <summary>
    /// Classe de base pour le proxy
    /// </summary>
    public class ProxyBase
    {
        internal BRIDATOBddDiaClientCnx cnx;

        public string errDernierMessageErreur
        {
            get;
            protected set;
        }

        public ProxyBase()
        {
            BRIDATOLog.callbackLog = new BRIDATOLog.ecritLog(logErreur);
        }


        protected bool Connect(string psUser, string psPass, string psServeur, string psBase, bool vueSecurite=false)
        {
            // Clears any earlier message so that only this attempt's exception text remains.
            errDernierMessageErreur = "";

            cnx = new BRIDATOBddDiaClientCnx();
            // Reconnection handling, maintenance handling and the security view are all set before
            // Connect is called on the connection.
            cnx.bgereReconnection = true;
            cnx.desactiveGestionMaintenance();

            if (!vueSecurite)
            {
                cnx.desactiveCreationVueSecurité();
            }
            
            bool bconnecte = false;
            try
            {
                // A thrown exception is turned into false with its message kept, so callers only
                // need to test the return value.
                bconnecte = cnx.Connect(psUser, psPass, psServeur, psBase, true);

            }
            catch (System.Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                bconnecte = false;
            }

            return bconnecte;
        }

        public delegate void eveTrace(string trace);
        public event eveTrace evetrace;

        public void SetAdrId(long adrid)
        {
            // Switches the current dossier on the open connection.
            cnx.changeDossierCourant(adrid);
        }

        private void logErreur(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (evetrace != null)
            {
                // Messages tagged Aucun_metier are dropped; the others are formatted with their
                // business area and class.
                if (metier != BRIDATOEnumLogMetier.Aucun_metier)
                {
                    string strace = "PoxyWDL -  Metier : " + metier.ToString() + " - Classe : " + classe.ToString() + " - Message :" + message;
                    evetrace(strace);
                }
            }

        }

        internal void Trace(string message)
        {
            if (evetrace != null)
            {
                // Gives internal messages the same prefix as forwarded log messages.
                evetrace("PoxyWDL - " + message);
            }
        }
        
        public void Log (bool blog)
        {
            // Turns SQL query logging on or off on the connection's SQL events.
            cnx.evenementsSQL.bLogRequetes = blog;
   
        }

        public bool isConnecte()
        {
            if (cnx == null)
                return false;

            // A cnx that was never created counts as not connected.
            return cnx.isConnecte();
        }

        public void Quit()
        {
            if (cnx != null)
                cnx.Deconnect();
        }

    }
}
