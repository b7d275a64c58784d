namespace SELLEZO.SGAProfessor.Core.Enumerators
{
    /// <summary>
    /// Values are not contiguous and not in declared order, so they cannot serve as array indexes
    /// or a loop range.
    /// </summary>
    public enum OrigemEnum
    {
        Graduacao = 1,
        IEC = 2,
        EPC = 4,
        COP = 7,
        EAD = 5,
        StrictoSensu = 20,
        OT =6,
        CEFAP = 9,
    }
}
