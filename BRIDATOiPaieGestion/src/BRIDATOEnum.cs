/*
 * Codes for absence events: the time range entered, start or end in the morning or afternoon, and
 * the state an event or effective-hours record has reached.
 */
namespace BRIDATO.iPaie.Gestion
{
    public enum BRIDATOEnumEvenementsPlage
    {
        _SAISIE_LIBRE = 0,
        _JOURNEE_ENTIERE = 1,
        _MATIN = 2,
        _APRES_MIDI = 3
    }

    public enum BRIDATOEnumEvenementsDebutFin
    {
        _AM = 1,
        _PM = 2
    }

    public enum BRIDATOEnumEvenementsEtat
    {
        _TOUS = 0,
        _CREE = 1,
        _VALIDE = 2,
        _RECUPERE = 3,
        _CREE_ISALARIE = 4,
        _ACCEPTE_iSALARIE = 5,
        _REFUSE_ISALARIE = 6
    }
    public enum BRIDATOEnumEtatHeuresEffectives
    {
        _FORCE = 1,
        _VALIDE = 2,
        _RECUPERE = 3
    }
}
