/*
 * Holds an activity record as a serializable data object: a calculated measure, an optional
 * entered measure that overrides it, a type, a unit, an exclusion flag and two long ids. The
 * entered measure travels as text through MesureSaisi, which parses into MesureSaisiEnr, and
 * Mesure reads the entered value when present, otherwise the calculated one. MesureCalc and Mesure
 * carry the same RubriqueDsn code with different options, so they are two views of one rubrique.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;
using SoltaZa.Entites.Autres.Dsn;
#region descendant
/* liste des descendants
    - Activite
*/
#endregion
namespace SoltaZa.Entites.Dossier
{
    [DataContract(Namespace = "SoltaZa.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Activite : IActivite
    {
        #region variable
        private System.Int64 _Id;
        /// <summary>
        ///  identifiant technique
        /// </summary>
        [DataMember(Name = "id")]
        public System.Int64 Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
        }

        /// <summary>
        /// Calculated measure, tagged Ecriture under the same code that Mesure carries as Lecture,
        /// so a change to one code must be made on both.
        /// </summary>
        private System.Double _MesureCalc;
        [RubriqueDsn("S21.G00.53.002" , RubriqueDsnOption.Ecriture)]
        [DataMember(Name = "mesureCalc")]
        public System.Double MesureCalc
        {
            get { return _MesureCalc; }
            set
            {
                if (_MesureCalc == value)
                    return;
                _MesureCalc = value;
            }
        }

        /// <summary>
        /// Entered override for the measure, where null means nothing was entered. It has no
        /// DataMember, so it is serialized only through the MesureSaisi text and is restored by
        /// that setter's parse.
        /// </summary>
        private Nullable<System.Double> _MesureSaisiEnr;
        public Nullable<System.Double> MesureSaisiEnr
        {
            get { return _MesureSaisiEnr; }
            set
            {
                if (_MesureSaisiEnr == value)
                    return;
                _MesureSaisiEnr = value;
            }
        }
        [DataMember(Name = "mesureSaisi")]
        public System.String MesureSaisi
        {
            // Null reads as an empty string. A value is formatted with the current culture, so 1.5
            // may come out as "1,5", which the setter below reads back.
            get
            {
                if (MesureSaisiEnr.HasValue)
                    return MesureSaisiEnr.Value.ToString();
                else
                    return "";
            }
            set
            {
                // Null or empty text clears the override. Other text has its commas turned into
                // dots and is parsed with the invariant culture, so "12,5" gives 12.5, while text
                // that is not a number throws.
                if (!string.IsNullOrEmpty(value))
                    MesureSaisiEnr = System.Double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                else
                    MesureSaisiEnr = null;
            }
        }
        [RubriqueDsn("S21.G00.53.002" , RubriqueDsnOption.Lecture)]
        public System.Double Mesure
        {
            // Effective measure: with MesureCalc 151.67 and MesureSaisi "140" this returns 140,
            // and setting MesureSaisi to "" brings back 151.67. An entered 0 still wins, since
            // only null falls back. It has no setter and is not serialized, being recomputed on
            // each read.
            get
            {
                if (MesureSaisiEnr.HasValue)
                    return MesureSaisiEnr.Value;
                else
                    return MesureCalc;
            }
        }

        private System.Boolean _Exclure;
        [DataMember(Name = "exclure")]
        public System.Boolean Exclure
        {
            get { return _Exclure; }
            set
            {
                if (_Exclure == value)
                    return;
                _Exclure = value;
            }
        }

        private System.String _TypeAct;
        [RubriqueDsn("S21.G00.53.001" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "typeAct")]
        public System.String TypeAct
        {
            get { return _TypeAct; }
            set
            {
                if (_TypeAct == value)
                    return;
                _TypeAct = value;
            }
        }

        private System.Int64 _RemunerationId;
        [DataMember(Name = "remunerationId")]
        public System.Int64 RemunerationId
        {
            get { return _RemunerationId; }
            set
            {
                if (_RemunerationId == value)
                    return;
                _RemunerationId = value;
            }
        }

        private System.String _Unite;
        [RubriqueDsn("S21.G00.53.003" , RubriqueDsnOption.LectureEcriture)]
        [DataMember(Name = "unite")]
        public System.String Unite
        {
            get { return _Unite; }
            set
            {
                if (_Unite == value)
                    return;
                _Unite = value;
            }
        }

        #endregion
    }
}
