/*
 * Two-valued enum with Present as 0 and Absent as 1, so an unset value reads as Present.
 */
namespace SELLEZO.SGAProfessor.Application.CustomControls.Enumerators
{
    public enum FrequencyStatusType
    {
        Present,
        Absent
    }
}
