/*
 * Converts Caisse entities to and from BRIDATOEnrCaisse records, using the generic BRIDATOTable to
 * load, save and delete them. Saving passes entities through EntiteToEnr, which looks at the
 * entity's Id and at the pair of OPS id and delegate to decide whether to reuse, create or refuse
 * a record. The base class then writes the records, and they are mapped back to entities. Reads
 * through this type return records sorted by idId. Every delete path first removes the linked
 * contract and OPS-parameter rows that carry the caisse id, then deletes the caisse rows.
 */
using System;
using System.Collections.Generic;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;
using System.Linq;

namespace SoltaZa.Contexte.Dossier
{
    public class BRIDATOTableCaisse : BRIDATOTable<BRIDATOEnrCaisse>
	{
		/// <summary>
		/// The linked tables are created on first use and kept. The getters below rebuild them
		/// whenever this table's connection has changed, so the linked deletes run on the same
		/// connection as the caisse delete.
		/// </summary>
		private BRIDATOTableContrat_caisse tableContratCaisseLiee;
		private BRIDATOTableParametrage_ops tableParametrageOpsLiee;

		public BRIDATOTableCaisse( BRIDATOBddCnx bddcnx ): base( bddcnx, false /*barchive*/ )
		{
		}

		public BRIDATOTableCaisse( BRIDATOBddCnx bddcnx, bool barchive=false ): base( bddcnx, barchive )
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrCaisse);
		}

		private BRIDATOTableContrat_caisse TableContratCaisseLiee
        {
			get
            {
				if ( tableContratCaisseLiee == null || tableContratCaisseLiee.getCnx() != this.cnx )
                {
					tableContratCaisseLiee = new BRIDATOTableContrat_caisse( this.cnx );
                }
				return tableContratCaisseLiee;
            }
        }

		private BRIDATOTableParametrage_ops TableParametrageOpsLiee
        {
			get
            {
				if ( tableParametrageOpsLiee == null || tableParametrageOpsLiee.getCnx() != this.cnx )
                {
					tableParametrageOpsLiee = new BRIDATOTableParametrage_ops( this.cnx );
                }
				return tableParametrageOpsLiee;
            }
        }

		/// <summary>
		/// This hides the base property instead of overriding it, so code typed as the base class
		/// still sees the unsorted set. Through this type, the property returns a new array ordered
		/// by idId.
		/// </summary>
		public new BRIDATOEnrCaisse[] enregistrements
		{
			get
            {
				return base.enregistrements.OrderBy( enr => enr.idId ).ToArray();
            }
		}

		/// <summary>
		/// Saved records come back sorted by idId, not in the order they were given.
		/// </summary>
		public virtual BRIDATOEnrCaisse[] SauvegardeEnregistrements( BRIDATOEnrCaisse[] enrs )
        {
			return base.SauvegardeEnregistrements( enrs ).OrderBy( enr => enr.idId ).ToArray();
        }

		/// <summary>
		/// recupAll reloads the whole table, so the result reflects the database rather than
		/// whatever the last select left loaded.
		/// </summary>
		private BRIDATOEnrCaisse[] RecupererTous()
        {
			this.recupAll();
			return this.enregistrements;
        }

		public Caisse[] RecupererToutesEntites()
        {
			return EnrsToEntites( RecupererTous() );
        }

		public Caisse[] Entites
        {
			get
            {
				return EnrsToEntites( this.enregistrements );
            }
        }

		/// <summary>
		/// A negative entity Id is not copied, so the record keeps its existing id: the matched
		/// record's id, or 0 for a new one. The record setters turn null into empty and truncate
		/// strings. For example, a 120-character Libelle is stored as its first 100 characters.
		/// </summary>
		private void CopieEntiteToEnr( Caisse entite, ref BRIDATOEnrCaisse enr )
        {
			if ( entite.Id >= 0 )
            {
				enr.idId = entite.Id;
			}
			enr.sType = entite.TypeCaisse;
			enr.sLibelle = entite.Libelle;
			enr.sOpsId = entite.OpsId;
			enr.sDelegataire = entite.Delegataire;
		}

		private static void CopieEnrToEntite( BRIDATOEnrCaisse enr, ref Caisse entite )
        {
			entite.Id = enr.idId;
			entite.TypeCaisse = enr.sType;
			entite.Libelle = enr.sLibelle;
			entite.OpsId = enr.sOpsId;
			entite.Delegataire = enr.sDelegataire;
		}

		/// <summary>
		/// The Id selects the mode. Below zero, the record with the same OPS id and delegate is
		/// reused, or a new one is created. At zero, a new record is created, and the method throws
		/// if that pair already exists. Above zero, the record is updated; the method throws if the
		/// pair belongs to another id or if no record has this id. Each lookup queries the database
		/// and replaces the loaded records.
		/// </summary>
		public BRIDATOEnrCaisse EntiteToEnr( Caisse entite )
        {
			if ( entite == null )
            {
				return null;
			}

			BRIDATOEnrCaisse enr;

			if ( entite.Id < 0 )
            {
				enr = SelectUnEnregistrementParIndex( entite, false );

				if ( enr == null )
                {
					enr = new BRIDATOEnrCaisse {
						idId = 0
					};
                }
            }
			else if ( entite.Id == 0 )
            {
				enr = SelectUnEnregistrementParIndex( entite, false );

				if ( enr != null )
                {
					throw new Exception( string.Format( "Caisse déjà existant(e) {0}" + Environment.NewLine
						+ "Impossible de créer un(e) Caisse avec ces valeurs"
						, GetDetailsEnr( enr ) ) );
                }

				enr = new BRIDATOEnrCaisse {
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
						throw new Exception( string.Format( "Caisse déjà existant(e) {0}" + Environment.NewLine
							+ "Impossible de créer un(e) Caisse avec ces valeurs"
							, GetDetailsEnr( enr ) ) );
                    }
                }
				else
                {
					enr = SelectUnEnregistrement( entite.Id );

					if ( enr == null )
                    {
						throw new Exception( string.Format( "Caisse inexistant(e) {0}" + Environment.NewLine
							+ "Impossible de créer un(e) Caisse avec ces valeurs"
							, GetDetailsEntite( entite ) ) );
                    }
                }
            }

			CopieEntiteToEnr( entite, ref enr );
			return enr;
        }

		/// <summary>
		/// This batch version loads the table once with recupAll, then resolves each entity in
		/// memory using the same Id rules. Null entities are skipped, so the result can be shorter
		/// than the input.
		/// </summary>
		public BRIDATOEnrCaisse[] EntiteToEnr( IEnumerable<Caisse> entites )
        {
			this.recupAll();

			List<BRIDATOEnrCaisse> enrs = new List<BRIDATOEnrCaisse>();

			foreach ( Caisse entite in entites )
            {
				if ( entite != null )
                {
					BRIDATOEnrCaisse enr;

					if ( entite.Id < 0 )
                    {
						enr = SelectUnEnregistrementParIndex( entite, true );

						if ( enr == null )
                        {
							enr = new BRIDATOEnrCaisse {
								idId = 0
							};
                        }
                    }
					else if ( entite.Id == 0 )
                    {
						enr = SelectUnEnregistrementParIndex( entite, true );

						if ( enr != null )
                        {
							throw new Exception( string.Format( "Caisse déjà existant(e) {0}" + Environment.NewLine
								+ "Impossible de créer un(e) Caisse avec ces valeurs"
								, GetDetailsEnr( enr ) ) );
                        }

						enr = new BRIDATOEnrCaisse {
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
								throw new Exception( string.Format( "Caisse déjà existant(e) {0}" + Environment.NewLine
									+ "Impossible de créer un(e) Caisse avec ces valeurs"
									, GetDetailsEnr( enr ) ) );
                            }
                        }
						else
                        {
							// This lookup searches the records already loaded and runs no new
							// query.
							enr = enregistrements.FirstOrDefault( e => e.idId == entite.Id );

							if ( enr == null )
                            {
								throw new Exception( string.Format( "Caisse inexistant(e) {0}" + Environment.NewLine
									+ "Impossible de créer un(e) Caisse avec ces valeurs"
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

		public static Caisse EnrToEntite( BRIDATOEnrCaisse enr )
        {
			if ( enr == null )
            {
				return null;
			}

			Caisse entite = new Caisse();

			CopieEnrToEntite( enr, ref entite );

			return entite;
		}

		/// <summary>
		/// A null record gives a null entry at the same position, so the output always has the same
		/// length as the input.
		/// </summary>
		public static Caisse[] EnrsToEntites( IEnumerable<BRIDATOEnrCaisse> enrs )
        {
			List<Caisse> entites = new List<Caisse>();

			foreach ( BRIDATOEnrCaisse enr in enrs )
            {
				Caisse entite = null;

				if ( enr != null )
                {
					entite = new Caisse();

					CopieEnrToEntite( enr, ref entite );
				}

				entites.Add( entite );
            }

			return entites.ToArray();
		}

		public Caisse SauvegardeEnregistrement( Caisse entite )
        {
			if ( entite == null )
            {
				throw new Exception( "Impossible de sauvegarder une entité nulle." );
			}

			return EnrToEntite( base.SauvegardeEnregistrement( EntiteToEnr( entite ) ) );
		}

		/// <summary>
		/// All entities are resolved before any save is attempted, so an exception from EntiteToEnr
		/// stops the call before anything is written. The results follow the idId order of the
		/// array overload.
		/// </summary>
		public Caisse[] SauvegardeEnregistrements( IEnumerable<Caisse> entites )
        {
			BRIDATOEnrCaisse[] enrs = EntiteToEnr( entites );

			return EnrsToEntites( SauvegardeEnregistrements( enrs ) );
		}

		public Caisse SelectUneEntite( object clePrimaire )
        {
			return EnrToEntite( this.SelectUnEnregistrement( clePrimaire ) );
		}

		/// <summary>
		/// Doubles each embedded double quote so the value fits inside the double-quoted literal of
		/// the condition: a"b becomes a""b. A null value stays null and is formatted as an empty
		/// literal.
		/// </summary>
		private static string EchapperValeur( string valeur )
        {
			return valeur?.Replace( "\"", "\"\"" );
		}

		public BRIDATOEnrCaisse SelectUnEnregistrement( string opsId
			, string delegataire
			)
        {
			// Running this select replaces the loaded records with the matching rows.
			base.SQLSelectEnregistrements( string.Format( "({0}=\"{1}\") AND ({2}=\"{3}\")"
				, typeof(BRIDATOEnrCaisse).ChampPourRequete( nameof(BRIDATOEnrCaisse.sOpsId) ), EchapperValeur( opsId )
				, typeof(BRIDATOEnrCaisse).ChampPourRequete( nameof(BRIDATOEnrCaisse.sDelegataire) ), EchapperValeur( delegataire )
				) );

			// More than one match throws an exception, and no match returns null.
			if ( this.enregistrements.Count() > 1 )
            {
				throw new Exception( "plusieurs Caisse trouvé(e)s." );
            }

			return this.enregistrements.FirstOrDefault();
		}

		public Caisse SelectUneEntite( string opsId
			, string delegataire
			)
        {
			return EnrToEntite( this.SelectUnEnregistrement( opsId, delegataire ) );
		}

		private BRIDATOEnrCaisse SelectUnEnregistrementParIndex( Caisse entite
			, bool enCache
			)
        {
			// In cache mode, null and empty count as equal on both sides. An entity with a null
			// OpsId therefore matches a record whose sOpsId is empty.
			var enr = enCache ?
				this.enregistrements.FirstOrDefault( enregistrement =>
					( ( entite.OpsId ?? string.Empty ) == ( enregistrement.sOpsId ?? string.Empty ) ) &&
					( ( entite.Delegataire ?? string.Empty ) == ( enregistrement.sDelegataire ?? string.Empty ) ) )
				: SelectUnEnregistrement( entite.OpsId, entite.Delegataire );
			return enr;
		}

		private void SupprimerEnregistrementsLies( long id )
        {
			TableContratCaisseLiee.DeleteParCaisseId( id );
			TableParametrageOpsLiee.DeleteParCaisseId( id );
		}

		private void SupprimerEnregistrementsLies( IEnumerable<long> ids )
        {
			TableContratCaisseLiee.DeleteParCaisseId( ids );
			TableParametrageOpsLiee.DeleteParCaisseId( ids );
		}

		public override bool DeleteEnregistrement( BRIDATOEnrCaisse enregistrement	)
		{
			SupprimerEnregistrementsLies( enregistrement.idId );
			return base.DeleteEnregistrement( enregistrement );
		}

		/// <summary>
		/// A long key is used directly as the caisse id. Any other key is first resolved to its
		/// record to get the id. If no record is found, no linked rows are deleted before the base
		/// delete.
		/// </summary>
		public override bool DeleteEnregistrement( object clePrimaire )
		{
			if ( clePrimaire is long id )
            {
				SupprimerEnregistrementsLies( id );
			}
			else
            {
				var enr = SelectUnEnregistrement( clePrimaire );
				if ( enr != null )
                {
					SupprimerEnregistrementsLies( enr.idId );
				}
			}

			return base.DeleteEnregistrement( clePrimaire );
		}

		public override bool DeleteEnregistrements( string condition )
		{
			// The select loads the rows the condition will delete, so their ids can be used to
			// remove the linked rows first. It also replaces the loaded records.
			if ( base.SQLSelectEnregistrements( condition ) > 0 )
            {
				SupprimerEnregistrementsLies( enregistrements.Select( e => e.idId ) );
			}
			return base.DeleteEnregistrements( condition );
		}

		public override bool DeleteEnregistrements( BRIDATOEnrCaisse[] enregistrements )
		{
			// A null or empty array counts as success, and the database is not touched.
			if ( enregistrements == null || enregistrements.Count() == 0 )
            {
				return true;
			}

			SupprimerEnregistrementsLies( enregistrements.Select( e => e.idId ) );

			return base.DeleteEnregistrements( enregistrements );
		}

		/// <summary>
		/// This calls the long overload, which builds an id condition and so follows the
		/// condition-based delete, including the removal of linked rows.
		/// </summary>
		public bool DeleteEnregistrement( Caisse entite )
        {
			return DeleteEnregistrement( entite.Id );
		}

		public bool DeleteEnregistrement( long id )
		{
			string condition = string.Format( "({0}={1})"
				, typeof(BRIDATOEnrCaisse).ChampPourRequete( nameof(BRIDATOEnrCaisse.idId) ), id );
			return DeleteEnregistrements( condition );
		}

		public string GetDetailsEntite( Caisse entite )
        {
			return string.Empty;
		}

		public string GetDetailsEnr( BRIDATOEnrCaisse enr )
        {
			return string.Empty;
		}

    } // class BRIDATOTableCaisse

} // namespace SoltaZa.Contexte.Dossier
