/*
 * An empty class with only a parameterless constructor and no data.
 */
namespace ProxyWdl.ArbreWindev
{
    public class AfficheArbreTotalEventArg
    {
        public AfficheArbreTotalEventArg()
        {
        }
    }
}
