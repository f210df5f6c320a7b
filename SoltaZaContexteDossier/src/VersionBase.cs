using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Version actuelle de la structure de la base de données
	/// </summary>
    public class VersionBase
    {
        /// <summary>
        /// Structure version of the database; raise it whenever the stored tables change shape.
        /// </summary>
        public const int CurrentVersion = 46;
    }
}
