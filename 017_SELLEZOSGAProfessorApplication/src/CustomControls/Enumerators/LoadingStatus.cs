/*
 * Two-valued enum with First as 0, so an uninitialised field reads as First.
 */
namespace SELLEZO.SGAProfessor.Application.CustomControls.Enumerators
{
    public enum LoadingStatus
    {
        First,
        NotFirst
    }
}
