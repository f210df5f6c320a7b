/*
 * Holds an establishment's headcount for one month-like period as a serializable data object,
 * linked to its establishment through the EtablissementId number. Each property wraps a private
 * field with a guarded setter that acts as a plain assignment, and only Effectif carries a
 * RubriqueDsn code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SoltaZa.Entites.Autres.Dsn;

namespace SoltaZa.Entites.Dossier
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    public class EtablissementPeriode : IEtablissementPeriode
    {
        private long _Id;
        private Int32 _Effectif;
        private string _DateMois;
        private long _EtablissementId;

        [DataMember(Name = "id")]
        public long Id
        {
            get
            {
                return _Id;
            }

            set
            {
                if (_Id != value)
                {
                    _Id = value;
                }
            }
        }
        /// <summary>
        /// Effectif here is tied to 11.008 in the establishment group, while
        /// EntrepriseMillesime.Effectif uses 06.009, so the two headcounts are separate stored
        /// values.
        /// </summary>
        [RubriqueDsn("S21.G00.11.008", RubriqueDsnOption.LectureEcriture)]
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
        /// DateMois is a plain string with no rubric code and no format check.
        /// </summary>
        [DataMember(Name = "dateMois")]
        public string DateMois
        {
            get
            {
                return _DateMois;
            }

            set
            {
                if (_DateMois != value)
                {
                    _DateMois = value;
                }
            }
        }
        [DataMember(Name = "etablissementId")]
        public long EtablissementId
        {
            get
            {
                return _EtablissementId;
            }

            set
            {
                if (_EtablissementId != value)
                {
                    _EtablissementId = value;
                }
            }
        }
    }
}
