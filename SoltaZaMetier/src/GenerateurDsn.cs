/*
 * Turns a set of DSN declarations into output files and returns the names the generators report,
 * joined with ';'. Phase 2 items go to an instance of GenerateurDsnPhase2, and phase 3 items go to
 * the static GenerateurDsnPhase3. Each item gets its own file, or items are grouped by deposit
 * point and phase so that each group makes one file. The single-declaration overload sends its
 * item through the per-item path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Bridato.UtilsDivers;
using SoltaZa.Entites.Dossier;
using CyriNix;

namespace SoltaZa.Metier
{
	internal static class GenerateurDsn
	{
		public static string GenererFichiers(IMetierPaieAccesDonnees metierAccesDonnees, IEnumerable<Entites.Dossier.Dsn> dsns, string repertoire,
			bool envoiReel, string programme, string versionProgramme, bool enteteFixe, bool unFichierParDecl)
		{
			string lsNomFichier = "";

			// With fewer than two items, grouping gains nothing, so the per-item path is taken. An
			// empty sequence gives "".
			if ((unFichierParDecl == true) || (dsns.Count() < 2))
			{
				foreach (Entites.Dossier.Dsn dsn in dsns)
				{
					// A phase other than 2 or 3 throws here, after the files for earlier items
					// have already been written.
					switch (dsn.Phase)
					{
						case 2: lsNomFichier += ";" + new GenerateurDsnPhase2(metierAccesDonnees).GenererFichier(new List<Entites.Dossier.Dsn> { dsn }, repertoire, envoiReel, dsn.Depot, enteteFixe, programme, versionProgramme); break;
						case 3: lsNomFichier += ";" + GenerateurDsnPhase3.GenererFichier(metierAccesDonnees, new List<Entites.Dossier.Dsn> { dsn }, repertoire, envoiReel, dsn.Depot, enteteFixe, programme, versionProgramme); break;
						default: throw new Exception(string.Format("La phase {0} n'est pas gérée !", dsn.Phase));
					}
				}
			}
			else
			{
				List<Entites.Dossier.Dsn> laPhase2Depot01 = new List<Entites.Dossier.Dsn>();
				List<Entites.Dossier.Dsn> laPhase2Depot02 = new List<Entites.Dossier.Dsn>();
				List<Entites.Dossier.Dsn> laPhase3Depot01 = new List<Entites.Dossier.Dsn>();
				List<Entites.Dossier.Dsn> laPhase3Depot02 = new List<Entites.Dossier.Dsn>();
				// Every item is sorted before any file is generated, so a bad phase or deposit
				// point throws before anything is written.
				foreach(Entites.Dossier.Dsn dsn in dsns)
				{
					switch (dsn.Depot)
					{
						case "01": // Etablissement
							switch (dsn.Phase)
							{
								case 2: laPhase2Depot01.Add(dsn); break;
								case 3: laPhase3Depot01.Add(dsn); break;
								default: throw new Exception(string.Format("La phase {0} n'est pas gérée !", dsn.Phase));
							}
							break;
						case "02": // Siege
							switch (dsn.Phase)
							{
								case 2: laPhase2Depot02.Add(dsn); break;
								case 3: laPhase3Depot02.Add(dsn); break;
								default: throw new Exception(string.Format("La phase {0} n'est pas gérée !", dsn.Phase));
							}
							break;
						default: throw new Exception(string.Format(string.Format("\"{0}\" n'est pas un point de dépôt valide.", dsn.Depot)));
					}
				}
				// Files come out in a fixed order whatever the input order: phase 2 then phase 3
				// for "01", then the same for "02". Empty groups produce no file.
				if(laPhase2Depot01.Any() == true)
				{
					lsNomFichier += ";" + new GenerateurDsnPhase2(metierAccesDonnees).GenererFichier(laPhase2Depot01, repertoire, envoiReel, "01", enteteFixe, programme, versionProgramme);
				}	
				if (laPhase3Depot01.Any() == true)
				{
					lsNomFichier += ";" + GenerateurDsnPhase3.GenererFichier(metierAccesDonnees, laPhase3Depot01, repertoire, envoiReel, "01", enteteFixe, programme, versionProgramme);
				}
				if (laPhase2Depot02.Any() == true)
				{
					lsNomFichier += ";" + new GenerateurDsnPhase2(metierAccesDonnees).GenererFichier(laPhase2Depot02, repertoire, envoiReel, "02", enteteFixe, programme, versionProgramme);
				}
				if (laPhase3Depot02.Any() == true)
				{
					lsNomFichier += ";" + GenerateurDsnPhase3.GenererFichier(metierAccesDonnees, laPhase3Depot02, repertoire, envoiReel, "02", enteteFixe, programme, versionProgramme);
				}
			}
			// Each name was added with a ';' in front, so ";a;b" becomes "a;b".
			return lsNomFichier.TrimStart(';');
		}

		/// <summary>
		/// Forces one file per declaration, and enteteFixe defaults to false.
		/// </summary>
		public static string GenererFichier(IMetierPaieAccesDonnees metierAccesDonnees, Entites.Dossier.Dsn dsn, string repertoire, 
			bool envoiReel, string programme, string versionProgramme,
			bool enteteFixe = false)
		{
			return GenererFichiers(metierAccesDonnees, new Entites.Dossier.Dsn[] { dsn }, repertoire, envoiReel, programme, versionProgramme, enteteFixe, true);
		}
	}
}
