/*
 * Holds one data-type row of three serialized values, Id, Format and Nom, whose setters skip
 * assignment when the value is unchanged; it has no RubriqueDsn codes and exposes only IDataType
 * to COM.
 */
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace SoltaZa.Entites.Standard
{
    [DataContract(Namespace="SoltaZa.Entites.Standard")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DataType:IDataType
    {

        private long _Id;
        private string _Format;
        private string _Nom;

        [DataMember( Name= "id")]
		public long Id
		{
			get { return _Id; }
			set 
			{
				if (_Id == value) return; 
                _Id = value; 
			}
		}

        [DataMember( Name= "format")]
		public string Format
		{
			get { return _Format; }
			set 
			{
				if (_Format == value) return; 
                _Format = value; 
			}
		}

        [DataMember( Name= "nom")]
		public string Nom
		{
			get { return _Nom; }
			set 
			{
				if (_Nom == value) return; 
                _Nom = value; 
			}
		}
	}
}
