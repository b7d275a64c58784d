// Stand-in for the institution's web APIs and SAS sign-in: the data the server keeps, one seed JSON
// per area (Dados/{area}.json), loaded once and then changed in memory by the calls that change things.
using System;
using System.Collections.Concurrent;
using System.IO;
using Newtonsoft.Json;

namespace Server
{
    /// <summary>
    /// Guarda os dados de cada área do servidor. Cada área é um arquivo Dados/{area}.json lido uma vez
    /// para o tipo que a área define; as alterações ficam só em memória (feitas sob <see cref="Trava"/>).
    /// </summary>
    public class Dados
    {
        #region [ Atributos ]

        private readonly ConcurrentDictionary<string, Lazy<object>> _areas = new ConcurrentDictionary<string, Lazy<object>>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region [ Propriedades ]

        /// <summary>
        /// Pasta das sementes JSON.
        /// </summary>
        public string Pasta { get; }

        /// <summary>
        /// Trava para quem altera ou percorre dados que outra requisição pode alterar.
        /// </summary>
        public object Trava { get; } = new object();

        /// <summary>
        /// Usuários (alunos de cada origem e professores), de Dados/usuarios.json.
        /// </summary>
        public Modelos.UsuariosDados Usuarios
        {
            get { return Area<Modelos.UsuariosDados>("usuarios"); }
        }

        /// <summary>
        /// Dados dos alunos (disciplinas, financeiro, stricto sensu), mensagens e configuração do aplicativo, de Dados/aluno.json.
        /// </summary>
        public Modelos.Aluno.AlunoDados Aluno
        {
            get { return Area<Modelos.Aluno.AlunoDados>("aluno"); }
        }

        /// <summary>
        /// Dados dos professores (turmas, avaliações, notas, aulas e frequência) e notícias do professor, de Dados/professor.json.
        /// </summary>
        public Modelos.Professor.ProfessorDados Professor
        {
            get { return Area<Modelos.Professor.ProfessorDados>("professor"); }
        }

        #endregion

        #region [ Construtores ]

        public Dados(string pasta)
        {
            Pasta = pasta;
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Os dados da área, lidos de Dados/{nome}.json na primeira chamada e guardados a partir daí.
        /// </summary>
        /// <typeparam name="T">Tipo que a área define para o seu JSON.</typeparam>
        /// <param name="nome">Nome da área, que é o nome do arquivo sem extensão.</param>
        public T Area<T>(string nome) where T : class
        {
            Lazy<object> area = _areas.GetOrAdd(nome, n => new Lazy<object>(() => Carregar<T>(n)));
            return (T)area.Value;
        }

        private T Carregar<T>(string nome) where T : class
        {
            string arquivo = Path.Combine(Pasta, nome + ".json");
            if (!File.Exists(arquivo))
            {
                throw new FileNotFoundException("Semente da área não encontrada: " + arquivo, arquivo);
            }

            T valor = JsonConvert.DeserializeObject<T>(File.ReadAllText(arquivo));
            if (valor == null)
            {
                throw new InvalidDataException("Semente da área vazia: " + arquivo);
            }

            return valor;
        }

        #endregion
    }
}
