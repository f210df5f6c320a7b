/*
 * Converts ChangementAdhesion entities to and from BRIDATOEnrChangement_adhesion records, using
 * the generic BRIDATOTable for storage. Each change is linked to a contract-caisse declaration
 * through idDcc. The select and delete helpers filter on that column, either for a single id or
 * for a list turned into an IN clause. Saving follows an Id-driven conversion, but the index
 * lookup here returns null, so the Id alone decides between creating and updating. Deletes remove
 * only rows of this table.
 */
using System;
using System.Collections.Generic;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableChangement_adhesion : BRIDATOTable<BRIDATOEnrChangement_adhesion>
	{
		public BRIDATOTableChangement_adhesion( BRIDATOBddCnx bddcnx ): base( bddcnx, false /*barchive*/ )
		{
		}

		public BRIDATOTableChangement_adhesion( BRIDATOBddCnx bddcnx, bool barchive=false ): base( bddcnx, barchive )
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrChangement_adhesion);
		}

		private BRIDATOEnrChangement_adhesion SelectUnEnregistrementParIndex( ChangementAdhesion c
			, bool enCache
			)
        {
			return null;
		}

		/// <summary>
		/// Records are returned sorted by idId, as a new array. Code typed as the base class still
		/// sees the unsorted set, because this property hides the base one.
		/// </summary>
		public new BRIDATOEnrChangement_adhesion[] enregistrements
		{
			get
            {
				return base.enregistrements.OrderBy( enr => enr.idId ).ToArray();
            }
		}

		/// <summary>
		/// The returned records are in idId order, not in input order.
		/// </summary>
		public virtual BRIDATOEnrChangement_adhesion[] SauvegardeEnregistrements( BRIDATOEnrChangement_adhesion[] enrs )
        {
			return base.SauvegardeEnregistrements( enrs ).OrderBy( enr => enr.idId ).ToArray();
        }

		private BRIDATOEnrChangement_adhesion[] RecupererTous()
        {
			this.recupAll();
			return this.enregistrements;
        }

		public ChangementAdhesion[] RecupererToutesEntites()
        {
			return EnrsToEntites( RecupererTous() );
        }

		public ChangementAdhesion[] Entites
        {
			get
            {
				return EnrsToEntites( this.enregistrements );
            }
        }

		/// <summary>
		/// A negative Id is not copied, so a new record keeps id 0. idDcc carries the link to the
		/// declaration.
		/// </summary>
		private void CopieEntiteToEnr( ChangementAdhesion entite, ref BRIDATOEnrChangement_adhesion enr )
        {
			if ( entite.Id >= 0 )
            {
				enr.idId = entite.Id;
			}
			enr.idDcc = entite.DeclarationContratCaisseId;
			enr.dDate = entite.Date;
			enr.sOrganisme = entite.Organisme;
			enr.sDelegataire = entite.Delegataire;
		}

		private static void CopieEnrToEntite( BRIDATOEnrChangement_adhesion enr, ref ChangementAdhesion entite )
        {
			entite.Id = enr.idId;
			entite.DeclarationContratCaisseId = enr.idDcc;
			entite.Date = enr.dDate;
			entite.Organisme = enr.sOrganisme;
			entite.Delegataire = enr.sDelegataire;
		}

		/// <summary>
		/// Because the index lookup returns null, an Id of zero or below always produces a new
		/// record with id 0. A positive Id is loaded by primary key, and the method throws if no
		/// row has that key.
		/// </summary>
		public BRIDATOEnrChangement_adhesion EntiteToEnr( ChangementAdhesion entite )
        {
			if ( entite == null )
            {
				return null;
			}

			BRIDATOEnrChangement_adhesion enr;

			if ( entite.Id < 0 )
            {
				enr = SelectUnEnregistrementParIndex( entite, false );

				if ( enr == null )
                {
					enr = new BRIDATOEnrChangement_adhesion {
						idId = 0
					};
                }
            }
			else if ( entite.Id == 0 )
            {
				enr = SelectUnEnregistrementParIndex( entite, false );

				if ( enr != null )
                {
					throw new Exception( string.Format( "ChangementAdhesion déjà existant(e) {0}" + Environment.NewLine
						+ "Impossible de créer un(e) ChangementAdhesion avec ces valeurs"
						, GetDetailsEnr( enr ) ) );
                }

				enr = new BRIDATOEnrChangement_adhesion {
					idId = 0
				};
            }
			else
            {
				enr = SelectUnEnregistrementParIndex( entite, false );

				if ( enr != null )
                {
					if ( enr.idId != entite.Id )
                    {
						throw new Exception( string.Format( "ChangementAdhesion déjà existant(e) {0}" + Environment.NewLine
							+ "Impossible de créer un(e) ChangementAdhesion avec ces valeurs"
							, GetDetailsEnr( enr ) ) );
                    }
                }
				else
                {
					enr = SelectUnEnregistrement( entite.Id );

					if ( enr == null )
                    {
						throw new Exception( string.Format( "ChangementAdhesion inexistant(e) {0}" + Environment.NewLine
							+ "Impossible de créer un(e) ChangementAdhesion avec ces valeurs"
							, GetDetailsEntite( entite ) ) );
                    }
                }
            }

			CopieEntiteToEnr( entite, ref enr );
			return enr;
        }

		/// <summary>
		/// This batch version calls recupAll first, then applies the same Id rules to each non-null
		/// entity. Positive Ids are still fetched one at a time through SelectUnEnregistrement.
		/// Null entities are dropped, so the output can be shorter than the input.
		/// </summary>
		public BRIDATOEnrChangement_adhesion[] EntiteToEnr( IEnumerable<ChangementAdhesion> entites )
        {
			this.recupAll();

			List<BRIDATOEnrChangement_adhesion> enrs = new List<BRIDATOEnrChangement_adhesion>();

			foreach ( ChangementAdhesion entite in entites )
            {
				if ( entite != null )
                {
					BRIDATOEnrChangement_adhesion enr;

					if ( entite.Id < 0 )
                    {
						enr = SelectUnEnregistrementParIndex( entite, true );

						if ( enr == null )
                        {
							enr = new BRIDATOEnrChangement_adhesion {
								idId = 0
							};
                        }
                    }
					else if ( entite.Id == 0 )
                    {
						enr = SelectUnEnregistrementParIndex( entite, true );

						if ( enr != null )
                        {
							throw new Exception( string.Format( "ChangementAdhesion déjà existant(e) {0}" + Environment.NewLine
								+ "Impossible de créer un(e) ChangementAdhesion avec ces valeurs"
								, GetDetailsEnr( enr ) ) );
                        }

						enr = new BRIDATOEnrChangement_adhesion {
							idId = 0
						};
                    }
					else
                    {
						enr = SelectUnEnregistrementParIndex( entite, true );

						if ( enr != null )
                        {
							if ( enr.idId != entite.Id )
                            {
								throw new Exception( string.Format( "ChangementAdhesion déjà existant(e) {0}" + Environment.NewLine
									+ "Impossible de créer un(e) ChangementAdhesion avec ces valeurs"
									, GetDetailsEnr( enr ) ) );
                            }
                        }
						else
                        {
							enr = SelectUnEnregistrement( entite.Id );

							if ( enr == null )
                            {
								throw new Exception( string.Format( "ChangementAdhesion inexistant(e) {0}" + Environment.NewLine
									+ "Impossible de créer un(e) ChangementAdhesion avec ces valeurs"
									, GetDetailsEntite( entite ) ) );
                            }
                        }
                    }

					CopieEntiteToEnr( entite, ref enr );

					enrs.Add( enr );
                }
            }

			return enrs.ToArray();
        }

		public static ChangementAdhesion EnrToEntite( BRIDATOEnrChangement_adhesion enr )
        {
			if ( enr == null )
            {
				return null;
			}

			ChangementAdhesion entite = new ChangementAdhesion();

			CopieEnrToEntite( enr, ref entite );

			return entite;
		}

		/// <summary>
		/// A null input record gives a null entry at the same index, so both arrays have the same
		/// length.
		/// </summary>
		public static ChangementAdhesion[] EnrsToEntites( IEnumerable<BRIDATOEnrChangement_adhesion> enrs )
        {
			List<ChangementAdhesion> entites = new List<ChangementAdhesion>();

			foreach ( BRIDATOEnrChangement_adhesion enr in enrs )
            {
				ChangementAdhesion entite = null;

				if ( enr != null )
                {
					entite = new ChangementAdhesion();

					CopieEnrToEntite( enr, ref entite );
				}

				entites.Add( entite );
            }

			return entites.ToArray();
		}

		public ChangementAdhesion SauvegardeEnregistrement( ChangementAdhesion entite )
        {
			if ( entite == null )
            {
				throw new Exception( "Impossible de sauvegarder une entité nulle." );
			}

			return EnrToEntite( base.SauvegardeEnregistrement( EntiteToEnr( entite ) ) );
		}

		/// <summary>
		/// The array overload sorts the saved records, so the returned entities are in idId order
		/// rather than input order.
		/// </summary>
		public ChangementAdhesion[] SauvegardeEnregistrements( IEnumerable<ChangementAdhesion> entites )
        {
			BRIDATOEnrChangement_adhesion[] enrs = EntiteToEnr( entites );

			return EnrsToEntites( SauvegardeEnregistrements( enrs ) );
		}

		public ChangementAdhesion SelectUneEntite( object clePrimaire )
        {
			return EnrToEntite( this.SelectUnEnregistrement( clePrimaire ) );
		}

		/// <summary>
		/// The select on idDcc replaces the loaded records, and this method returns them sorted by
		/// idId.
		/// </summary>
		public BRIDATOEnrChangement_adhesion[] SelectEnrsParDeclarationContratCaisseId( long declarationContratCaisseId )
		{
			base.SQLSelectEnregistrements( string.Format( "({0}={1})"
				, typeof(BRIDATOEnrChangement_adhesion).ChampPourRequete( nameof(BRIDATOEnrChangement_adhesion.idDcc) ), declarationContratCaisseId
				) );
			return this.enregistrements;
		}

		/// <summary>
		/// The IN list is built by putting a comma before each id and then dropping the first
		/// character. For ids 3 and 7, this gives ",3,7", then "3,7", so the condition is (column
		/// IN (3,7)). A null or empty list returns an empty array without running a query.
		/// </summary>
		public BRIDATOEnrChangement_adhesion[] SelectEnrsParDeclarationContratCaisseId( IEnumerable<long> idsLies )
		{
			if ( idsLies == null || idsLies.Count() == 0 )
            {
				return new BRIDATOEnrChangement_adhesion[ 0 ];
            }

			string valeurs = string.Empty;
			foreach ( long id in idsLies )
            {
				valeurs = valeurs + "," + id.ToString();
			}
			base.SQLSelectEnregistrements( string.Format( "({0} IN ({1}))"
				, typeof(BRIDATOEnrChangement_adhesion).ChampPourRequete( nameof(BRIDATOEnrChangement_adhesion.idDcc) ), valeurs.Substring( 1 ) ) );
			return this.enregistrements;
		}

		/// <summary>
		/// Both entity versions map the records from the matching select overload and keep its idId
		/// order.
		/// </summary>
		public ChangementAdhesion[] SelectEntitesParDeclarationContratCaisseId( IEnumerable<long> idsLies )
        {
			return EnrsToEntites( SelectEnrsParDeclarationContratCaisseId( idsLies ) );
		}

		public ChangementAdhesion[] SelectEntitesParDeclarationContratCaisseId( long declarationContratCaisseId )
        {
			return EnrsToEntites( SelectEnrsParDeclarationContratCaisseId( declarationContratCaisseId ) );
		}

		public override bool DeleteEnregistrement( BRIDATOEnrChangement_adhesion enregistrement	)
		{
			return base.DeleteEnregistrement( enregistrement );
		}

		/// <summary>
		/// Keys that are not long go through the primary-key select before the base delete. Long
		/// keys go straight to the base delete.
		/// </summary>
		public override bool DeleteEnregistrement( object clePrimaire )
		{
			if ( !( clePrimaire is long ) )
            {
				SelectUnEnregistrement( clePrimaire );
			}

			return base.DeleteEnregistrement( clePrimaire );
		}

		/// <summary>
		/// The rows matching the condition are selected before they are deleted, which replaces the
		/// loaded records with those rows.
		/// </summary>
		public override bool DeleteEnregistrements( string condition )
		{
			SQLSelectEnregistrements( condition );
			return base.DeleteEnregistrements( condition );
		}

		public override bool DeleteEnregistrements( BRIDATOEnrChangement_adhesion[] enregistrements )
		{
			// A null or empty array returns true, and nothing is deleted.
			if ( enregistrements == null || enregistrements.Count() == 0 )
            {
				return true;
			}

			return base.DeleteEnregistrements( enregistrements );
		}

		/// <summary>
		/// This resolves to the long overload, which deletes using an idId condition.
		/// </summary>
		public bool DeleteEnregistrement( ChangementAdhesion entite )
        {
			return DeleteEnregistrement( entite.Id );
		}

		public bool DeleteEnregistrement( long id )
		{
			string condition = string.Format( "({0}={1})"
				, typeof(BRIDATOEnrChangement_adhesion).ChampPourRequete( nameof(BRIDATOEnrChangement_adhesion.idId) ), id );
			return DeleteEnregistrements( condition );
		}

		/// <summary>
		/// Deletes every change linked to one declaration, using the condition-based delete.
		/// </summary>
		public bool DeleteParDeclarationContratCaisseId( long declarationContratCaisseId )
        {
			string condition = string.Format( "({0}={1})"
				, typeof(BRIDATOEnrChangement_adhesion).ChampPourRequete( nameof(BRIDATOEnrChangement_adhesion.idDcc) ), declarationContratCaisseId );
			return DeleteEnregistrements( condition );
		}

		/// <summary>
		/// The condition is built the same way as in the list select: ids 12 and 15 give (column IN
		/// (12,15)). A null or empty list counts as success and runs no query.
		/// </summary>
		public bool DeleteParDeclarationContratCaisseId( IEnumerable<long> idsLies )
        {
			if ( idsLies == null || idsLies.Count() == 0 )
            {
				return true;
			}

			string valeurs = string.Empty;
			foreach ( long id in idsLies )
            {
				valeurs = valeurs + "," + id.ToString();
			}
			string condition = string.Format( "({0} IN ({1}))"
				, typeof(BRIDATOEnrChangement_adhesion).ChampPourRequete( nameof(BRIDATOEnrChangement_adhesion.idDcc) ), valeurs.Substring( 1 ) );
			return DeleteEnregistrements( condition );
		}

		public string GetDetailsEntite( ChangementAdhesion entite )
        {
			return string.Empty;
		}

		public string GetDetailsEnr( BRIDATOEnrChangement_adhesion enr )
        {
			return string.Empty;
		}

    } // class BRIDATOTableChangement_adhesion

} // namespace SoltaZa.Contexte.Dossier
