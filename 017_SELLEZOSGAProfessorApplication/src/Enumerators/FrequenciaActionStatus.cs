/*
 * Three-valued enum with None as 0, so an unset value means None rather than NotExecuted.
 */
namespace SELLEZO.SGAProfessor.Application.Enumerators
{
    public enum FrequenciaActionStatus
    {
        None,
        Executed,
        NotExecuted
    }
}
