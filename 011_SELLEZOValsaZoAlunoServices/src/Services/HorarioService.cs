/*
 * Fetches a student's class timetable for a reference day. RecuperaHorarios builds a
 * HorarioAlunoDTO, sends it through the inherited PostAsyncEncrypt, and unwraps the list of
 * Horario from the result envelope. Invalid-user errors pass through unchanged. Any other failure
 * is logged to Analytics and replaced by an AlunoServiceErrorException with a fixed message.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Core;

namespace SELLEZO.ValsaZo.Aluno.Services.Services
{
    public class HorarioService : BaseServices, IHorarioService
    {
        ISMCConnectivity _connectivity;
        /// <summary>
        /// Construtor
        /// </summary>
        public HorarioService(ISMCConnectivity connectivity) {
            _connectivity = connectivity;
        }

        /// <summary>
        /// Busca a tabela de horario do Aluno
        /// </summary>
        public async Task<IList<Horario>> RecuperaHorarios(string token, string codigoDoAluno, DateTime dataReferencia)
        {
            try {
                // Only the date part is kept, so 14:35 and 08:00 on the same day produce the same
                // reference. ParametersHelper then turns it into the epoch JSON string that the
                // DTO carries.
                var diaRef = ParametersHelper.ConverterDateTimeParaStringEpochJson(new DateTime(dataReferencia.Year, dataReferencia.Month, dataReferencia.Day));

                var tabelaHorarioAluno = new HorarioAlunoDTO() { CodigoDoAluno = codigoDoAluno, DiaReferencia = diaRef };

                string jsonHorario = JsonConvert.SerializeObject(tabelaHorarioAluno);


                var respose = await this.PostAsyncEncrypt(token, Urls.BuscarDadosHorarios, jsonHorario);
                string jsonResult = await respose.Content.ReadAsStringAsync();

                if (jsonResult != null)
                {
                    var resultado = JsonConvert.DeserializeObject<DTO.Base.ResultadoServico<List<Horario>>>(jsonResult);

                    // A successful reply with no Valor means there is no timetable, and it yields
                    // null rather than an exception.
                    if ((resultado.Resultado != null) && (resultado.Resultado.Sucesso) && (resultado.Valor == null))
                    {
                        return null;
                    }
                    
                    // An unsuccessful Resultado becomes the exception for the server's message, as
                    // in the other services. When Resultado is missing, whatever Valor holds is
                    // returned. A null resultado throws here and is converted by the catch below.
                    if (resultado.Resultado != null && !resultado.Resultado.Sucesso)
                        throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());

                    return resultado.Valor;
                }

                return null;
            }
            catch (UsuarioInvalidoException erroUsuario)
            {
                // This catch runs before the general one, so the error is neither reported nor
                // wrapped as a service error.
                throw new UsuarioInvalidoException(erroUsuario.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"{nameof(RecuperaHorarios)}: erro:" + ex.Message);
                // The original exception is not attached, and only its message reaches Analytics.
                throw new AlunoServiceErrorException("Ocorreu um erro ao recuperar horário.");
            }

        }

    }
}
