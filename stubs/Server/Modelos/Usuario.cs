// Stand-in for the institution's web APIs and SAS sign-in: one user of Dados/usuarios.json
// (a student of some origin or a teacher), as the SAS sign-in and the token checks find it.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server.Modelos
{
    /// <summary>
    /// Usuário que entra pelo SAS ou pelo token do aplicativo.
    /// </summary>
    public class Usuario
    {
        #region [ Propriedades ]

        /// <summary>
        /// Login digitado no aplicativo: matrícula (graduação, lato sensu), e-mail (stricto sensu) ou usuário (professor).
        /// </summary>
        public string Login { get; set; }

        public string Senha { get; set; }

        public string Nome { get; set; }

        /// <summary>
        /// "Aluno" ou "Professor".
        /// </summary>
        public string Perfil { get; set; }

        /// <summary>
        /// Código da origem do aluno (OrigemEnum: 1 graduação, 2 IEC/lato sensu, 20 stricto sensu); 0 para professor.
        /// </summary>
        public int Origem { get; set; }

        /// <summary>
        /// Sequencial do usuário no SAS; vai no campo Seq do token que o SAS devolve.
        /// </summary>
        public long SeqUsuarioSAS { get; set; }

        public long CodigoPessoa { get; set; }

        /// <summary>
        /// Matrícula (aluno) ou número de matrícula funcional (professor); vai no campo Identificacao do token.
        /// </summary>
        public string Matricula { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Campos que as outras áreas acrescentam ao usuário na semente, lidos por elas.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Complementos { get; set; }

        #endregion
    }
}
