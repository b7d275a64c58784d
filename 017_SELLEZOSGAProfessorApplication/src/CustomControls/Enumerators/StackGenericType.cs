/*
 * Two-valued enum with Label as 0 and Image as 1, so an unset value reads as Label.
 */
namespace SELLEZO.SGAProfessor.Application.CustomControls.Enumerators
{
    public enum StackGenericType
    {
        Label,
        Image
    }
}
