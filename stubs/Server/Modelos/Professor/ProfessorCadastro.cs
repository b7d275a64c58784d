// Stand-in for the institution's web APIs: one teacher of Dados/professor.json, tied to a user of
// Dados/usuarios.json by CodigoPessoa (name, login and registration number come from there).
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Server.Modelos.Professor
{
    /// <summary>
    /// Professor: perfil, carteirinha, amostra da CPA, espelho de ponto e turmas.
    /// </summary>
    public class ProfessorCadastro
    {
        #region [ Propriedades ]

        /// <summary>
        /// Código de pessoa do usuário professor em usuarios.json.
        /// </summary>
        public long CodigoPessoa { get; set; }

        /// <summary>
        /// Código do professor no acadêmico (CodigoProfessor de BuscarDadosProfessor).
        /// </summary>
        public string CodigoProfessor { get; set; }

        public string Titulacao { get; set; }

        public string Cargo { get; set; }

        public string Departamento { get; set; }

        public string UnidadeLotacao { get; set; }

        /// <summary>
        /// Se o professor está na amostra da avaliação institucional (CPA) e o endereço do questionário.
        /// </summary>
        public bool IsAmostra { get; set; }

        public string UrlAmostra { get; set; }

        /// <summary>
        /// Meses do espelho de ponto, contados para trás a partir do mês corrente.
        /// </summary>
        public List<ProfessorEspelhoPonto> EspelhoDePonto { get; set; } = new List<ProfessorEspelhoPonto>();

        public List<ProfessorTurma> Turmas { get; set; } = new List<ProfessorTurma>();

        /// <summary>
        /// Ano e semestre corrente (calculados na carga).
        /// </summary>
        [JsonIgnore]
        public int Ano { get; set; }

        [JsonIgnore]
        public int Semestre { get; set; }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// A turma deste professor com este sequencial, ou null.
        /// </summary>
        public ProfessorTurma Turma(long seqTurma)
        {
            return Turmas.FirstOrDefault(t => t.SeqTurma == seqTurma);
        }

        /// <summary>
        /// A turma deste professor que tem a avaliação, ou null.
        /// </summary>
        public ProfessorTurma TurmaDaAvaliacao(long seqAvaliacao)
        {
            return Turmas.FirstOrDefault(t => t.Avaliacao(seqAvaliacao) != null);
        }

        /// <summary>
        /// A turma deste professor que tem a aula, ou null.
        /// </summary>
        public ProfessorTurma TurmaDaAula(long seqAula)
        {
            return Turmas.FirstOrDefault(t => t.Aula(seqAula) != null);
        }

        #endregion
    }
}
