/*
 * Abstract contract for backing up, restoring, checking and dropping a database by name; Dispose
 * releases nothing here.
 */
using System;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    abstract class BRIDATOOutilBDD : IDisposable
    {
        public abstract bool Sauvegarde(BRIDATOOutilsMySqlFiltreSauvegarde filtre);
        public abstract bool  Restauration(BRIDATOOutilsMySqlFiltreRestauration filtre);
        public abstract bool IsBaseExiste(string sNombase);
        public abstract bool SuppressionBase(string sNombase);

        public void Dispose()
        {
        }
    }
}
