/*
 * Two-valued enum with Reprovado as 0 and Aprovado as 1, so an unset value reads as Reprovado.
 */
namespace SELLEZO.SGAProfessor.Application.CustomControls.Enumerators
{
    public enum FrequencyStatusNotaType
    {
        Reprovado,
        Aprovado
    }
}
