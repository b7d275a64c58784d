// Stand-in for the institution's web APIs: the student's sign-in and own data, as 011's
// InformacoesUsuarioService and NotificacoesService call them: origins, VerificarLogin, student data
// and photo, the virtual ID card, the server clock, the device's push choice, and the access
// credentials with the e-mail password change.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Server.Comum;
using Server.Modelos;
using Server.Modelos.Aluno;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas de entrada e dados do aluno, carteirinha, notificações do dispositivo e credenciais de acesso.
    /// </summary>
    public static class AlunoUsuarioRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Caminho do POST de notificações do aplicativo do aluno (o de /ValsaZo.WebApi/v4 é o institucional).
        /// </summary>
        public const string URL_ATUALIZAR_NOTIFICACOES = "/Mobile.WebApi/v4/aluno/AtualizarNotificacoes";

        /// <summary>
        /// Tamanho mínimo da nova senha do e-mail (o aplicativo também o exige).
        /// </summary>
        public const int TAMANHO_MINIMO_SENHA = 8;

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            AlunoAcesso.MapearGet(app, "aluno/BuscarListaDeOrigem", () => BuscarListaDeOrigem(dados));
            AlunoAcesso.MapearGet(app, "aluno/VerificarLogin", (HttpRequest request) => VerificarLogin(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/RecuperarDadosDoAluno", (HttpRequest request) => VerificarLogin(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/BuscarInformacoesDoAluno", (HttpRequest request) => BuscarInformacoesDoAluno(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/BuscarFotoAlunoString", (HttpRequest request) => BuscarFotoAluno(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/BuscarCarteirinhaAluno", (HttpRequest request) => BuscarCarteirinhaAluno(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/BuscarDateTimeUTCServidor", () => Resposta.Json(DateTime.UtcNow));
            app.MapPost(URL_ATUALIZAR_NOTIFICACOES, (HttpRequest request) => AtualizarNotificacoes(dados, request));
            AlunoAcesso.MapearGet(app, "credencialDeAcesso/BuscarCredencialDeAcesso", (HttpRequest request) => BuscarCredencialDeAcesso(dados, request));
            AlunoAcesso.MapearGet(app, "credencialDeAcesso/AlterarSenhaZENDERENMail/{senha}", (HttpRequest request, string senha) => AlterarSenhaEmail(dados, request, senha));
        }

        /// <summary>
        /// GET BuscarListaDeOrigem (sem token): as origens do seletor do login.
        /// </summary>
        private static IResult BuscarListaDeOrigem(Dados dados)
        {
            lock (dados.Trava)
            {
                return Resposta.Sucesso(dados.Aluno.Origens.Select(o => new { o.CodOrigem, o.Nome }).ToList());
            }
        }

        /// <summary>
        /// GET VerificarLogin / RecuperarDadosDoAluno: o Usuario do aplicativo para o aluno do token. A
        /// origem do token não é conferida: o aplicativo chama esta rota também com a origem "1" fixa
        /// (Mais opções, Início) para alunos de qualquer origem.
        /// </summary>
        private static IResult VerificarLogin(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                return Resposta.Sucesso(CriarUsuario(contexto));
            }
        }

        /// <summary>
        /// GET BuscarInformacoesDoAluno: nome, curso, situação, matrícula, documentos e foto (PNG em base 64).
        /// </summary>
        private static IResult BuscarInformacoesDoAluno(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                AlunoCadastro aluno = contexto.Aluno;
                return Resposta.Sucesso(new
                {
                    FotoAluno = Foto(contexto.Usuario),
                    Nome = contexto.Usuario.Nome,
                    Curso = contexto.Vinculo != null ? contexto.Vinculo.DescricaoCurso : aluno.NomeCurso,
                    Situacao = contexto.Vinculo != null ? contexto.Vinculo.Situacao : aluno.Situacao,
                    Matricula = contexto.Vinculo != null ? contexto.Vinculo.NumeroRegistroAcademico.ToString(CultureInfo.InvariantCulture) : contexto.Usuario.Matricula,
                    RgAluno = aluno.Rg,
                    CpfAluno = aluno.Cpf,
                    DataNascimento = (DateTime?)aluno.DataNascimento
                });
            }
        }

        /// <summary>
        /// GET BuscarFotoAlunoString: a foto do aluno, PNG em base 64.
        /// </summary>
        private static IResult BuscarFotoAluno(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                return Resposta.Sucesso(Foto(contexto.Usuario));
            }
        }

        /// <summary>
        /// GET BuscarCarteirinhaAluno: a página HTML da carteirinha, que o aplicativo mostra como veio; sem
        /// carteirinha ativa, o aviso como texto JSON ("Aviso: ...").
        /// </summary>
        private static IResult BuscarCarteirinhaAluno(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                AlunoCadastro aluno = contexto.Aluno;
                CarteirinhaAluno carteirinha = aluno.Carteirinha;
                if (carteirinha == null || !carteirinha.Ativa || carteirinha.Validade.Date < DateTime.Today)
                {
                    return Resposta.Json("Aviso: Sua carteirinha virtual não está disponível.\nProcure a secretaria do seu curso para emitir a carteirinha.");
                }

                string curso = contexto.Vinculo != null ? contexto.Vinculo.DescricaoCurso : aluno.NomeCurso;
                string matricula = contexto.Vinculo != null ? contexto.Vinculo.NumeroRegistroAcademico.ToString(CultureInfo.InvariantCulture) : contexto.Usuario.Matricula;
                string unidade = contexto.Vinculo != null ? contexto.Vinculo.DescricaoLocalidade : aluno.NomeUnidade;

                StringBuilder html = new StringBuilder();
                html.Append("<!DOCTYPE html><html><head><meta charset='utf-8'><title>Carteirinha virtual</title></head><body>");
                html.Append("<div class='carteirinha'>");
                html.Append("<h1>ZENDEREN Minas</h1>");
                html.Append("<img alt='Foto' src='data:image/png;base64,").Append(Foto(contexto.Usuario)).Append("'/>");
                html.Append("<p class='nome'>").Append(AlunoAcesso.Html(contexto.Usuario.Nome)).Append("</p>");
                html.Append("<p class='matricula'>Matrícula: ").Append(AlunoAcesso.Html(matricula)).Append("</p>");
                html.Append("<p class='curso'>").Append(AlunoAcesso.Html(curso)).Append("</p>");
                html.Append("<p class='unidade'>").Append(AlunoAcesso.Html(unidade)).Append("</p>");
                html.Append("<p class='validade'>Válida até ").Append(carteirinha.Validade.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)).Append("</p>");
                html.Append("<p class='via'>").Append(carteirinha.Via.ToString(CultureInfo.InvariantCulture)).Append("ª via</p>");
                html.Append("<p class='codigo-barras'>").Append(AlunoAcesso.Html(carteirinha.CodBarras)).Append("</p>");
                html.Append("</div></body></html>");

                return Results.Text(html.ToString(), "text/html", Encoding.UTF8);
            }
        }

        /// <summary>
        /// POST AtualizarNotificacoes: guarda a escolha do dispositivo para o usuário do Token do corpo.
        /// </summary>
        private static async Task<IResult> AtualizarNotificacoes(Dados dados, HttpRequest request)
        {
            JObject corpo;
            try
            {
                corpo = JObject.Parse(await Parametros.LerCorpo(request));
            }
            catch (JsonException)
            {
                return Results.BadRequest();
            }

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(Texto(corpo, "Token"), dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                DispositivoAluno dispositivo = new DispositivoAluno
                {
                    Login = contexto.Usuario.Login,
                    TokenNotificacao = Texto(corpo, "TokenNotificacao"),
                    TokenFirebase = Texto(corpo, "TokenFirebase"),
                    PermiteNotificacoes = Logico(corpo, "PermiteNotificacoes"),
                    NotificacoesGerais = Logico(corpo, "NotificacoesGerais"),
                    NotificacoesSGA = Logico(corpo, "NotificacoesSGA"),
                    NomeDispositivo = Texto(corpo, "NomeDispositivo"),
                    DataAtualizacao = DateTime.Now
                };

                string chave = !string.IsNullOrEmpty(dispositivo.TokenFirebase) ? dispositivo.TokenFirebase : dispositivo.TokenNotificacao;
                if (string.IsNullOrEmpty(chave))
                {
                    return Results.BadRequest();
                }

                dados.Aluno.Dispositivos[chave] = dispositivo;
                return Resposta.Json(true);
            }
        }

        /// <summary>
        /// GET BuscarCredencialDeAcesso?tipoAplicacao=n: as credenciais do perfil do usuário do token, com o
        /// texto preenchido com os dados dele e, no e-mail, a data da última troca de senha.
        /// </summary>
        private static IResult BuscarCredencialDeAcesso(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                SenhaEmailAlterada senhaEmail;
                dados.Aluno.SenhasEmail.TryGetValue(contexto.Usuario.Login, out senhaEmail);

                var credenciais = dados.Aluno.Credenciais
                    .Where(c => c.Perfis.Contains(contexto.Usuario.Perfil, StringComparer.OrdinalIgnoreCase))
                    .OrderBy(c => c.Ordem)
                    .Select(c => new
                    {
                        c.Ordem,
                        c.Titulo,
                        Descricao = c.EhEmail && senhaEmail != null
                            ? c.Descricao + " Senha alterada em " + senhaEmail.DataAlteracao.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture) + "."
                            : c.Descricao,
                        TextoCredencial = AlunoAcesso.Preencher(c.TextoCredencial, contexto.Usuario, null, false),
                        LinkAcessoProduto = AlunoAcesso.Preencher(c.LinkAcessoProduto, contexto.Usuario),
                        LinkManualProduto = AlunoAcesso.Preencher(c.LinkManualProduto, contexto.Usuario),
                        c.MensagemTrocaSenha,
                        LinkTrocaSenha = AlunoAcesso.Preencher(c.LinkTrocaSenha, contexto.Usuario),
                        IsBtnAcessoVisible = !string.IsNullOrEmpty(c.LinkAcessoProduto),
                        IsBtnManualDoProdutoVisible = !string.IsNullOrEmpty(c.LinkManualProduto),
                        IsBtnTrocarSenhaVisible = c.TrocaSenhaTelaInterna || !string.IsNullOrEmpty(c.LinkTrocaSenha),
                        c.TrocaSenhaTelaInterna,
                        Botoes = c.Botoes.Select(b => new { b.Label, Link = AlunoAcesso.Preencher(b.Link, contexto.Usuario) }).ToList()
                    })
                    .ToList();

                return Resposta.Sucesso(credenciais);
            }
        }

        /// <summary>
        /// GET AlterarSenhaZENDERENMail/{senha encriptada}: troca a senha do e-mail do usuário do token. Valor
        /// false quando a senha é curta demais ou igual à atual.
        /// </summary>
        private static IResult AlterarSenhaEmail(Dados dados, HttpRequest request, string senhaEncriptada)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                string senha = Parametros.Decriptar(senhaEncriptada);
                if (senha == null)
                {
                    return Resposta.Falha("Senha inválida.");
                }

                SenhaEmailAlterada atual;
                dados.Aluno.SenhasEmail.TryGetValue(contexto.Usuario.Login, out atual);

                if (senha.Length < TAMANHO_MINIMO_SENHA || (atual != null && string.Equals(atual.Senha, senha, StringComparison.Ordinal)))
                {
                    return Resposta.Sucesso(false);
                }

                dados.Aluno.SenhasEmail[contexto.Usuario.Login] = new SenhaEmailAlterada { Senha = senha, DataAlteracao = DateTime.Now };
                return Resposta.Sucesso(true);
            }
        }

        /// <summary>
        /// O Usuario que VerificarLogin devolve.
        /// </summary>
        private static object CriarUsuario(ContextoAluno contexto)
        {
            AlunoCadastro aluno = contexto.Aluno;
            return new
            {
                CodOrigem = contexto.Usuario.Origem,
                Matricula = contexto.Usuario.Matricula,
                NomeAluno = contexto.Usuario.Nome,
                NomeCurso = contexto.Vinculo != null ? contexto.Vinculo.DescricaoCurso : aluno.NomeCurso,
                aluno.AvaliacaoCPA,
                UrlAvaliacaoCPA = aluno.AvaliacaoCPA ? aluno.UrlAvaliacaoCPA : null,
                aluno.NomeUnidade,
                aluno.Turno,
                CodigoPessoa = contexto.Usuario.CodigoPessoa
            };
        }

        /// <summary>
        /// A foto do usuário: um PNG de uma cor tirada do login, em base 64.
        /// </summary>
        private static string Foto(Usuario usuario)
        {
            return Convert.ToBase64String(ImagemPng.GerarParaNome(usuario.Login));
        }

        private static string Texto(JObject corpo, string nome)
        {
            JToken valor = corpo.GetValue(nome, StringComparison.OrdinalIgnoreCase);
            return valor == null || valor.Type == JTokenType.Null ? null : valor.ToString();
        }

        private static bool Logico(JObject corpo, string nome)
        {
            JToken valor = corpo.GetValue(nome, StringComparison.OrdinalIgnoreCase);
            return valor != null && valor.Type == JTokenType.Boolean && (bool)valor;
        }

        #endregion
    }
}
