/*
 * Contract for messaging and notifications. It covers counts per message group, received and sent
 * lists, reading one message, deleting received or sent messages singly or in batches, and
 * sending. It also lists group participants with or without photos, resolves a person code from an
 * enrolment number, and lists notifications. Every member is asynchronous and takes the caller's
 * token first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Comunicacao;
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface IComunicacaoService
    {
        Task<IEnumerable<QuantidadeMensagemGrupo>> BuscarDadosGrupoMensagem(string token, GruposMensagemParametroDTO parametro);
        Task<IEnumerable<MensagemRecebida>> BuscarMensagensRecebidasGrupo(string token, BuscarMensagensParametroDTO parametro);
        Task<IEnumerable<MensagemEnviada>> BuscarMensagensEnviadasGrupo(string token, BuscarMensagensParametroDTO parametro);
        Task<MensagemData> BuscarMensagem(string token, MensagemParametroDTO parametro);
        /// <summary>
        /// Both received and sent deletions have single and list overloads, and each overload
        /// returns a bool.
        /// </summary>
        Task<bool> ExcluirMensagemRecebida(string token, ExclusaoMensagemParametroDTO parametro);
        Task<bool> ExcluirMensagemRecebida(string token, List<ExclusaoMensagemParametroDTO> parametro);
        Task<bool> ExcluirMensagemEnviada(string token, ExclusaoMensagemParametroDTO parametro);
        Task<bool> ExcluirMensagemEnviada(string token, List<ExclusaoMensagemParametroDTO> parametro);
        Task<int> EnviarMensagem(string token, EnvioMensagem param);
        Task<IEnumerable<Participante>> BuscarParticipantesGrupo(string token, BuscarParticipantesGrupoParametroDTO parametro);
        Task<IEnumerable<Participante>> BuscarParticipantesGrupoSemFoto(string token,
                                                                                BuscarParticipantesGrupoParametroDTO parametro);
        /// <summary>
        /// Maps an enrolment number to an int person code; BuscarListaDeNotificacao takes an int
        /// codPessoa.
        /// </summary>
        Task<int> RecuperarCodigoPessoaAluno(string token, int matricula);
        Task<IEnumerable<NotificacaoDTO>> BuscarListaDeNotificacao(string token, int codPessoa, TipoAplicacao tipoAplicacao);
    }
}
