namespace SELLEZO.SGAProfessor.Services.Model
{
    /// <summary>
    /// The teacher's profile as BuscarDadosProfessor returns it; Imagem is filled afterwards with
    /// the photo text from BuscarImagemPessoa.
    /// </summary>
    public class ProfessorModel
    {
        public string CodigoProfessor { get; set; }

        public string Nome { get; set; }

        public string NumeroMatricula { get; set; }

        public string Imagem { get; set; }
    }
}
