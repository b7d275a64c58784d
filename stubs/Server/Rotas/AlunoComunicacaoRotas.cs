// Stand-in for the institution's web APIs: the communication routes, as 011's NoticiaService,
// ComunicacaoService and MensagensService call them: the news mural, the secretaria's notifications,
// message groups, received and sent messages, reading, deleting and sending, participants. The
// teacher's Comunicação tab uses the same pages, so teacher tokens are accepted for messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Server.Comum;
using Server.Modelos;
using Server.Modelos.Aluno;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas de notícias, notificações e mensagens.
    /// </summary>
    public static class AlunoComunicacaoRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// TipoEnvioMensagem que também manda a mensagem por e-mail.
        /// </summary>
        public const int TIPO_ENVIO_EMAIL = 1;

        /// <summary>
        /// Tamanho máximo do texto de uma mensagem (o aplicativo também o confere).
        /// </summary>
        public const int TAMANHO_MAXIMO_MENSAGEM = 4190;

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            AlunoAcesso.MapearPost(app, "comunicacao/RecuperarNoticias", (HttpRequest request) => RecuperarNoticias(dados, request));
            AlunoAcesso.MapearPost(app, "comunicacao/RecuperarNoticias/{p}", (HttpRequest request) => RecuperarNoticias(dados, request));
            AlunoAcesso.MapearPost(app, "aluno/BuscarNoticia", (HttpRequest request) => BuscarNoticia(dados, request));
            AlunoAcesso.MapearGet(app, "comunicacao/BuscarListaDeNotificacao/{p}", (HttpRequest request) => BuscarListaDeNotificacao(dados, request));
            AlunoAcesso.MapearGet(app, "comunicacao/RecuperarCodigoPessoaAluno/{p}", (HttpRequest request, string p) => RecuperarCodigoPessoaAluno(dados, request, p));
            AlunoAcesso.MapearGet(app, "comunicacao/BuscarDadosGrupoMensagem/{p}", (HttpRequest request, string p) => BuscarDadosGrupoMensagem(dados, request, p));
            AlunoAcesso.MapearGet(app, "comunicacao/BuscarMensagensRecebidasGrupo/{p}", (HttpRequest request, string p) => BuscarMensagensRecebidas(dados, request, p));
            AlunoAcesso.MapearGet(app, "comunicacao/BuscarMensagensEnviadasGrupo/{p}", (HttpRequest request, string p) => BuscarMensagensEnviadas(dados, request, p));
            AlunoAcesso.MapearGet(app, "comunicacao/BuscarMensagem/{p}", (HttpRequest request, string p) => BuscarMensagem(dados, request, p));
            AlunoAcesso.MapearGet(app, "comunicacao/ExcluirMensagemEnviada/{p}", (HttpRequest request, string p) => ExcluirMensagem(dados, request, p, true));
            AlunoAcesso.MapearGet(app, "comunicacao/ExcluirMensagemRecebida/{p}", (HttpRequest request, string p) => ExcluirMensagem(dados, request, p, false));
            AlunoAcesso.MapearPost(app, "comunicacao/ExcluirMensagensEnviadas", (HttpRequest request) => ExcluirMensagens(dados, request, true));
            AlunoAcesso.MapearPost(app, "comunicacao/ExcluirMensagensRecebidas", (HttpRequest request) => ExcluirMensagens(dados, request, false));
            AlunoAcesso.MapearGet(app, "comunicacao/BuscarParticipantesGrupo/{p}", (HttpRequest request, string p) => BuscarParticipantes(dados, request, p, true));
            AlunoAcesso.MapearGet(app, "comunicacao/BuscarParticipantesGrupoSemFoto/{p}", (HttpRequest request, string p) => BuscarParticipantes(dados, request, p, false));
            AlunoAcesso.MapearPost(app, "comunicacao/EnviarMensagem", (HttpRequest request) => EnviarMensagem(dados, request));
            AlunoAcesso.MapearPost(app, "aluno/BuscarGruposMensagens", (HttpRequest request) => BuscarGruposMensagensResumo(dados, request));
            AlunoAcesso.MapearPost(app, "aluno/BuscarMensagens", (HttpRequest request) => BuscarMensagensResumo(dados, request));
            AlunoAcesso.MapearPost(app, "aluno/BuscarMensagem", (HttpRequest request) => BuscarMensagemResumo(dados, request));
        }

        /// <summary>
        /// POST RecuperarNoticias (corpo e URL: "área,códigoPessoa" encriptado; sem token): as notícias
        /// gerais e as do curso e da origem da pessoa, da mais nova para a mais antiga.
        /// </summary>
        private static async Task<IResult> RecuperarNoticias(Dados dados, HttpRequest request)
        {
            string corpo = (await Parametros.LerCorpo(request)).Trim().Trim('"');
            string texto = Parametros.Decriptar(corpo);
            if (texto == null)
            {
                return Resposta.Falha("Parâmetros inválidos.");
            }

            string[] partes = texto.Split(',');
            long codigoPessoa;
            long.TryParse(partes.Length > 1 ? partes[1].Trim() : string.Empty, NumberStyles.None, CultureInfo.InvariantCulture, out codigoPessoa);

            lock (dados.Trava)
            {
                Usuario usuario = dados.Usuarios.Usuarios.FirstOrDefault(u => u.CodigoPessoa == codigoPessoa);
                AlunoCadastro aluno = usuario == null ? null : dados.Aluno.AlunoPorLogin(usuario.Login);

                return Resposta.Sucesso(dados.Aluno.Noticias
                    .Where(n => NoticiaDoAluno(n, usuario, aluno))
                    .OrderByDescending(n => n.Data)
                    .Select(n => new { n.Seq, n.Titulo, n.Data, n.DescricaoResumida, n.Conteudo, n.Url })
                    .ToList());
            }
        }

        /// <summary>
        /// POST BuscarNoticia ({u: token, codigoNoticia}): a notícia, em {"BuscarNoticiaResult": envelope}.
        /// </summary>
        private static async Task<IResult> BuscarNoticia(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.LerJson(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(AlunoAcesso.Valor(corpo, 0, "u"), dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? codigo = AlunoAcesso.Numero(corpo, 1, "codigoNoticia");
                NoticiaAluno noticia = dados.Aluno.Noticias.FirstOrDefault(n => n.Seq == codigo && NoticiaDoAluno(n, contexto.Usuario, contexto.Aluno));

                object resultado = noticia == null
                    ? (object)new { Resultado = new { Sucesso = false, Mensagem = "Notícia não encontrada.", DescricaoErro = (string)null }, Valor = (object)null }
                    : new
                    {
                        Resultado = new { Sucesso = true, Mensagem = (string)null, DescricaoErro = (string)null },
                        Valor = new { CodNoticia = (long)noticia.Seq, noticia.Conteudo, noticia.Titulo, DataNoticia = noticia.Data }
                    };

                return Resposta.Json(new { BuscarNoticiaResult = resultado });
            }
        }

        /// <summary>
        /// GET BuscarListaDeNotificacao/{ {CodigoUsuario, TipoAplicacao} }: as notificações da secretaria
        /// para o aluno do token (no stricto sensu, as do vínculo do token), da mais nova para a mais antiga.
        /// </summary>
        private static IResult BuscarListaDeNotificacao(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                IEnumerable<NotificacaoAluno> notificacoes = contexto.Aluno == null
                    ? Enumerable.Empty<NotificacaoAluno>()
                    : contexto.Aluno.Notificacoes.Where(n => contexto.DoContexto(n.SeqVinculo));

                return Resposta.Sucesso(notificacoes
                    .OrderByDescending(n => n.Data)
                    .Select(n => new { DataNotificacao = n.Data, ResponsavelPelaNotificacao = n.Responsavel, n.Descricao })
                    .ToList());
            }
        }

        /// <summary>
        /// GET RecuperarCodigoPessoaAluno/{matrícula}: o código de pessoa do usuário do token quando a
        /// matrícula é a dele; 0 quando não é.
        /// </summary>
        private static IResult RecuperarCodigoPessoaAluno(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                string matricula = AlunoAcesso.Valor(AlunoAcesso.Parametro(p), 0, "matricula");
                bool doUsuario = string.Equals(matricula, contexto.Usuario.Matricula, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(matricula, contexto.Usuario.Login, StringComparison.OrdinalIgnoreCase);

                return Resposta.Sucesso(doUsuario ? contexto.Usuario.CodigoPessoa : 0);
            }
        }

        /// <summary>
        /// GET BuscarDadosGrupoMensagem/{ {CodigoPessoa, Matricula, CodigoTipoGrupo, TipoAplicacao} }: os
        /// grupos do tipo de que o usuário do token participa, com as contagens das mensagens dele.
        /// </summary>
        private static IResult BuscarDadosGrupoMensagem(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long tipoGrupo = AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 2, "CodigoTipoGrupo") ?? 0;
                AlunoDados aluno = dados.Aluno;

                var grupos = aluno.GruposMensagem
                    .Where(g => tipoGrupo == 0 || g.CodigoTipoGrupo == tipoGrupo)
                    .SelectMany(g => g.Participantes.Where(pa => pa.CodigoPessoa == contexto.Usuario.CodigoPessoa).Select(pa => new { Grupo = g, Participante = pa }))
                    .Select(gp => new
                    {
                        gp.Grupo.CodigoGrupo,
                        gp.Participante.CodigoParticipante,
                        CodigoParticipanteExterno = gp.Participante.CodigoParticipante,
                        gp.Participante.CodigoPessoa,
                        gp.Grupo.CodigoTipoGrupo,
                        gp.Grupo.NomeGrupo,
                        TotalMensagensEnviadas = Enviadas(aluno, gp.Participante).Count(),
                        TotalMensagensRecebidas = Recebidas(aluno, gp.Participante).Count(),
                        TotalMensagensRecebidasNaoLidas = Recebidas(aluno, gp.Participante).Count(r => r.Destinatario.DataLeitura == null),
                        gp.Grupo.DetalhesGrupoMensagem
                    })
                    .ToList();

                return Resposta.Sucesso(grupos);
            }
        }

        /// <summary>
        /// GET BuscarMensagensRecebidasGrupo/{ {CodigoParticipante, CodigoGrupo} }: as mensagens recebidas
        /// (não excluídas) pelo participante, que tem de ser do usuário do token.
        /// </summary>
        private static IResult BuscarMensagensRecebidas(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                ParticipanteGrupo participante = ParticipanteDoUsuario(dados.Aluno, contexto, AlunoAcesso.Parametro(p));
                if (participante == null)
                {
                    return Resposta.Falha("Participante não encontrado para o usuário.");
                }

                return Resposta.Sucesso(Recebidas(dados.Aluno, participante)
                    .OrderByDescending(r => r.Mensagem.DataEnvio)
                    .Select(r =>
                    {
                        ParticipanteGrupo remetente = Remetente(dados.Aluno, r.Mensagem);
                        return new
                        {
                            r.Mensagem.Assunto,
                            r.Mensagem.CodigoMensagem,
                            r.Destinatario.CodigoMensagemDestinatario,
                            CodigoPessoaRemetente = remetente?.CodigoPessoa ?? 0,
                            r.Mensagem.DataEnvio,
                            DataLeitura = r.Destinatario.DataLeitura ?? default(DateTime),
                            NomeRemetente = Nome(dados, remetente),
                            QuantidadeDestinatarios = r.Mensagem.Destinatarios.Count,
                            ImagemRemetente = (byte[])null
                        };
                    })
                    .ToList());
            }
        }

        /// <summary>
        /// GET BuscarMensagensEnviadasGrupo/{ {CodigoParticipante, CodigoGrupo} }: as mensagens enviadas (não
        /// excluídas) pelo participante, que tem de ser do usuário do token.
        /// </summary>
        private static IResult BuscarMensagensEnviadas(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                ParticipanteGrupo participante = ParticipanteDoUsuario(dados.Aluno, contexto, AlunoAcesso.Parametro(p));
                if (participante == null)
                {
                    return Resposta.Falha("Participante não encontrado para o usuário.");
                }

                return Resposta.Sucesso(Enviadas(dados.Aluno, participante)
                    .OrderByDescending(m => m.DataEnvio)
                    .Select(m =>
                    {
                        GrupoMensagem grupo;
                        ParticipanteGrupo primeiro = m.Destinatarios.Count == 0 ? null : dados.Aluno.Participante(m.Destinatarios[0].CodigoParticipante, out grupo);
                        return new
                        {
                            m.Assunto,
                            m.CodigoMensagem,
                            CodigoPessoaDestinatario = primeiro?.CodigoPessoa ?? 0,
                            m.DataEnvio,
                            NomeDestinatario = Nome(dados, primeiro),
                            QuantidadeDestinatarios = m.Destinatarios.Count,
                            ImagemDestinatario = (byte[])null
                        };
                    })
                    .ToList());
            }
        }

        /// <summary>
        /// GET BuscarMensagem/{ {CodigoMensagem, CodigoMensagemDestinatario} }: uma mensagem do usuário do
        /// token. Pela cópia do destinatário (código diferente de 0) marca a mensagem como lida; pelo código
        /// da mensagem, lê uma enviada por ele.
        /// </summary>
        private static IResult BuscarMensagem(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                JToken parametro = AlunoAcesso.Parametro(p);
                long codigoMensagem = AlunoAcesso.Numero(parametro, 0, "CodigoMensagem") ?? 0;
                long codigoDestinatario = AlunoAcesso.Numero(parametro, 1, "CodigoMensagemDestinatario") ?? 0;

                MensagemGrupo mensagem = null;
                if (codigoDestinatario != 0)
                {
                    RecebidaMensagem recebida = RecebidasDoUsuario(dados.Aluno, contexto).FirstOrDefault(r => r.Destinatario.CodigoMensagemDestinatario == codigoDestinatario);
                    if (recebida != null)
                    {
                        recebida.Destinatario.DataLeitura = recebida.Destinatario.DataLeitura ?? DateTime.Now;
                        mensagem = recebida.Mensagem;
                    }
                }
                else
                {
                    mensagem = EnviadasDoUsuario(dados.Aluno, contexto).FirstOrDefault(m => m.CodigoMensagem == codigoMensagem);
                }

                if (mensagem == null)
                {
                    return Resposta.Falha("Mensagem não encontrada.");
                }

                ParticipanteGrupo remetente = Remetente(dados.Aluno, mensagem);
                GrupoMensagem grupo;

                return Resposta.Sucesso(new
                {
                    mensagem.Assunto,
                    mensagem.CodigoMensagem,
                    mensagem.DataEnvio,
                    Mensagem = mensagem.Texto,
                    NomeRemetente = Nome(dados, remetente),
                    CodigoPessoaRemetente = remetente?.CodigoPessoa ?? 0,
                    NomesDestinatarios = mensagem.Destinatarios.Select(d => Nome(dados, dados.Aluno.Participante(d.CodigoParticipante, out grupo))).ToList()
                });
            }
        }

        /// <summary>
        /// GET ExcluirMensagemEnviada/{ {CodigoMensagem} } e ExcluirMensagemRecebida/{ {CodigoMensagemDestinatario} }:
        /// exclui a mensagem das enviadas ou a cópia das recebidas do usuário do token. Valor false quando
        /// ela não é dele ou já foi excluída.
        /// </summary>
        private static IResult ExcluirMensagem(Dados dados, HttpRequest request, string p, bool enviada)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                return Resposta.Sucesso(Excluir(dados.Aluno, contexto, new[] { AlunoAcesso.Parametro(p) }, enviada));
            }
        }

        /// <summary>
        /// POST ExcluirMensagensEnviadas / ExcluirMensagensRecebidas (corpo: lista de parâmetros de exclusão):
        /// exclui todas ou nenhuma; responde true ou false, sem envelope.
        /// </summary>
        private static async Task<IResult> ExcluirMensagens(Dados dados, HttpRequest request, bool enviadas)
        {
            JArray lista = AlunoAcesso.LerJson(await Parametros.LerCorpo(request)) as JArray;
            if (lista == null)
            {
                return Results.BadRequest();
            }

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                return Resposta.Json(Excluir(dados.Aluno, contexto, lista, enviadas));
            }
        }

        /// <summary>
        /// GET BuscarParticipantesGrupo[SemFoto]/{ {CodigoGrupo} }: os participantes de um grupo de que o
        /// usuário do token participa; com foto, cada um leva a imagem PNG.
        /// </summary>
        private static IResult BuscarParticipantes(Dados dados, HttpRequest request, string p, bool comFoto)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? codigoGrupo = AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 0, "CodigoGrupo");
                GrupoMensagem grupo = dados.Aluno.GruposMensagem.FirstOrDefault(g => g.CodigoGrupo == codigoGrupo);
                if (grupo == null || !grupo.Participantes.Any(pa => pa.CodigoPessoa == contexto.Usuario.CodigoPessoa))
                {
                    return Resposta.Falha("Grupo não encontrado para o usuário.");
                }

                return Resposta.Sucesso(grupo.Participantes.Select(pa => new
                {
                    grupo.CodigoGrupo,
                    pa.CodigoParticipante,
                    pa.CodigoPessoa,
                    pa.Mediador,
                    NomeParticipante = Nome(dados, pa),
                    pa.RecebeEmail,
                    pa.RecebeMensagem,
                    Imagem = comFoto ? ImagemPng.GerarParaNome(Nome(dados, pa)) : null
                }).ToList());
            }
        }

        /// <summary>
        /// POST EnviarMensagem (EnvioMensagem): grava a mensagem do participante do usuário do token para os
        /// participantes escolhidos do mesmo grupo; Valor é o código da mensagem, 0 quando recusada.
        /// </summary>
        private static async Task<IResult> EnviarMensagem(Dados dados, HttpRequest request)
        {
            JObject envio = AlunoAcesso.LerJson(await Parametros.LerCorpo(request)) as JObject;
            if (envio == null)
            {
                return Results.BadRequest();
            }

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                AlunoDados aluno = dados.Aluno;
                GrupoMensagem grupo;
                int codigoRemetente = (int)(AlunoAcesso.Numero(envio, 0, "CodigoParticipanteRemetente") ?? 0);
                ParticipanteGrupo remetente = aluno.Participante(codigoRemetente, out grupo);
                if (remetente == null || remetente.CodigoPessoa != contexto.Usuario.CodigoPessoa)
                {
                    return FalhaEnvio("Remetente não encontrado para o usuário.");
                }

                string assunto = AlunoAcesso.Valor(envio, 0, "Assunto");
                string texto = AlunoAcesso.Valor(envio, 0, "Mensagem");
                if (string.IsNullOrWhiteSpace(assunto) || string.IsNullOrWhiteSpace(texto))
                {
                    return FalhaEnvio("Informe o assunto e a mensagem.");
                }

                if (texto.Length > TAMANHO_MAXIMO_MENSAGEM)
                {
                    return FalhaEnvio("Limite de caracteres máximo atingido para mensagem (Máximo 4190 carac.).");
                }

                JArray codigos = envio.GetValue("CodigoParticipanteDestinatarios", StringComparison.OrdinalIgnoreCase) as JArray;
                List<int> destinatarios = codigos == null ? new List<int>() : codigos.Select(c => c.Value<int>()).Where(c => c != codigoRemetente).Distinct().ToList();
                if (destinatarios.Count == 0)
                {
                    return FalhaEnvio("Escolha ao menos um destinatário.");
                }

                if (destinatarios.Any(c => !grupo.Participantes.Any(pa => pa.CodigoParticipante == c && pa.RecebeMensagem)))
                {
                    return FalhaEnvio("Destinatário fora do grupo ou que não recebe mensagens.");
                }

                MensagemGrupo mensagem = new MensagemGrupo
                {
                    CodigoMensagem = aluno.ProximoCodigoMensagem(),
                    CodigoGrupo = grupo.CodigoGrupo,
                    CodigoParticipanteRemetente = codigoRemetente,
                    Assunto = assunto,
                    Texto = texto,
                    DataEnvio = DateTime.Now,
                    EnviadaPorEmail = AlunoAcesso.Numero(envio, 0, "TipoEnvio") == TIPO_ENVIO_EMAIL
                };

                int proximoDestinatario = aluno.ProximoCodigoDestinatario();
                foreach (int codigo in destinatarios)
                {
                    mensagem.Destinatarios.Add(new DestinatarioMensagem { CodigoMensagemDestinatario = proximoDestinatario++, CodigoParticipante = codigo });
                }

                aluno.Mensagens.Add(mensagem);
                return Resposta.Sucesso(mensagem.CodigoMensagem);
            }
        }

        /// <summary>
        /// POST aluno/BuscarGruposMensagens ({value: token}): os grupos do usuário, em
        /// {"BuscarGruposMensagensResult": envelope} (serviço de mensagens antigo).
        /// </summary>
        private static async Task<IResult> BuscarGruposMensagensResumo(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.LerJson(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(AlunoAcesso.Valor(corpo, 0, "value"), dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                AlunoDados aluno = dados.Aluno;
                var grupos = aluno.GruposMensagem
                    .SelectMany(g => g.Participantes.Where(pa => pa.CodigoPessoa == contexto.Usuario.CodigoPessoa).Select(pa => new { Grupo = g, Participante = pa }))
                    .Select(gp => new
                    {
                        CodGrupo = (long)gp.Grupo.CodigoGrupo,
                        Nome = gp.Grupo.NomeGrupo,
                        MensagensTotais = Recebidas(aluno, gp.Participante).Count(),
                        MensagensNovas = Recebidas(aluno, gp.Participante).Count(r => r.Destinatario.DataLeitura == null),
                        CodIntegracaoAluno = gp.Participante.CodigoParticipante,
                        gp.Grupo.DetalhesGrupoMensagem
                    })
                    .ToList();

                return Resposta.Json(new { BuscarGruposMensagensResult = Envelope(grupos) });
            }
        }

        /// <summary>
        /// POST aluno/BuscarMensagens ({Token, CodigoGrupoMensagem, CodigoIntegracaoUsuario}): as mensagens
        /// recebidas no grupo, em {"BuscarMensagensResult": envelope}.
        /// </summary>
        private static async Task<IResult> BuscarMensagensResumo(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.LerJson(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(AlunoAcesso.Valor(corpo, 0, "Token"), dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? codigoGrupo = AlunoAcesso.Numero(corpo, 1, "CodigoGrupoMensagem");
                var mensagens = RecebidasDoUsuario(dados.Aluno, contexto)
                    .Where(r => r.Mensagem.CodigoGrupo == codigoGrupo)
                    .OrderByDescending(r => r.Mensagem.DataEnvio)
                    .Select(r => new
                    {
                        CodMensagem = (long)r.Destinatario.CodigoMensagemDestinatario,
                        r.Mensagem.Assunto,
                        Lida = r.Destinatario.DataLeitura != null,
                        NomeRemetente = Nome(dados, Remetente(dados.Aluno, r.Mensagem)),
                        r.Mensagem.DataEnvio
                    })
                    .ToList();

                return Resposta.Json(new { BuscarMensagensResult = Envelope(mensagens) });
            }
        }

        /// <summary>
        /// POST aluno/BuscarMensagem ({Token, CodigoMensagem}): uma mensagem recebida (pelo código da cópia
        /// que BuscarMensagens deu), que fica lida, em {"BuscarMensagemResult": envelope}.
        /// </summary>
        private static async Task<IResult> BuscarMensagemResumo(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.LerJson(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(AlunoAcesso.Valor(corpo, 0, "Token"), dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? codigo = AlunoAcesso.Numero(corpo, 1, "CodigoMensagem");
                RecebidaMensagem recebida = RecebidasDoUsuario(dados.Aluno, contexto).FirstOrDefault(r => r.Destinatario.CodigoMensagemDestinatario == codigo);
                if (recebida == null)
                {
                    return Resposta.Json(new { BuscarMensagemResult = new { Resultado = new { Sucesso = false, Mensagem = "Mensagem não encontrada.", DescricaoErro = (string)null }, Valor = (object)null } });
                }

                recebida.Destinatario.DataLeitura = recebida.Destinatario.DataLeitura ?? DateTime.Now;

                return Resposta.Json(new
                {
                    BuscarMensagemResult = Envelope(new
                    {
                        recebida.Mensagem.Assunto,
                        Conteudo = recebida.Mensagem.Texto,
                        NomeRemetente = Nome(dados, Remetente(dados.Aluno, recebida.Mensagem)),
                        recebida.Mensagem.DataEnvio
                    })
                });
            }
        }

        /// <summary>
        /// Exclui as mensagens dos parâmetros (enviadas pelo CodigoMensagem, recebidas pelo
        /// CodigoMensagemDestinatario) se todas forem do usuário e ainda não excluídas.
        /// </summary>
        private static bool Excluir(AlunoDados aluno, ContextoAluno contexto, IEnumerable<JToken> parametros, bool enviadas)
        {
            if (enviadas)
            {
                List<MensagemGrupo> minhas = EnviadasDoUsuario(aluno, contexto).ToList();
                List<MensagemGrupo> excluir = parametros
                    .Select(p => AlunoAcesso.Numero(p, 0, "CodigoMensagem"))
                    .Select(c => minhas.FirstOrDefault(m => m.CodigoMensagem == c))
                    .ToList();

                if (excluir.Count == 0 || excluir.Any(m => m == null))
                {
                    return false;
                }

                excluir.ForEach(m => m.ExcluidaRemetente = true);
                return true;
            }

            List<RecebidaMensagem> recebidas = RecebidasDoUsuario(aluno, contexto).ToList();
            List<RecebidaMensagem> copias = parametros
                .Select(p => AlunoAcesso.Numero(p, 1, "CodigoMensagemDestinatario"))
                .Select(c => recebidas.FirstOrDefault(r => r.Destinatario.CodigoMensagemDestinatario == c))
                .ToList();

            if (copias.Count == 0 || copias.Any(r => r == null))
            {
                return false;
            }

            copias.ForEach(r => r.Destinatario.Excluida = true);
            return true;
        }

        /// <summary>
        /// O participante do parâmetro {CodigoParticipante, CodigoGrupo} quando é do usuário do token, ou null.
        /// </summary>
        private static ParticipanteGrupo ParticipanteDoUsuario(AlunoDados aluno, ContextoAluno contexto, JToken parametro)
        {
            long? codigoParticipante = AlunoAcesso.Numero(parametro, 0, "CodigoParticipante");
            long? codigoGrupo = AlunoAcesso.Numero(parametro, 1, "CodigoGrupo");

            GrupoMensagem grupo = aluno.GruposMensagem.FirstOrDefault(g => g.CodigoGrupo == codigoGrupo);
            ParticipanteGrupo participante = grupo?.Participantes.FirstOrDefault(pa => pa.CodigoParticipante == codigoParticipante);

            return participante != null && participante.CodigoPessoa == contexto.Usuario.CodigoPessoa ? participante : null;
        }

        /// <summary>
        /// As cópias não excluídas das mensagens que o participante recebeu.
        /// </summary>
        private static IEnumerable<RecebidaMensagem> Recebidas(AlunoDados aluno, ParticipanteGrupo participante)
        {
            return aluno.Mensagens.SelectMany(m => m.Destinatarios
                .Where(d => d.CodigoParticipante == participante.CodigoParticipante && !d.Excluida)
                .Select(d => new RecebidaMensagem(m, d)));
        }

        /// <summary>
        /// As mensagens não excluídas que o participante enviou.
        /// </summary>
        private static IEnumerable<MensagemGrupo> Enviadas(AlunoDados aluno, ParticipanteGrupo participante)
        {
            return aluno.Mensagens.Where(m => m.CodigoParticipanteRemetente == participante.CodigoParticipante && !m.ExcluidaRemetente);
        }

        private static IEnumerable<RecebidaMensagem> RecebidasDoUsuario(AlunoDados aluno, ContextoAluno contexto)
        {
            return ParticipantesDoUsuario(aluno, contexto).SelectMany(pa => Recebidas(aluno, pa));
        }

        private static IEnumerable<MensagemGrupo> EnviadasDoUsuario(AlunoDados aluno, ContextoAluno contexto)
        {
            return ParticipantesDoUsuario(aluno, contexto).SelectMany(pa => Enviadas(aluno, pa));
        }

        private static IEnumerable<ParticipanteGrupo> ParticipantesDoUsuario(AlunoDados aluno, ContextoAluno contexto)
        {
            return aluno.GruposMensagem.SelectMany(g => g.Participantes).Where(pa => pa.CodigoPessoa == contexto.Usuario.CodigoPessoa).ToList();
        }

        private static ParticipanteGrupo Remetente(AlunoDados aluno, MensagemGrupo mensagem)
        {
            GrupoMensagem grupo;
            return aluno.Participante(mensagem.CodigoParticipanteRemetente, out grupo);
        }

        /// <summary>
        /// O nome do participante: o dado no grupo ou o do usuário com o mesmo código de pessoa.
        /// </summary>
        private static string Nome(Dados dados, ParticipanteGrupo participante)
        {
            if (participante == null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(participante.Nome))
            {
                return participante.Nome;
            }

            return dados.Usuarios.Usuarios.FirstOrDefault(u => u.CodigoPessoa == participante.CodigoPessoa)?.Nome ?? string.Empty;
        }

        /// <summary>
        /// Se a notícia vale para o aluno: as gerais valem para todos; as de curso ou origem, para quem é deles.
        /// </summary>
        private static bool NoticiaDoAluno(NoticiaAluno noticia, Usuario usuario, AlunoCadastro aluno)
        {
            bool porCurso = noticia.Cursos.Count == 0 || (aluno != null && noticia.Cursos.Contains(aluno.NomeCurso, StringComparer.OrdinalIgnoreCase));
            bool porOrigem = noticia.Origens.Count == 0 || (usuario != null && noticia.Origens.Contains(usuario.Origem));
            return porCurso && porOrigem;
        }

        private static object Envelope(object valor)
        {
            return new { Resultado = new { Sucesso = true, Mensagem = (string)null, DescricaoErro = (string)null }, Valor = valor };
        }

        private static IResult FalhaEnvio(string mensagem)
        {
            return Resposta.Json(new { Resultado = new { Sucesso = false, Mensagem = mensagem, DescricaoErro = (string)null }, Valor = 0 });
        }

        #endregion
    }
}
