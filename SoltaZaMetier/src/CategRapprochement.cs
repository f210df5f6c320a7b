namespace SoltaZa.Metier
{
    /// <summary>
    /// What a bootstrap DSN (nature 08) is matched on, by its triggering event written on two
    /// digits: the PAS rate call (event 06) concerns the employee, every other event a contract.
    /// </summary>
    public enum CategRapprochement
    {
        Salarie = 6
    }
}
