/*
 * Five orientation values numbered 0 to 4 in declaration order; an unset field reads as
 * ImageToLeft.
 */
namespace SELLEZO.SGAProfessor.Application.CustomControls.Enumerators
{
    public enum ImageOrientation
    {
        ImageToLeft,
        ImageOnTop,
        ImageToRight,
        ImageOnBottom,
        ImageCentered
    }
}
