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
        AlunoStrictoSensu = 4,
        PorDisciplina = 5,

        /// <summary>
        /// Handled as the student app (student credentials), but a case of its own beside Academico.
        /// </summary>
        Banner = 6,

        /// <summary>
        /// The institutional app.
        /// </summary>
        ValsaZo = 7,

        /// <summary>
        /// Other names the callers use for the values above: the teacher app (its tabs set
        /// SGA_Professor and Professor, and the student pages test PROFESSOR and APP_PROFESSOR; the
        /// ChancelaNota and GestorInstit cases use the teacher's credentials), the student app, and
        /// the stricto sensu student (AcademicoStrictoSensu and Responsavel renew with SeqVinculo).
        /// </summary>
        None = Nenhum,
        PROFESSOR = Professor,
        SGA_Professor = Professor,
        APP_PROFESSOR = Professor,
        ChancelaNota = Professor,
        GestorInstit = Professor,
        ALUNO = Aluno,
        Graduacao = Aluno,
        Academico = Aluno,
        StrictoSensu = AlunoStrictoSensu,
        AcademicoStrictoSensu = AlunoStrictoSensu,
        Responsavel = AlunoStrictoSensu
    }
}
