/*
 * Wraps the student web API calls for profile data, photo, ID card, server time, origin list,
 * access credentials and password change. Most methods send a GET through the inherited GetAsync,
 * read the body as a string and deserialize it into a ResultadoServico envelope. The envelope's
 * Resultado.Sucesso flag decides between returning Valor and throwing whatever
 * ExceptionHelper.Create builds from Resultado.Mensagem. The methods share no state and differ
 * mainly in error policy: some rethrow, some wrap failures in AlunoServiceErrorException, and some
 * log and return null or a fallback value.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace SELLEZO.ValsaZo.Aluno.Services.Services
{
    /// <summary>
    /// Declares no fields, and its constructor sets nothing, so each method works only from its
    /// arguments and what BaseServices supplies.
    /// </summary>
    public class InformacoesUsuarioService : BaseServices, IInformacoesUsuarioService
    {
        #region [Construtor]

        public InformacoesUsuarioService()
        {

        }

        #endregion [Construtor]

        #region [ Métodos ]

        public async Task<string> RecuperarFotoUsuario(string token)
        {
            try
            {
                var httpResponseMessage = await GetAsync(token, "https://servicos.example/Mobile.WebApi/v4/aluno/BuscarFotoAlunoString", string.Empty);

                // The photo arrives as a string Valor inside the envelope, not as binary content.
                string foto = await httpResponseMessage.Content.ReadAsStringAsync();

                //Convertendo
                var objetoResultado = JsonConvert.DeserializeObject<ResultadoServico<String>>(foto);

                // The exception built from Mensagem is thrown inside the try, so the catch blocks
                // below remap it by its type like any other failure.
                if (objetoResultado.Resultado.Sucesso)
                    return await Task.FromResult(objetoResultado?.Valor);
                else
                    throw ExceptionHelper.Create(objetoResultado.Resultado.Mensagem.ToString());
            }
            catch (UsuarioInvalidoException x)
            {
                // Invalid-user errors keep their message and are not reported to Analytics.
                throw new UsuarioInvalidoException(x.Message);
            }
            catch (AlunoServiceErrorException x)
            {
                Analytics.TrackApplicationException("RecuperarInformaçõesUsuario: erro:" + x.Message);
                // Service errors are logged and passed on with the same message.
                throw new AlunoServiceErrorException(x.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("RecuperarInformaçõesUsuario: erro:" + ex.Message);
                // Any other failure, such as a network or JSON error, is logged with its real
                // message, but the caller only sees this generic text.
                throw new AlunoServiceErrorException("Ocorreu um erro ao recuperar informações do usuário.");
            }
        }

        /// <summary>
        /// Uses the same request, envelope check and exception mapping as RecuperarFotoUsuario,
        /// with InfoAlunoDTO as Valor. The Analytics text is also the same, so these logs don't
        /// tell the methods apart.
        /// </summary>
        public async Task<InfoAlunoDTO> BuscarInformacoesDoAluno(string token)
        {
            try
            {
                var httpResponseMessage = await GetAsync(token, "https://servicos.example/Mobile.WebApi/v4/aluno/BuscarInformacoesDoAluno", string.Empty);

                string infoAluno = await httpResponseMessage.Content.ReadAsStringAsync();

                //Convertendo
                var objetoResultado = JsonConvert.DeserializeObject<ResultadoServico<InfoAlunoDTO>>(infoAluno);

                if (objetoResultado.Resultado.Sucesso)
                    return await Task.FromResult(objetoResultado?.Valor);
                else
                    throw ExceptionHelper.Create(objetoResultado.Resultado.Mensagem.ToString());
            }
            catch (UsuarioInvalidoException x)
            {
                throw new UsuarioInvalidoException(x.Message);
            }
            catch (AlunoServiceErrorException x)
            {
                Analytics.TrackApplicationException("RecuperarInformaçõesUsuario: erro:" + x.Message);
                throw new AlunoServiceErrorException(x.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("RecuperarInformaçõesUsuario: erro:" + ex.Message);
                throw new AlunoServiceErrorException("Ocorreu um erro ao recuperar informações do usuário.");
            }
        }

        /// <summary>
        /// Follows the same pattern, deserializing a Usuario from the envelope, and maps errors the
        /// same way.
        /// </summary>
        public async Task<Usuario> RecuperarInformacoesUsuario(string token)
        {
            try
            {
                var httpResponseMessage = await GetAsync(token, "https://servicos.example/Mobile.WebApi/v4/aluno/VerificarLogin", string.Empty);

                string infoUsuario = await httpResponseMessage.Content.ReadAsStringAsync();

                //Convertendo
                var objetoResultado = JsonConvert.DeserializeObject<ResultadoServico<Usuario>>(infoUsuario);

                if (objetoResultado.Resultado.Sucesso)
                    return await Task.FromResult(objetoResultado?.Valor);
                else
                    throw ExceptionHelper.Create(objetoResultado.Resultado.Mensagem.ToString());
            }
            catch (UsuarioInvalidoException x)
            {
                throw new UsuarioInvalidoException(x.Message);
            }
            catch (AlunoServiceErrorException x)
            {
                Analytics.TrackApplicationException("RecuperarInformaçõesUsuario: erro:" + x.Message);
                throw new AlunoServiceErrorException(x.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("RecuperarInformaçõesUsuario: erro:" + ex.Message);
                throw new AlunoServiceErrorException("Ocorreu um erro ao recuperar informações do usuário.");
            }
        }
        /// <summary>
        /// Unlike the methods above, no failure reaches the caller: a null response, a failed
        /// envelope or any exception all end as null. Callers must treat null as failure.
        /// </summary>
        public async Task<Usuario> RecuperarDadosDoAluno(string token)
        {
            try
            {
                var httpResponseMessage = await GetAsync(token, "https://servicos.example/Mobile.WebApi/v4/aluno/RecuperarDadosDoAluno", string.Empty);

                // Guards the content read for the case where GetAsync yields no response object.
                if (httpResponseMessage == null)
                    return null;

                string infoUsuario = await httpResponseMessage.Content.ReadAsStringAsync();

                //Convertendo
                var objetoResultado = JsonConvert.DeserializeObject<ResultadoServico<Usuario>>(infoUsuario);

                if (objetoResultado.Resultado.Sucesso)
                    return await Task.FromResult(objetoResultado?.Valor);
                else
                    throw ExceptionHelper.Create(objetoResultado.Resultado.Mensagem.ToString());
            }
            catch (System.Exception x)
            {
                Analytics.TrackApplicationException("Enviar Mensagem erro: " + x.Message);

                // Every exception, including an invalid-user one, is swallowed here after logging.
                return await Task.FromResult((Usuario)null);
            }
        }

        /// <summary>
        /// The ID card is returned as the raw response text, without a ResultadoServico envelope.
        /// </summary>
        public async Task<string> RecuperarCarteirinhaAluno(string token)
        {
            try
            {
                var httpResponseMessage = await GetAsync(token, "https://servicos.example/Mobile.WebApi/v4/aluno/BuscarCarteirinhaAluno", string.Empty);

                var retorno = await httpResponseMessage.Content.ReadAsStringAsync();

                // Only a body starting with a double quote followed by "Aviso: " is cleaned; any
                // other body is returned unchanged.
                return retorno.StartsWith("\"" + "Aviso: ") ? RemoverCaracteresEspeciais(retorno) : retorno;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("Buscar carteirinha aluno: erro:" + ex.Message);
                throw new AlunoServiceErrorException(ex.Message);
            }
        }

        /// <summary>
        /// Turns a quoted multi-line notice into one line. Quotes become spaces, then line breaks
        /// become single spaces. For example, "Aviso: a\nb" becomes " Aviso: a b ".
        /// </summary>
        private static string RemoverCaracteresEspeciais(string mensagemExcecao)
        {
            mensagemExcecao = mensagemExcecao.Replace('"', ' ');

            // \r\n is tried before \r and \n, so a Windows line break yields one separator and not
            // an empty piece between two spaces.
            var novaMensagemException = string.Join(" ", Regex.Split(mensagemExcecao, @"(?:\r\n|\n|\r)"));

            return novaMensagemException;
        }

        /// <summary>
        /// Busca o DateTime UTC do Servidor
        /// </summary>
        /// <returns>DateTime</returns>
        public async Task<DateTime> BuscarDateTimeUTCServidor()
        {
            try
            {
                // This call is made with an empty token.
                var httpResponseMessage = await GetAsync(string.Empty, "https://servicos.example/Mobile.WebApi/v4/aluno/BuscarDateTimeUTCServidor", string.Empty);

                var jsonString = await httpResponseMessage.Content.ReadAsStringAsync();

                // A null body, a MinValue result or any exception all fall back to the device's
                // own DateTime.UtcNow, so the method always returns a usable time.
                if (jsonString != null)
                {
                    var newDate = JsonConvert.DeserializeObject<DateTime>(jsonString);

                    if (newDate != DateTime.MinValue)
                        return newDate;
                    else
                        return DateTime.UtcNow;
                }
                else
                    return DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("EncerrarChamada: erro:" + ex.Message);
                // Errors are logged and never propagated.
                return DateTime.UtcNow;
            }
        }

        public async Task<List<OrigemDTO>> BuscarListaDeOrigem()
        {
            try
            {
                // Requested with an empty token; the list is read from the envelope's Valor.
                var httpResponseMessage = await GetAsync(string.Empty, "https://servicos.example/Mobile.WebApi/v4/aluno/BuscarListaDeOrigem", string.Empty);

                string listaOrigem = await httpResponseMessage.Content.ReadAsStringAsync();

                //Convertendo
                var objetoResultado = JsonConvert.DeserializeObject<ResultadoServico<List<OrigemDTO>>>(listaOrigem);

                if (objetoResultado.Resultado.Sucesso)
                    return await Task.FromResult(objetoResultado?.Valor);
                else
                    throw ExceptionHelper.Create(objetoResultado.Resultado.Mensagem.ToString());
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("BuscarListaDeOrigem erro:" + ex.Message);
                // Any failure, including an unsuccessful envelope, is logged and returned as null
                // instead of thrown.
                return null;
            }
        }

        public async Task<List<CredencialDeAcessoDTO>> RecuperarCredenciaisDeAcesso(string token, TipoAplicacao tipoAplicacao)
        {
            try
            {
                // The TipoAplicacao enum is sent as its integer value in the query string.
                string uri = $"https://servicos.example/Mobile.WebApi/v4/credencialDeAcesso/BuscarCredencialDeAcesso?tipoAplicacao={Convert.ToInt32(tipoAplicacao)}";

                var httpResponseMessage = await GetAsync(token, uri, string.Empty);

                string listaOrigem = await httpResponseMessage.Content.ReadAsStringAsync();

                //Convertendo
                var objetoResultado = JsonConvert.DeserializeObject<ResultadoServico<List<CredencialDeAcessoDTO>>>(listaOrigem);

                if (objetoResultado.Resultado.Sucesso)
                    return await Task.FromResult(objetoResultado?.Valor?.OrderBy(c => c.Ordem).ToList());
                else
                    throw ExceptionHelper.Create(objetoResultado.Resultado.Mensagem.ToString());
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("BuscarListaDeOrigem erro:" + ex.Message);
                // A bare throw keeps the original exception type and stack trace, so invalid-user
                // and envelope errors reach the caller unchanged.
                throw;
            }
        }

        public async Task<bool> AlterarSenhaZENDERENMail(string token, string novaSenha, TipoAplicacao tipoAplicacao)
        {
            try
            {
                // The new password is passed through EncryptForURL before going into the request
                // path.
                var senhaCriptografada = SELLEZOSecTokenHelper.EncryptForURL(novaSenha);

                // The encrypted password is a path segment and the application type is an integer
                // query value.
                string uri = $"https://servicos.example/Mobile.WebApi/v4/credencialDeAcesso/AlterarSenhaZENDERENMail/{senhaCriptografada}?tipoAplicacao={Convert.ToInt32(tipoAplicacao)}";

                var httpResponseMessage = await GetAsync(token, uri, null);

                string listaOrigem = await httpResponseMessage.Content.ReadAsStringAsync();

                //Convertendo
                var objetoResultado = JsonConvert.DeserializeObject<ResultadoServico<bool>>(listaOrigem);

                // Valor is the server's boolean answer, so a successful call can still return
                // false.
                if (objetoResultado.Resultado.Sucesso)
                    return objetoResultado.Valor;
                else
                    throw ExceptionHelper.Create(objetoResultado.Resultado.Mensagem.ToString());
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("BuscarListaDeOrigem erro:" + ex.Message);

                // Every failure, including an unsuccessful envelope with its own message, reaches
                // the caller as this one generic password-change error.
                throw new AlunoServiceErrorException("Ocorreu um erro ao alterar sua senha, tente novamente.");
            }
        }
        #endregion [ Métodos ]

    }
}
