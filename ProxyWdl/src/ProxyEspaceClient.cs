/*
 * Opens a connection through ProxyBase, passing true as the last Connect argument, then exposes a
 * client-space update and a disconnect on that connection.
 */
using BRIDATO.Log;

namespace ProxyWdl
{
    public class ProxyEspaceClient : ProxyBase
    {
        public string errmsg = "";

        public ProxyEspaceClient(string psUser, string psPass, string psServeur, string psBase)
        {
            Connect(psUser, psPass, psServeur, psBase, true);
        }

        public void miseaJourEspaceClient()
        {
            cnx.majInfoDiaEspaceClient();
        }

        public void Quit()
        {
            if (cnx != null)
                cnx.Deconnect();
        }
    }
}
