using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table MODELE_EMAIL (modèles d'email web : celui par défaut de chaque type et sa version modifiée).
    /// </summary>
    public class BRIDATOTableModele_email : BRIDATOTable<BRIDATOModeleEmailModele>
    {
        public BRIDATOTableModele_email(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOModeleEmailModele); }
    }
}
