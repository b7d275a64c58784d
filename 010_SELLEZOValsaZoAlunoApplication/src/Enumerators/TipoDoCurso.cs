/*
 * Two course kinds with fixed values: Graduacao is 0 and StrictoSensu is 1.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Enumerators
{
    public enum TipoDoCurso
    {
        Graduacao = 0,
        StrictoSensu =  1
    }
}
