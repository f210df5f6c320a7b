using System;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Table access for employees, with linked tables for titles, countries and family situations.
    /// </summary>
    class BRIDATOTableEmploye : BRIDATOTable<BRIDATOEnrEmploye>
    {
        public BRIDATOTableEmploye(BRIDATOBddCnx bddcnx)
            : base(bddcnx,false)
        {
        }
        internal BRIDATOTableEmploye(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEmploye);
        }
	/// <summary>
	/// Each linked-record property builds a new typed array from the link named by the string key.
	/// </summary>
	public BRIDATOEnrTitre[] titres {
	    get {
		return getArrayTableLie("titres").Cast<BRIDATOEnrTitre>().ToArray();
	    }
	}
	public BRIDATOEnrPays[] paysADR {
	    get {
		return getArrayTableLie("paysADR").Cast<BRIDATOEnrPays>().ToArray();
	    }
	}
	public BRIDATOEnrPays[] paysNAISSANCE {
	    get {
		return getArrayTableLie("paysNAISSANCE").Cast<BRIDATOEnrPays>().ToArray();
	    }
	}
	public BRIDATOEnrPays[] paysNATIONALITE {
	    get {
		return getArrayTableLie("paysNATIONALITE").Cast<BRIDATOEnrPays>().ToArray();
	    }
	}
	public BRIDATOEnrSituationfam[] situationfams {
	    get {
		return getArrayTableLie("situationfams").Cast<BRIDATOEnrSituationfam>().ToArray();
	    }
	}
//Fin des champs réferencés

        //Méthodes spécifiques
        /// <summary>
        /// Récupère un emp via son id en BDD, ou null s'il n'existe pas.
        /// </summary>
        /// <param name="empId"></param>
       /// <returns></returns>
        public BRIDATOEnrEmploye recupEmploye(long empId)
        {
            BRIDATOEnrEmploye emp = SQLSelectUnEnregistrement(empId);
            if (emp != null)
            {
                return emp;
            }
            return null;
        }

         /// <summary>
        /// Récupère l'emp via son empCodePaie
        /// </summary>
        /// <param name="empCodePaie"></param>
        /// <returns></returns>
        public BRIDATOEnrEmploye recupEmploye(string empCodePaie)
        {
            // Returns a match only if exactly one row has this pay code; none or several give
            // null.
            SQLSelectEnregistrements("emp_code_paie = " + outilSQL.Quote(empCodePaie), "", "");
            if (enregistrements.Length == 1)
            {
                return enregistrements[0];
            }
            return null;
        }

        /// <summary>
        /// Récupère le nb d'emp en BDD
        /// </summary>
        /// <returns></returns>
        public long recupNbEmployes()
        {
            return this.SQLCompte("");
        }

        /// <summary>
        /// Récupère le nb des nouveaux emp en BDD
        /// </summary>
        /// <returns></returns>
        public long recupNbNewEmployes()
        {
            // New employees are those whose pay code is still empty.
            return this.SQLCompte("EMP_CODE_PAIE=''");
        }

        /// <summary>
        /// Supprime l'emp en BDD
        /// </summary>
        /// <param name="emp"></param>

        public bool supprimeEmployé(BRIDATOEnrEmploye emp)
        {
            return this.DeleteEnregistrement(emp);
        }

        /// <summary>
        /// Surcharge de la sauv nrmale car pas de .bModifie
        /// Empêche la sauvegarde si il manque qlq champs obligatoires
        /// </summary>
        /// <param name="employe"></param>
        /// <returns></returns>
        public override BRIDATOEnrEmploye SauvegardeEnregistrement(BRIDATOEnrEmploye employe)
        {

            // Checks run in this order, so the first missing field decides the message thrown;
            // nothing is saved when one fails.
            if (employe.oTitre == null || string.IsNullOrEmpty(employe.oTitre.sCode))
            {
                throw new BRIDATOException("Un titre est obligatoire.");
            }
            if (string.IsNullOrEmpty(employe.sNom))
            {
                throw new BRIDATOException("Un nom est obligatoire.");
            }
            if (string.IsNullOrEmpty(employe.sPrenom))
            {
                throw new BRIDATOException("Un prénom est obligatoire.");
            }
            if (string.IsNullOrEmpty(employe.sDeptNaiss))
            {
                throw new BRIDATOException("Un département de naissance est obligatoire.");
            }
            if (string.IsNullOrEmpty(employe.sDateNaiss))
            {
                throw new BRIDATOException("Une date de naissance est obligatoire.");
            }
            if (string.IsNullOrEmpty(employe.sAdr1))
            {
                throw new BRIDATOException("Une adresse est obligatoire.");
            }
            // The modified state held by gestionEnr is copied onto bModifie so the base save
            // writes changes to a row loaded from the database.
            if(employe.gestionEnr.bFromBDD && employe.gestionEnr.bModifie)
            employe.bModifie = true;
            return base.SauvegardeEnregistrement(employe);
        }

        /// <summary>
        /// Surcharge de la sauv nrmale car pas de .bModifie.
        /// Ne vérifie pas les champs obligatoires
        /// </summary>
        /// <param name="employe"></param>
        /// <returns></returns>
        public BRIDATOEnrEmploye SauvegardeEnregistrementNonBloquant(BRIDATOEnrEmploye employe)
        {
            // Same flag copy as the checked save, but required fields are not validated.
            if(employe.gestionEnr.bFromBDD && employe.gestionEnr.bModifie)
            employe.bModifie = true;
            return base.SauvegardeEnregistrement(employe);
        }

        /// <summary>
        /// Récupère tous les emp ayant l'email donné
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public BRIDATOEnrEmploye[] recupereEmployes(string email)
        {
            // Returns whatever the last select loaded, possibly an empty array when no employee
            // has this email.
            this.SQLSelectEnregistrements("EMP_EMAIL=" + outilSQL.Quote(email), "", "");
            return enregistrements;
        }

        /// <summary>
        /// Récupère l'unique emp ayant l'email donné, ou null
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public BRIDATOEnrEmploye recupereEmployeUniqueFromEmail(string email)
        {
            this.SQLSelectEnregistrements("EMP_EMAIL=" + outilSQL.Quote(email), "", "");
            // Several employees sharing the email give null, the same as no match.
            if (enregistrements.Length == 1)
            {
                return enregistrements[0];
            }
            return null;
        }
      }
}
