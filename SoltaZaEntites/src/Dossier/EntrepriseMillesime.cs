/*
 * Holds one yearly record of an enterprise as a serializable data object, linked to its enterprise
 * only through the EntrepriseId number. Each property wraps a private field and is serialized
 * under the camel-case name in its DataMember attribute, and some also carry a RubriqueDsn code.
 * ClassInterfaceType.None means no class interface is generated, so COM clients reach the members
 * through the implemented IEntrepriseMillesime interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    public class EntrepriseMillesime : IEntrepriseMillesime
    {
        private long _Id;
        private Int32 _Effectif;
        private string _DateDebCvae;
        private string _DateFinCvae;
        private Int32 _Millesime;
        private long _EntrepriseId;

        [DataMember(Name = "id")]
        public long Id
        {
            get
            {
                return _Id;
            }

            // The inequality guard only skips storing an equal value, and no event or other effect
            // follows, so every setter in this class acts as a plain assignment.
            set
            {
                if (_Id != value)
                {
                    _Id = value;
                }
            }
        }
        /// <summary>
        /// Only Effectif, DateDebCvae and DateFinCvae carry a RubriqueDsn code, each with
        /// LectureEcriture. Id, Millesime and EntrepriseId are serialized but tied to no code.
        /// </summary>
        [RubriqueDsn("S21.G00.06.009", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "effectif")]
        public Int32 Effectif
        {
            get
            {
                return _Effectif;
            }

            set
            {
                if (_Effectif != value)
                {
                    _Effectif = value;
                }
            }
        }
        /// <summary>
        /// Both dates are kept as strings, so the class checks neither their format nor that the
        /// start comes before the end.
        /// </summary>
        [RubriqueDsn("S21.G00.06.013", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateDebCvae")]
        public string DateDebCvae
        {
            get
            {
                return _DateDebCvae;
            }

            set
            {
                if (_DateDebCvae != value)
                {
                    _DateDebCvae = value;
                }
            }
        }
        [RubriqueDsn("S21.G00.06.014", RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "dateFinCvae")]
        public string DateFinCvae
        {
            get
            {
                return _DateFinCvae;
            }

            set
            {
                if (_DateFinCvae != value)
                {
                    _DateFinCvae = value;
                }
            }
        }
        [DataMember(Name = "millesime")]
        public Int32 Millesime
        {
            get
            {
                return _Millesime;
            }

            set
            {
                if (_Millesime != value)
                {
                    _Millesime = value;
                }
            }
        }
        [DataMember(Name = "entrepriseId")]
        public long EntrepriseId
        {
            get
            {
                return _EntrepriseId;
            }

            set
            {
                if (_EntrepriseId != value)
                {
                    _EntrepriseId = value;
                }
            }
        }
    }
}
