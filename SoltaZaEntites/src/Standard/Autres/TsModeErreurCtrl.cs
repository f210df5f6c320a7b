namespace SoltaZa.Entites.Standard.Autres
{
    /// <summary>
    /// Kinds of the messages a DSN control stores in ResultatCtrl.TypeMsg: 0 blocking, 1 warning,
    /// 2 information (the values ControleDSN writes).
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class TsModeErreurCtrl
    {
        public const int Information = 2;
    }
}
