// Stand-in for WinDev's WLangage.Runtime (the WinDev runtime, which can't be had here): the base
// class of the delegate wrappers that WinDev generates (WL) so that a .NET event calls a
// WLangage procedure. Only the members WL calls; the WLangage procedure is played by a .NET
// delegate that the host hands in (ProcedureWL).
using System;
using System.Collections.Generic;

namespace WLangage.Runtime
{
    public abstract class CWDDelegateWL
    {
        /// <summary>The WLangage procedure to call, given the parameters of the call.</summary>
        public Action<object[]> ProcedureWL { get; set; }

        private List<object> parametres;
        private int iNbParametres;
        /// <summary>Number of calls under way (Enter without its Exit): a call runs only inside one.</summary>
        private int iNiveau;

        /// <summary>Returns the .NET delegate, of the event's type, that calls the procedure.</summary>
        public abstract object GetDelegate();

        protected void Enter()
        {
            iNiveau++;
        }

        protected void Exit()
        {
            iNiveau--;
        }

        /// <summary>Starts a call with iNbParam parameters, added next by AddParam.</summary>
        protected void PrepareAppel(int iNbParam)
        {
            iNbParametres = iNbParam;
            parametres = new List<object>(iNbParam);
        }

        protected void AddParam(object valeur)
        {
            if (parametres == null || parametres.Count >= iNbParametres)
                throw new InvalidOperationException("AddParam : plus de paramètres que PrepareAppel n'en a annoncé");
            parametres.Add(valeur);
        }

        /// <summary>
        /// Calls the procedure with the parameters added. valeurRetour receives the procedure's
        /// result: null for a procedure that returns nothing, the only kind WL calls.
        /// </summary>
        protected void ExecuteDelegate(object valeurRetour)
        {
            if (iNiveau <= 0)
                throw new InvalidOperationException("ExecuteDelegate hors d'un appel (Enter/Exit)");
            if (parametres == null || parametres.Count != iNbParametres)
                throw new InvalidOperationException("ExecuteDelegate : " + (parametres?.Count ?? 0) + " paramètre(s) ajouté(s) sur " + iNbParametres);
            object[] valeurs = parametres.ToArray();
            parametres = null;
            ProcedureWL?.Invoke(valeurs);
        }
    }
}
