// Stand-in for the institution's web APIs: who a teacher request's token names: the user of
// usuarios.json and the teacher's data of professor.json.
namespace Server.Modelos.Professor
{
    /// <summary>
    /// O usuário professor do token e os seus dados.
    /// </summary>
    public class ProfessorContexto
    {
        #region [ Propriedades ]

        public Usuario Usuario { get; set; }

        public ProfessorCadastro Professor { get; set; }

        /// <summary>
        /// Número de matrícula funcional como número: o CodigoProfessor das rotas de frequência.
        /// </summary>
        public int NumeroMatricula
        {
            get
            {
                int numero;
                return int.TryParse(Usuario.Matricula, out numero) ? numero : 0;
            }
        }

        #endregion
    }
}
