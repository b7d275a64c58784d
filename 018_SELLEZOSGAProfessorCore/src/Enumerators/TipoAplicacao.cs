namespace SELLEZO.SGAProfessor.Core.Enumerators
{
    /// <summary>
    /// Nenhum, at 0, is also the default value of an unset field of this type.
    /// </summary>
    public enum TipoAplicacao
    {
        Nenhum = 0,
        Professor = 1,
        Aluno = 2,
        LatoSensu = 3,
        AlunoStrictoSensu = 4
    }
}
