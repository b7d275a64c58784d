// Stand-in for the institution's web APIs and SAS sign-in: the users seeded in Dados/usuarios.json.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server.Modelos
{
    /// <summary>
    /// Área "usuarios": alunos de cada origem e professores.
    /// </summary>
    public class UsuariosDados
    {
        #region [ Propriedades ]

        public List<Usuario> Usuarios { get; set; } = new List<Usuario>();

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// O usuário com este login (sem diferenciar maiúsculas), ou null.
        /// </summary>
        public Usuario PorLogin(string login)
        {
            if (string.IsNullOrWhiteSpace(login))
            {
                return null;
            }

            return Usuarios.FirstOrDefault(u => string.Equals(u.Login, login.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// O usuário com este login e esta senha, ou null quando o login não existe ou a senha não confere.
        /// </summary>
        public Usuario PorCredenciais(string login, string senha)
        {
            Usuario usuario = PorLogin(login);
            if (usuario == null || string.IsNullOrEmpty(senha) || !string.Equals(usuario.Senha, senha, StringComparison.Ordinal))
            {
                return null;
            }

            return usuario;
        }

        /// <summary>
        /// O usuário com este sequencial do SAS, ou null.
        /// </summary>
        public Usuario PorSeqSAS(long seqUsuarioSAS)
        {
            return Usuarios.FirstOrDefault(u => u.SeqUsuarioSAS == seqUsuarioSAS);
        }

        #endregion
    }
}
