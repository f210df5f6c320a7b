/*
 * Holds a per-establishment record of an int Annee, an int DecalFiscal and the EtablissementId
 * link, each a data member whose setter assigns only when the value differs. Unlike the
 * neighbouring entities, it carries no RubriqueDsn attribute, so none of its values is tied to a
 * rubric code.
 */
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;

namespace SoltaZa.Entites.Dossier {
	[DataContract(Namespace = "SoltaZa.Entites.Dossier")]
	[ClassInterface(ClassInterfaceType.None)]
	public class EtablissementMillesime: IEtablissementMillesime {
		//Membres privés
		private long _Id;
		private int _DecalFiscal;
		private int _Annee;
		
		private long _EtablissementId;		
		
		//Constructeur
		public EtablissementMillesime () {}

		//Propriétés publiques
		[DataMember(Name="id")]
		public long Id {
			get {
				return _Id;
			}
			set {
				if (_Id == value) {
					return;
				}
				_Id = value;
			}
		}

		[DataMember(Name="decalFiscal")]
		public int DecalFiscal {
			get {
				return _DecalFiscal;
			}
			set {
				if (_DecalFiscal == value) {
					return;
				}
				_DecalFiscal = value;
			}
		}

		[DataMember(Name="annee")]
		public int Annee {
			get {
				return _Annee;
			}
			set {
				if (_Annee == value) {
					return;
				}
				_Annee = value;
			}
		}

		[DataMember(Name="etablissementId")]
		public long EtablissementId {
			get {
				return _EtablissementId;
			}
			set {
				if (_EtablissementId == value) {
					return;
				}
				_EtablissementId = value;
			}
		}
		
	}
}
