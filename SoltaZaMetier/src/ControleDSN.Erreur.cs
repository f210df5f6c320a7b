/*
 * Picks out which records an anomaly found while checking a DSN file refers to. Erreur holds the
 * current anomaly in shared static fields, so they must be set before the filters are called.
 * TrouverObjetsErreur first keeps the records that match the anomaly's value, then falls back to
 * FiltreEntiteSurBloc, which uses the other rubrics of the block at Erreur.NumLigne.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO;
using BRIDATO.SQL;
using Bridato.UtilsDivers;
using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;
using Microsoft.Win32;

namespace SoltaZa.Metier
{
	internal partial class ControleDSN
	{
		private struct Anomalie
		{
			public string LibErreur;

			public string Rubrique;

			public int NumLigne;

			public string Valeur;

			public string Categorie;

			public int TypeErreur;
		}

		private static class Erreur
		{
			public static long IdDsn = 0L;

			public static BRIDATOEnrDeclaration_salarie DeclarationSalarie = null;

			public static BRIDATOEnrDeclaration_contrat DeclarationContrat = null;

			public static BRIDATOEnrLigne_service LigneService = null;

			public static string LibErreur = "";

			public static string Rubrique = "";

			public static int NumLigne = 0;

			public static string Valeur = "";

			public static string Categorie = "";

			public static int TypeErreur = 0;

			public const string SousGroupeAbsent = "sous-groupe absent";

			public const string BlocAbsent = "bloc absent";

			public static void Raz()
			{
				DeclarationContrat = null;
				IdDsn = 0L;
				DeclarationSalarie = null;
				LibErreur = "";
				NumLigne = 0;
				Rubrique = "";
				Valeur = "";
				TypeErreur = 2;
			}
		}

		/// <summary>
		/// Set once when the type is initialized: 1 when User32.EstUtilisateurDistant(true) is
		/// true, otherwise 2.
		/// </summary>
		private static int maxNbAppelsMaj = User32.EstUtilisateurDistant(true) ? 1 : 2;

		/// <summary>
		/// The two uninstall keys share one path with a {0} format slot, and LocalMachine comes
		/// before CurrentUser in the array.
		/// </summary>
		private static readonly ValueTuple<RegistryHive, string>[] controleurRegistryLocations = new ValueTuple<RegistryHive, string>[2]
		{
			new ValueTuple<RegistryHive, string>(RegistryHive.LocalMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\DSN-CTL-{0}_is1"),
			new ValueTuple<RegistryHive, string>(RegistryHive.CurrentUser, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\DSN-CTL-{0}_is1")
		};

		public static readonly string controleurVersion = "V26R01";

		/// <summary>
		/// Lists of zero or one record come back unchanged. For example, with three records where
		/// two match Erreur.Valeur, the block filter runs on those two; if none match, it runs on
		/// all three.
		/// </summary>
		private IEnumerable<T> TrouverObjetsErreur<T>(IEnumerable<T> liste, DsnControle controle, Dsn dsn) where T : BRIDATOEnr
		{
			if (liste.Count() <= 1)
			{
				return liste;
			}

			var enumerable = ListePourValeurDsn(liste, controle, Erreur.Valeur, dsn);
			if (enumerable.Count() == 1)
			{
				return enumerable;
			}

			if (enumerable.Count() == 0)
			{
				enumerable = FiltreEntiteSurBloc(liste, dsn);
			}
			else
			{
				enumerable = FiltreEntiteSurBloc(enumerable, dsn);
			}

			return enumerable;
		}

		private IEnumerable<T> FiltreEntiteSurBloc<T>(IEnumerable<T> listeEntites, Dsn dsn) where T : BRIDATOEnr
		{
			if (listeEntites.Count() <= 1)
			{
				return listeEntites;
			}

			// Erreur.Rubrique is skipped because its value was already used by
			// TrouverObjetsErreur. Each other rubric narrows the list in turn, and the loop
			// returns as soon as one or no record remains.
			var blocDsn = lignesDsnDuFichier.TrouverBlocLigne(Erreur.NumLigne);
			IEnumerable<T> enumerable = listeEntites;
			foreach (var kvp in blocDsn.Rubriques)
			{
				if (kvp.Key != Erreur.Rubrique)
				{
					var controle = listeDsnControle.FirstOrDefault((DsnControle dc) => dc.Segment == kvp.Key);
					enumerable = ListePourValeurDsn(enumerable, controle, kvp.Value, dsn);
					if (enumerable.Count() <= 1)
					{
						return enumerable;
					}
				}
			}

			return enumerable;
		}
	}
}
