/*
 * Three-valued enum numbered Single 0, All 1, None 2, so an unset value is Single and not None.
 */
namespace SELLEZO.SGAProfessor.Application.CustomControls.Enumerators
{
    public enum FrequencyType
    {
        Single,
        All,
        None
    }
}
