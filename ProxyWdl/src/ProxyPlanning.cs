/*
 * Produces ICS text for one planning entry looked up by its id, through a BRIDATOMetierPlanning
 * created only when the constructor's connection succeeds.
 */
using BRIDATO.SQL;
using BRIDATO.DiaClient;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Gestion;

namespace ProxyWdl
{
    public class ProxyPlanning : ProxyBase
    {
        /// <summary>
        /// Left null when Connect returns false, which getICSFromPLAID checks first.
        /// </summary>
        private BRIDATOMetierPlanning metierplanning;

        public ProxyPlanning(string psUser, string psPass, string psServeur, string psBase)
        {
            if (Connect(psUser, psPass, psServeur, psBase,false))
            {
                this.metierplanning = new BRIDATOMetierPlanning(cnx);

            }


        }

        public string getICSFromPLAID(long plaid)
        {
            // Returns "" when the connection failed at construction or, just below, when no
            // planning has that id.
            if (this.metierplanning == null)
                return "";
            BRIDATOEnrPlanning myPlanning = metierplanning.recupPlanning(plaid);
            if (myPlanning == null)
                return "";

            // getICS takes an array, so the single entry is wrapped in a one-element array. The
            // second argument is passed as "".
            return metierplanning.getICS(new BRIDATOEnrPlanning[] { myPlanning },"");

           
        }






    }








}
