// Stand-in for the institution's web APIs: a grade entered in the distance-learning platform (EAD),
// waiting for AtualizarEAD to bring it into the class's assessment.
namespace Server.Modelos.Professor
{
    /// <summary>
    /// Nota lançada no EAD para uma avaliação da turma.
    /// </summary>
    public class ProfessorNotaEAD
    {
        #region [ Propriedades ]

        public int SeqAvaliacao { get; set; }

        public long CodigoAluno { get; set; }

        public decimal Nota { get; set; }

        #endregion
    }
}
