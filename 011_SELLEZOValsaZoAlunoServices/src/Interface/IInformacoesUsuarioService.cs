/*
 * Declares asynchronous user and student lookups. Most take a token, but the server UTC time and
 * the origin list need none. The credentials lookup and the password change also take a
 * TipoAplicacao.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface IInformacoesUsuarioService
    {
        Task<Usuario> RecuperarInformacoesUsuario(string token);

        Task<string> RecuperarCarteirinhaAluno(string token);

        Task<string> RecuperarFotoUsuario(string token);

        Task<DateTime> BuscarDateTimeUTCServidor();

        Task<Usuario> RecuperarDadosDoAluno(string token);

        Task<InfoAlunoDTO> BuscarInformacoesDoAluno(string token);

        Task<List<OrigemDTO>> BuscarListaDeOrigem();

        Task<List<CredencialDeAcessoDTO>> RecuperarCredenciaisDeAcesso(string token, TipoAplicacao tipoAplicacao);

        /// <summary>
        /// This member returns only a bool, while the other members return data.
        /// </summary>
        Task<bool> AlterarSenhaZENDERENMail(string token, string novaSenha, TipoAplicacao tipoAplicacao);
    }
}
