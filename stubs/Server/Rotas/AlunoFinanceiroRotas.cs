// Stand-in for the institution's web APIs: the student's financial routes, as 011's
// DadosFinanceirosService calls them (and the boleto PDF that 010 opens): installments, open
// installments and their boletos, the card negotiation (list, save, pay) and the scholarship terms.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELLEZO.Framework.Security.Portable;
using Server.Comum;
using Server.Modelos.Aluno;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas financeiras do aluno.
    /// </summary>
    public static class AlunoFinanceiroRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Situações dos títulos na semente.
        /// </summary>
        public const string SITUACAO_ABERTO = "Aberto";
        public const string SITUACAO_PAGO = "Pago";
        public const string SITUACAO_BLOQUEADO = "Bloqueado";
        public const string SITUACAO_NEGOCIADO = "Negociado";

        /// <summary>
        /// TipoSituacaoTitulo (situação no financeiro, TituloSituacaoSGF do aplicativo): 1 em aberto,
        /// 2 vencido, 3 pago, 4 bloqueado.
        /// </summary>
        public const int SGF_EM_ABERTO = 1;
        public const int SGF_VENCIDO = 2;
        public const int SGF_PAGO = 3;
        public const int SGF_BLOQUEADO = 4;

        /// <summary>
        /// SeqSituacaoTitulo (situação no acadêmico, TituloSituacaoAcademico do aplicativo): 1 aberto,
        /// 2 pago, 5 bloqueado por acordo.
        /// </summary>
        public const short ACADEMICO_ABERTO = 1;
        public const short ACADEMICO_PAGO = 2;
        public const short ACADEMICO_BLOQUEADO_ACORDO = 5;

        /// <summary>
        /// Caminho do PDF do boleto que o aplicativo abre no navegador (https://portal.example/MobileApi/v4/...).
        /// </summary>
        public const string URL_BOLETO_PDF = "/MobileApi/v4/aluno/BaixarBoletoPDF/{p}";

        /// <summary>
        /// Dados do banco e do cedente impressos nos boletos.
        /// </summary>
        public const string BANCO = "341";
        public const string AGENCIA = "0912";
        public const string CONTA = "45781";
        public const string CARTEIRA = "109";

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            AlunoAcesso.MapearGet(app, "aluno/BuscarDadosFinanceiros", (HttpRequest request) => BuscarDadosFinanceiros(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/BuscarParcelasEmAbertoAluno", (HttpRequest request) => BuscarParcelasEmAberto(dados, request, null));
            app.MapGet(AlunoAcesso.URL_STRICTO + "/alunoStrictoSensu/BuscarDadosFinanceirosStrictoSensu/{p}", (HttpRequest request, string p) => BuscarParcelasEmAberto(dados, request, p));
            AlunoAcesso.MapearPost(app, "aluno/RecuperarBoleto", (HttpRequest request) => RecuperarBoleto(dados, request));
            app.MapGet(URL_BOLETO_PDF, (string p) => BaixarBoletoPdf(dados, p));
            AlunoAcesso.MapearGet(app, "aluno/BuscarTermoConcessaoBolsa", (HttpRequest request) => BuscarTermoConcessaoBolsa(dados, request));
            AlunoAcesso.MapearGet(app, "urlAplicativo/RecuperarUrlAdesaoDeBolsa/{p}", (HttpRequest request, string p) => RecuperarUrlAdesaoDeBolsa(dados, request, p));
            AlunoAcesso.MapearGet(app, "aluno/BuscarParcelasPagamentoCartao", (HttpRequest request) => BuscarParcelasPagamentoCartao(dados, request));
            AlunoAcesso.MapearPost(app, "aluno/SalvarParcelasNegociacao", (HttpRequest request) => SalvarParcelasNegociacao(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/EfetivarPagamento", (HttpRequest request) => EfetivarPagamento(dados, request));
        }

        /// <summary>
        /// GET BuscarDadosFinanceiros: todos os títulos do aluno do token, com a situação.
        /// </summary>
        private static IResult BuscarDadosFinanceiros(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                return Resposta.Sucesso(Titulos(contexto)
                    .OrderBy(t => t.DataVencimento)
                    .Select(t => new
                    {
                        Descricao = t.DescricaoServico + " - parcela " + t.NumeroParcela.ToString(CultureInfo.InvariantCulture),
                        Status = SituacaoFinanceiro(t),
                        Vencimento = t.DataVencimento
                    })
                    .ToList());
            }
        }

        /// <summary>
        /// GET BuscarParcelasEmAbertoAluno (e, no stricto sensu, BuscarDadosFinanceirosStrictoSensu/{p}): os
        /// títulos em aberto ou bloqueados do aluno (do vínculo do token), num EmitirBoletoAbertoDTO com uma
        /// parcela e um boleto por título; lista vazia quando não há. No stricto sensu, {p} pode nomear o
        /// vínculo ({seqPessoaAtuacao}) quando o token não o nomeia.
        /// </summary>
        private static IResult BuscarParcelasEmAberto(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? seqVinculo = p == null ? null : AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 0, "seqPessoaAtuacao", "seqVinculo");
                if (seqVinculo != null && contexto.Vinculo == null)
                {
                    contexto.Vinculo = contexto.Aluno.Instituicoes.SelectMany(i => i.Vinculos).FirstOrDefault(v => v.Seq == seqVinculo);
                    if (contexto.Vinculo == null)
                    {
                        return Resposta.Falha("Vínculo não encontrado para o aluno.");
                    }
                }

                List<TituloAluno> abertos = Titulos(contexto).Where(EmAberto).OrderBy(t => t.DataVencimento).ToList();
                if (abertos.Count == 0)
                {
                    return Resposta.Sucesso(new List<object>());
                }

                string cancelamento = dados.Aluno.Links.TryGetValue("CancelarEnvioBoleto", out string modelo) ? AlunoAcesso.Preencher(modelo, contexto.Usuario) : null;
                string curso = contexto.Vinculo != null ? contexto.Vinculo.DescricaoCurso : contexto.Aluno.NomeCurso;

                return Resposta.Sucesso(new List<object>
                {
                    new
                    {
                        Seq = abertos[0].SeqServico,
                        abertos[0].SeqServico,
                        DescricaoServico = curso,
                        UrlDeCancelamentoCorreios = cancelamento,
                        IsExibirCancelarEnvioCorreios = contexto.Vinculo == null && !string.IsNullOrEmpty(cancelamento),
                        Parcelas = abertos.Select(t => new
                        {
                            t.NumeroParcela,
                            t.SemestreParcela,
                            t.AnoParcela,
                            t.DataLimitePagamento,
                            DataVencimentoTitulo = t.DataVencimento,
                            Boletos = new[]
                            {
                                new
                                {
                                    NomePessoa = t.NomeResponsavel ?? contexto.Usuario.Nome,
                                    TipoSituacaoTitulo = SituacaoFinanceiro(t),
                                    t.SeqTitulo,
                                    t.SeqServico,
                                    SeqSituacaoTitulo = SituacaoAcademico(t)
                                }
                            }
                        }).ToList()
                    }
                });
            }
        }

        /// <summary>
        /// POST RecuperarBoleto ({seqTitulo, seqServico, onlineShapping, NomeCurso}): os dados do boleto de um
        /// título em aberto do aluno do token.
        /// </summary>
        private static async Task<IResult> RecuperarBoleto(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.LerJson(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? seqTitulo = AlunoAcesso.Numero(corpo, 0, "seqTitulo");
                TituloAluno titulo = Titulos(contexto).FirstOrDefault(t => t.SeqTitulo == seqTitulo);
                if (titulo == null || !EmAberto(titulo) || titulo.Situacao == SITUACAO_BLOQUEADO)
                {
                    return Resposta.Falha("Boleto não disponível para este título.");
                }

                string codigoBarras = CodigoBarras(titulo);
                return Resposta.Sucesso(new
                {
                    ImagemBanco = "Banco " + BANCO,
                    PossuiAceiteTitulo = "N",
                    QuantidadeTitulo = "1",
                    ValorUnitarioTitulo = Moeda(titulo.Valor),
                    ValorCobradoTitulo = Moeda(titulo.Valor),
                    ValorOutrosAcrescimosTitulo = Moeda(0m),
                    ValorMultaTitulo = Moeda(0m),
                    ValorOutrasDeducoesTitulo = Moeda(0m),
                    ValorDescontoTitulo = Moeda(0m),
                    ValorTitulo = Moeda(titulo.Valor),
                    DataVencimentoTitulo = titulo.DataVencimento,
                    DataProcessamentoTitulo = DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    DataTitulo = titulo.DataVencimento.AddDays(-30).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    IdentificacaoBanco = BANCO + "-7",
                    ImagemCodigoBarras = codigoBarras,
                    NumeroTitulo = titulo.SeqTitulo.ToString(CultureInfo.InvariantCulture),
                    ConvenioCedente = CARTEIRA + AGENCIA,
                    ContaCorrenteCedente = CONTA,
                    AgenciaCedente = AGENCIA,
                    DescricaoCarteira = "Carteira " + CARTEIRA,
                    CarteiraCedente = CARTEIRA,
                    CodigoBarras = codigoBarras,
                    LinhaDigitavel = LinhaDigitavel(codigoBarras),
                    IdentificacaoCedente = "ZENDEREN Minas - Sociedade Mineira de Cultura",
                    CampoLivre = codigoBarras.Substring(19),
                    NossoNumero = NossoNumero(titulo)
                });
            }
        }

        /// <summary>
        /// GET BaixarBoletoPDF/{ {SeqTitulo, SeqServico, DateTime} } (sem token, aberto no navegador): o PDF do
        /// boleto de um título em aberto.
        /// </summary>
        private static IResult BaixarBoletoPdf(Dados dados, string p)
        {
            JToken parametro = AlunoAcesso.Parametro(p);
            long? seqTitulo = AlunoAcesso.Numero(parametro, 0, "SeqTitulo");
            long? seqServico = AlunoAcesso.Numero(parametro, 1, "SeqServico");

            lock (dados.Trava)
            {
                AlunoCadastro aluno = dados.Aluno.Alunos.FirstOrDefault(a => a.Titulos.Any(t => t.SeqTitulo == seqTitulo && t.SeqServico == seqServico));
                TituloAluno titulo = aluno?.Titulos.First(t => t.SeqTitulo == seqTitulo);
                if (titulo == null || !EmAberto(titulo) || titulo.Situacao == SITUACAO_BLOQUEADO)
                {
                    return Results.NotFound();
                }

                string pagador = titulo.NomeResponsavel ?? dados.Usuarios.PorLogin(aluno.Login)?.Nome;
                string codigoBarras = CodigoBarras(titulo);
                List<string> linhas = new List<string>
                {
                    "Beneficiário: ZENDEREN Minas - Sociedade Mineira de Cultura",
                    "Agência/Código do beneficiário: " + AGENCIA + "/" + CONTA,
                    "Pagador: " + pagador,
                    "Serviço: " + titulo.DescricaoServico + " - parcela " + titulo.NumeroParcela.ToString(CultureInfo.InvariantCulture),
                    "Vencimento: " + titulo.DataVencimento.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    "Valor: R$ " + Moeda(titulo.Valor),
                    "Nosso número: " + NossoNumero(titulo),
                    string.Empty,
                    "Linha digitável: " + LinhaDigitavel(codigoBarras),
                    "Código de barras: " + codigoBarras
                };

                return Results.File(AlunoDocumentoPdf.Gerar("Boleto - Banco " + BANCO, linhas), "application/pdf", "boleto-" + titulo.SeqTitulo.ToString(CultureInfo.InvariantCulture) + ".pdf");
            }
        }

        /// <summary>
        /// GET BuscarTermoConcessaoBolsa: os termos de bolsa do aluno do token.
        /// </summary>
        private static IResult BuscarTermoConcessaoBolsa(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                int codigoAluno;
                int.TryParse(contexto.Usuario.Matricula, NumberStyles.None, CultureInfo.InvariantCulture, out codigoAluno);

                return Resposta.Sucesso(contexto.Aluno.TermosBolsa
                    .Where(t => contexto.DoContexto(t.SeqVinculo))
                    .OrderByDescending(t => t.DataInicioValidade)
                    .Select(t => new
                    {
                        t.NomeReduzidoUnidade,
                        CodigoUnidade = (int?)null,
                        EmailResponsavel = contexto.Usuario.Email,
                        TelefoneResponsavel = (string)null,
                        t.EnderecoUnidade,
                        EnderecoResponsavel = (string)null,
                        CpfResponsavel = contexto.Aluno.Cpf,
                        NomeResponsavel = contexto.Usuario.Nome,
                        NomeModulo = "Bolsas de estudo",
                        t.NomeServico,
                        t.DescricaoBolsa,
                        t.AnoValidade,
                        t.SemestreValidade,
                        t.TipoBolsaEstudo,
                        CodigoAutenticacaoAdesao = t.DataAdesaoTermo == null ? (Guid?)null : CodigoAdesao(t),
                        t.DataAdesaoTermo,
                        t.DataFimValidade,
                        t.DataInicioValidade,
                        t.SeqTermoConcessaoBolsa,
                        CodAluno = codigoAluno,
                        SeqAluno = codigoAluno,
                        NomeAluno = contexto.Usuario.Nome,
                        SeqServico = (int?)t.SeqServico,
                        DescricaoServico = t.NomeServico,
                        SeqOrigemGra = contexto.Usuario.Origem,
                        t.DescricaoGrupoBolsaEstudo,
                        DescricaoTipoLancamento = "Desconto",
                        PercentualContrato = (decimal?)t.PercentualContrato,
                        PercentualBolsaExtenso = t.PercentualContrato.ToString("0.##", CultureInfo.GetCultureInfo("pt-BR")) + "%",
                        ValorContrato = Moeda(t.ValorContrato),
                        ValorContratoExtenso = "R$ " + Moeda(t.ValorContrato),
                        t.TipoGrupoTermoConcessao,
                        SeqContratoBeneficio = t.SeqTermoConcessaoBolsa,
                        Situacao = t.DataAdesaoTermo == null ? "Aguardando adesão" : "Aderido",
                        Vencimento = t.DataFimValidade.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                        UrlAdesao = UrlAdesao(dados, contexto, t)
                    })
                    .ToList());
            }
        }

        /// <summary>
        /// GET RecuperarUrlAdesaoDeBolsa/{ ["tipo", "seq"] }: o endereço (encriptado) da adesão ao termo do
        /// aluno do token.
        /// </summary>
        private static IResult RecuperarUrlAdesaoDeBolsa(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? seqTermo = AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 1, "seqTermo", "setTermo");
                TermoBolsaAluno termo = contexto.Aluno.TermosBolsa.FirstOrDefault(t => t.SeqTermoConcessaoBolsa == seqTermo && contexto.DoContexto(t.SeqVinculo));
                if (termo == null)
                {
                    return Resposta.Falha("Termo de concessão de bolsa não encontrado.");
                }

                return Resposta.Sucesso(SELLEZOSecTokenHelper.EncryptForURL(UrlAdesao(dados, contexto, termo)));
            }
        }

        /// <summary>
        /// GET BuscarParcelasPagamentoCartao: os títulos em aberto que um plano de cartão aceita e que não
        /// estão numa negociação efetivada, como lista JSON encriptada.
        /// </summary>
        private static IResult BuscarParcelasPagamentoCartao(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                var parcelas = ParcelasCartao(dados, contexto)
                    .Select(pt =>
                    {
                        TituloAluno t = pt.Titulo;
                        PlanoPagamentoCartao plano = pt.Plano;
                        decimal credito = Math.Round(t.Valor * (1 + plano.PercentualAcrescimoCredito / 100m), 2);
                        return new
                        {
                            SeqTituloOrigem = t.SeqTitulo,
                            TipoDocumentoCartaoWeb = 1,
                            QuantiadeMaximaParcelasCredito = plano.QuantidadeMaximaParcelasCredito,
                            plano.QuantidadeMaximaParcelasBoleto,
                            t.SeqServico,
                            MensagemPlanoPagamento = plano.Mensagem,
                            ValorBoleto = t.Valor,
                            ValorDebito = t.Valor,
                            ValorCredito = credito,
                            ValorTituloGerado = Moeda(t.Valor),
                            DataVencimentoTitulo = t.DataVencimento,
                            t.NumeroParcela,
                            AnoSemestre = t.SemestreParcela.ToString(CultureInfo.InvariantCulture) + "/" + t.AnoParcela.ToString(CultureInfo.InvariantCulture),
                            Servico = t.DescricaoServico,
                            PlanoPagamentoCartao = plano.Descricao,
                            SeqDetalhePlanoPagamentoCartao = plano.Seq * 100 + t.NumeroParcela,
                            SeqPlanoPagamentoCartao = plano.Seq,
                            Seq = (long)t.SeqTitulo,
                            SeqTituloGerado = 0,
                            Pagador = t.NomeResponsavel ?? contexto.Usuario.Nome
                        };
                    })
                    .ToList();

                return Resposta.Sucesso(SELLEZOSecTokenHelper.EncryptForURL(JsonConvert.SerializeObject(parcelas)));
            }
        }

        /// <summary>
        /// POST SalvarParcelasNegociacao (corpo: texto JSON com a lista encriptada): guarda a negociação das
        /// parcelas escolhidas, que têm de ser do aluno, negociáveis e do mesmo plano; substitui a que ainda
        /// não foi paga. Valor false quando recusada.
        /// </summary>
        private static async Task<IResult> SalvarParcelasNegociacao(Dados dados, HttpRequest request)
        {
            string corpo = await Parametros.LerCorpo(request);
            string encriptado;
            try
            {
                encriptado = JsonConvert.DeserializeObject<string>(corpo);
            }
            catch (JsonException)
            {
                encriptado = corpo;
            }

            JArray lista = AlunoAcesso.Parametro(encriptado) as JArray;

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                if (lista == null || lista.Count == 0)
                {
                    return Resposta.Sucesso(false);
                }

                var negociaveis = ParcelasCartao(dados, contexto).ToList();
                List<long?> escolhidos = lista.Select(item => AlunoAcesso.Numero(item, 0, "SeqTituloOrigem")).ToList();
                var parcelas = escolhidos.Select(seq => negociaveis.FirstOrDefault(n => n.Titulo.SeqTitulo == seq)).ToList();

                if (parcelas.Any(pt => pt == null) || parcelas.Select(pt => pt.Plano.Seq).Distinct().Count() != 1)
                {
                    return Resposta.Sucesso(false);
                }

                AlunoDados aluno = dados.Aluno;
                aluno.Negociacoes.RemoveAll(n => !n.Efetivada && n.Login == contexto.Usuario.Login && n.SeqVinculo == contexto.Vinculo?.Seq);
                aluno.Negociacoes.Add(new NegociacaoCartao
                {
                    Codigo = aluno.Negociacoes.Count == 0 ? 1 : aluno.Negociacoes.Max(n => n.Codigo) + 1,
                    Login = contexto.Usuario.Login,
                    SeqVinculo = contexto.Vinculo?.Seq,
                    SeqTitulos = parcelas.Select(pt => pt.Titulo.SeqTitulo).Distinct().ToList(),
                    DataCriacao = DateTime.Now
                });

                return Resposta.Sucesso(true);
            }
        }

        /// <summary>
        /// GET EfetivarPagamento: efetiva a negociação salva do aluno (os títulos passam a negociados e saem
        /// das listas em aberto) e devolve, encriptado, o endereço da página de pagamento.
        /// </summary>
        private static IResult EfetivarPagamento(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                NegociacaoCartao negociacao = dados.Aluno.Negociacoes.LastOrDefault(n => !n.Efetivada && n.Login == contexto.Usuario.Login && n.SeqVinculo == contexto.Vinculo?.Seq);
                if (negociacao == null)
                {
                    return Resposta.Falha("Nenhuma negociação salva para pagamento.");
                }

                List<TituloAluno> titulos = contexto.Aluno.Titulos.Where(t => negociacao.SeqTitulos.Contains(t.SeqTitulo)).ToList();
                if (titulos.Any(t => !EmAberto(t)))
                {
                    return Resposta.Falha("Há parcelas da negociação que não estão mais em aberto.");
                }

                titulos.ForEach(t => t.Situacao = SITUACAO_NEGOCIADO);
                negociacao.Efetivada = true;

                string modelo;
                dados.Aluno.Links.TryGetValue("PagamentoCartao", out modelo);
                string url = AlunoAcesso.Preencher(modelo, contexto.Usuario, new Dictionary<string, string>
                {
                    { "Codigo", negociacao.Codigo.ToString(CultureInfo.InvariantCulture) },
                    { "Valor", titulos.Sum(t => t.Valor).ToString("0.00", CultureInfo.InvariantCulture) }
                });

                return Resposta.Sucesso(SELLEZOSecTokenHelper.EncryptForURL(url));
            }
        }

        /// <summary>
        /// Os títulos do aluno no contexto (no stricto sensu, do vínculo do token).
        /// </summary>
        private static IEnumerable<TituloAluno> Titulos(ContextoAluno contexto)
        {
            return contexto.Aluno.Titulos.Where(t => contexto.DoContexto(t.SeqVinculo));
        }

        /// <summary>
        /// Os títulos em aberto que um plano de cartão aceita, com o plano.
        /// </summary>
        private static IEnumerable<TituloPlano> ParcelasCartao(Dados dados, ContextoAluno contexto)
        {
            return Titulos(contexto)
                .Where(t => t.Situacao == SITUACAO_ABERTO && t.SeqPlanoPagamentoCartao != null)
                .Select(t => new TituloPlano(t, dados.Aluno.PlanosPagamentoCartao.FirstOrDefault(pl => pl.Seq == t.SeqPlanoPagamentoCartao)))
                .Where(pt => pt.Plano != null)
                .OrderBy(pt => pt.Titulo.DataVencimento);
        }

        private static bool EmAberto(TituloAluno titulo)
        {
            return titulo.Situacao == SITUACAO_ABERTO || titulo.Situacao == SITUACAO_BLOQUEADO;
        }

        private static int SituacaoFinanceiro(TituloAluno titulo)
        {
            switch (titulo.Situacao)
            {
                case SITUACAO_PAGO:
                case SITUACAO_NEGOCIADO:
                    return SGF_PAGO;
                case SITUACAO_BLOQUEADO:
                    return SGF_BLOQUEADO;
                default:
                    return DateTime.Today > titulo.DataLimitePagamento.Date ? SGF_VENCIDO : SGF_EM_ABERTO;
            }
        }

        private static short SituacaoAcademico(TituloAluno titulo)
        {
            switch (titulo.Situacao)
            {
                case SITUACAO_PAGO:
                case SITUACAO_NEGOCIADO:
                    return ACADEMICO_PAGO;
                case SITUACAO_BLOQUEADO:
                    return ACADEMICO_BLOQUEADO_ACORDO;
                default:
                    return ACADEMICO_ABERTO;
            }
        }

        private static string UrlAdesao(Dados dados, ContextoAluno contexto, TermoBolsaAluno termo)
        {
            string modelo;
            dados.Aluno.Links.TryGetValue("AdesaoBolsa", out modelo);
            return AlunoAcesso.Preencher(modelo, contexto.Usuario, new Dictionary<string, string>
            {
                { "SeqTermo", termo.SeqTermoConcessaoBolsa.ToString(CultureInfo.InvariantCulture) },
                { "Tipo", termo.TipoGrupoTermoConcessao.ToString(CultureInfo.InvariantCulture) }
            });
        }

        /// <summary>
        /// Código de autenticação da adesão, o mesmo a cada leitura do termo.
        /// </summary>
        private static Guid CodigoAdesao(TermoBolsaAluno termo)
        {
            byte[] bytes = new byte[16];
            BitConverter.GetBytes(termo.SeqTermoConcessaoBolsa).CopyTo(bytes, 0);
            BitConverter.GetBytes(termo.DataAdesaoTermo.Value.Ticks).CopyTo(bytes, 8);
            return new Guid(bytes);
        }

        private static string Moeda(decimal valor)
        {
            return valor.ToString("N2", CultureInfo.GetCultureInfo("pt-BR"));
        }

        private static string NossoNumero(TituloAluno titulo)
        {
            return CARTEIRA + "/" + titulo.SeqTitulo.ToString("D8", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// O código de barras (44 dígitos, padrão FEBRABAN) do título: banco, moeda, dígito geral, fator de
        /// vencimento, valor e campo livre (carteira, nosso número, agência, conta).
        /// </summary>
        private static string CodigoBarras(TituloAluno titulo)
        {
            int fator = (titulo.DataVencimento.Date - new DateTime(1997, 10, 7)).Days;
            while (fator > 9999)
            {
                fator -= 9000;
            }

            string valor = ((long)Math.Round(titulo.Valor * 100m)).ToString("D10", CultureInfo.InvariantCulture);
            string campoLivre = (CARTEIRA + titulo.SeqTitulo.ToString("D8", CultureInfo.InvariantCulture) + AGENCIA + CONTA).PadRight(25, '0');

            string semDigito = BANCO + "9" + fator.ToString("D4", CultureInfo.InvariantCulture) + valor + campoLivre;
            return semDigito.Substring(0, 4) + DigitoModulo11(semDigito).ToString(CultureInfo.InvariantCulture) + semDigito.Substring(4);
        }

        /// <summary>
        /// A linha digitável (47 dígitos, com os pontos e espaços de costume) do código de barras.
        /// </summary>
        private static string LinhaDigitavel(string codigoBarras)
        {
            string campo1 = codigoBarras.Substring(0, 4) + codigoBarras.Substring(19, 5);
            string campo2 = codigoBarras.Substring(24, 10);
            string campo3 = codigoBarras.Substring(34, 10);
            campo1 += DigitoModulo10(campo1).ToString(CultureInfo.InvariantCulture);
            campo2 += DigitoModulo10(campo2).ToString(CultureInfo.InvariantCulture);
            campo3 += DigitoModulo10(campo3).ToString(CultureInfo.InvariantCulture);

            return campo1.Substring(0, 5) + "." + campo1.Substring(5) + " "
                + campo2.Substring(0, 5) + "." + campo2.Substring(5) + " "
                + campo3.Substring(0, 5) + "." + campo3.Substring(5) + " "
                + codigoBarras.Substring(4, 1) + " " + codigoBarras.Substring(5, 14);
        }

        private static int DigitoModulo10(string numero)
        {
            int soma = 0;
            int peso = 2;
            for (int i = numero.Length - 1; i >= 0; i--)
            {
                int produto = (numero[i] - '0') * peso;
                soma += produto / 10 + produto % 10;
                peso = peso == 2 ? 1 : 2;
            }

            int digito = 10 - (soma % 10);
            return digito == 10 ? 0 : digito;
        }

        private static int DigitoModulo11(string numero)
        {
            int soma = 0;
            int peso = 2;
            for (int i = numero.Length - 1; i >= 0; i--)
            {
                soma += (numero[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }

            int digito = 11 - (soma % 11);
            return digito == 0 || digito == 10 || digito == 11 ? 1 : digito;
        }

        #endregion
    }
}
