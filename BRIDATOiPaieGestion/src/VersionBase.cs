using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion {
    /// <summary>
    /// Instructions version d'un numero BRIDATO
    /// Le numero BRIDATO est composé du numero majeur :
    /// 2014 pour la version 14
    /// 2013 pour la version 13...
    /// 2012 pour la version 12... etc.
    /// 
    /// suivi du numéro de version mineur
    /// exemple 2013.2
    /// </summary>
    public class VersionBase {
        /// <summary>
        /// The minor number that follows the major number.
        /// </summary>
        public const int CurrentVersion = 21; /// numero mineur de la verison 22.2 par exemple
    }
}
