// Stand-in for the institution's web APIs: the student area of the data (Dados/aluno.json): origins,
// students, news, message groups and messages, the app's remote configuration, credentials and
// questionnaires; plus what the calls change, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Área "aluno".
    /// </summary>
    public class AlunoDados
    {
        #region [ Propriedades ]

        /// <summary>
        /// Primeiro e último dia de aulas do período letivo: fora deles não há horários.
        /// </summary>
        public DateTime InicioPeriodoLetivo { get; set; }

        public DateTime FimPeriodoLetivo { get; set; }

        public List<OrigemAluno> Origens { get; set; } = new List<OrigemAluno>();

        public List<AlunoCadastro> Alunos { get; set; } = new List<AlunoCadastro>();

        public List<NoticiaAluno> Noticias { get; set; } = new List<NoticiaAluno>();

        public List<GrupoMensagem> GruposMensagem { get; set; } = new List<GrupoMensagem>();

        public List<MensagemGrupo> Mensagens { get; set; } = new List<MensagemGrupo>();

        public List<PlanoPagamentoCartao> PlanosPagamentoCartao { get; set; } = new List<PlanoPagamentoCartao>();

        public List<ItemConfiguracaoApp> Configuracao { get; set; } = new List<ItemConfiguracaoApp>();

        public List<CredencialModelo> Credenciais { get; set; } = new List<CredencialModelo>();

        public List<QuestionarioAluno> Questionarios { get; set; } = new List<QuestionarioAluno>();

        /// <summary>
        /// Endereços dos portais que as rotas urlAplicativo devolvem, por nome; podem citar {Login},
        /// {Matricula}, {Origem}, {CodigoPessoa} e os parâmetros da rota.
        /// </summary>
        public Dictionary<string, string> Links { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Negociações com cartão salvas (não vem da semente; só em memória).
        /// </summary>
        [JsonIgnore]
        public List<NegociacaoCartao> Negociacoes { get; } = new List<NegociacaoCartao>();

        /// <summary>
        /// Escolhas de notificação por dispositivo (só em memória).
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, DispositivoAluno> Dispositivos { get; } = new Dictionary<string, DispositivoAluno>(StringComparer.Ordinal);

        /// <summary>
        /// Senhas de e-mail trocadas, por login (só em memória).
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, SenhaEmailAlterada> SenhasEmail { get; } = new Dictionary<string, SenhaEmailAlterada>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// O cadastro do aluno com este login, ou null.
        /// </summary>
        public AlunoCadastro AlunoPorLogin(string login)
        {
            return Alunos.FirstOrDefault(a => string.Equals(a.Login, login, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// O vínculo stricto sensu com este sequencial e o aluno dele, ou null.
        /// </summary>
        public VinculoAluno VinculoPorSeq(long seqVinculo, out AlunoCadastro aluno)
        {
            foreach (AlunoCadastro cadastro in Alunos)
            {
                VinculoAluno vinculo = cadastro.Instituicoes.SelectMany(i => i.Vinculos).FirstOrDefault(v => v.Seq == seqVinculo);
                if (vinculo != null)
                {
                    aluno = cadastro;
                    return vinculo;
                }
            }

            aluno = null;
            return null;
        }

        /// <summary>
        /// O participante com este código, em qualquer grupo, ou null.
        /// </summary>
        public ParticipanteGrupo Participante(int codigoParticipante, out GrupoMensagem grupo)
        {
            foreach (GrupoMensagem candidato in GruposMensagem)
            {
                ParticipanteGrupo participante = candidato.Participantes.FirstOrDefault(p => p.CodigoParticipante == codigoParticipante);
                if (participante != null)
                {
                    grupo = candidato;
                    return participante;
                }
            }

            grupo = null;
            return null;
        }

        /// <summary>
        /// Código para a próxima mensagem.
        /// </summary>
        public int ProximoCodigoMensagem()
        {
            return Mensagens.Count == 0 ? 1 : Mensagens.Max(m => m.CodigoMensagem) + 1;
        }

        /// <summary>
        /// Código para a próxima cópia de mensagem de um destinatário.
        /// </summary>
        public int ProximoCodigoDestinatario()
        {
            IEnumerable<int> codigos = Mensagens.SelectMany(m => m.Destinatarios).Select(d => d.CodigoMensagemDestinatario);
            return codigos.Any() ? codigos.Max() + 1 : 1;
        }

        #endregion
    }
}
