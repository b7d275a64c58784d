namespace SELLEZO.SGAProfessor.Core.Enumerators
{
    /// <summary>
    /// Values are not contiguous and not in declared order, so they cannot serve as array indexes
    /// or a loop range.
    /// </summary>
    public enum OrigemEnum
    {
        Graduacao = 1,
        IEC = 2,
        EPC = 4,
        COP = 7,
        EAD = 5,
        StrictoSensu = 20,
        OT =6,
        CEFAP = 9,

        /// <summary>
        /// Origins with no code of their own above: lato sensu (any other origin), the ECCP survey,
        /// the teacher's survey from the news (Posgraduacao) and from the Mais menu (Mobile).
        /// </summary>
        LatoSensu = 3,
        ECCP = 8,
        Posgraduacao = 10,
        Mobile = 11,

        /// <summary>
        /// Other names the callers use: the graduação student (Origem is compared with Graduacao's
        /// number) and the stricto sensu student (Origem "20").
        /// </summary>
        Diario = Graduacao,
        Aluno = Graduacao,
        UNILINKSTRICTO = StrictoSensu,
    }
}
