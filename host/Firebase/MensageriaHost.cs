// Stands in for Firebase Cloud Messaging on the phone and part 020's use of it: MainActivity's TokenProcessing (the
// device token and the topic), MyFirebaseMessagingService.OnMessageReceived (a push with its data keys) and the tap
// on the notification (MainActivity.OnNewIntent / ExecuteStackNavigation). No Firebase here: the device token is
// one of this install, and a push is what the host's "push" command hands in.
using System;
using System.Collections.Generic;
using SELLEZO.Framework.Mobile.Droid1;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.Util;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Token do aparelho, tópicos inscritos e notificações recebidas. O que 020 faz com o aplicativo ao
    /// receber um push (NotificationStackManager.NotificationInfo e AwakeNavigation) fica em
    /// <see cref="AoReceberNotificacao"/>, que o início do aplicativo liga.
    /// </summary>
    public static class MensageriaHost
    {
        #region Constantes

        /// <summary>
        /// Título das notificações (SendNotification de 020).
        /// </summary>
        public const string TituloNotificacao = "ZENDEREN Mobile";

        #endregion

        #region Campos

        private static readonly List<string> _topicos = new List<string>();
        private static readonly List<string> _notificacoes = new List<string>();

        #endregion

        #region Propriedades

        /// <summary>
        /// O que MyFirebaseMessagingService faz com o aplicativo ao receber um push que o usuário pode
        /// ver: recebe a NotificationInfo (null quando o push não nomeia página). Sem ele, o push só
        /// mostra a notificação.
        /// </summary>
        public static Action<NotificationInfo> AoReceberNotificacao { get; set; }

        /// <summary>
        /// Token do aparelho no Firebase: um desta instalação (da pasta de dados), o mesmo a cada início.
        /// </summary>
        public static string TokenDispositivo
        {
            get
            {
                return "host-" + PlataformaHost.Servicos.GetMD5Hash(PlataformaHost.PastaDados);
            }
        }

        /// <summary>
        /// Tópicos em que o aparelho se inscreveu, em ordem.
        /// </summary>
        public static IReadOnlyList<string> Topicos
        {
            get
            {
                lock (_topicos)
                {
                    return _topicos.ToArray();
                }
            }
        }

        /// <summary>
        /// Textos das notificações mostradas, em ordem.
        /// </summary>
        public static IReadOnlyList<string> Notificacoes
        {
            get
            {
                lock (_notificacoes)
                {
                    return _notificacoes.ToArray();
                }
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// O que InitFirebase de MainActivity deixa pronto: o token é processado quando o aplicativo
        /// pede (FirebaseTokenHelper.Refresh).
        /// </summary>
        public static void Iniciar()
        {
            FirebaseTokenHelper.Refresh = _ => ProcessarToken();
        }

        /// <summary>
        /// TokenProcessing de MainActivity: guarda o token quando nunca foi registrado, está vazio ou
        /// mudou, e inscreve o aparelho no tópico corrente. Aqui a resposta do Firebase é imediata.
        /// </summary>
        public static void ProcessarToken()
        {
            try
            {
                var token = TokenDispositivo;

                CommonProperties.IsSameFirebaseRegistered = CommonProperties.FirebaseToken == token;

                if (!CommonProperties.IsFirebaseRegistered || string.IsNullOrWhiteSpace(CommonProperties.FirebaseToken) || !CommonProperties.IsSameFirebaseRegistered)
                {
                    try
                    {
                        CommonProperties.FirebaseToken = token;
                        CommonProperties.OSToken = token;
                        FirebaseTokenHelper.IsValid = true;
                        InscreverTopicoCorrente();
                    }
                    catch (Exception)
                    {
                        FirebaseTokenHelper.IsValid = false;
                    }
                }
                else
                {
                    FirebaseTokenHelper.IsValid = true;
                    InscreverTopicoCorrente();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("[firebase] falha ao obter o token: " + ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Um push chega com estas chaves de dados e o usuário toca a notificação: OnMessageReceived
        /// (mostra a notificação quando login e appType são do usuário guardado e entrega a
        /// NotificationInfo a <see cref="AoReceberNotificacao"/>), depois OnNewIntent. Devolve o que
        /// aconteceu, para o host escrever.
        /// </summary>
        public static string Entregar(IDictionary<string, string> dados)
        {
            var appType = Valor(dados, "appType");
            var tabCurrentPage = Valor(dados, "tabCurrentPage");
            var dictionary = Valor(dados, "dictionary");
            var message = Valor(dados, "message");
            var login = Valor(dados, "login");

            if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(appType))
            {
                return "[push] ignorado: sem login ou appType.";
            }

            ApplicationType tipo;

            if (!Enum.TryParse(appType, out tipo) || !Enum.IsDefined(typeof(ApplicationType), tipo))
            {
                return "[push] ignorado: appType desconhecido \"" + appType + "\".";
            }

            if (!PodeVerNotificacao(login, tipo))
            {
                return "[push] ignorado: o login não é o do usuário guardado.";
            }

            lock (_notificacoes)
            {
                _notificacoes.Add(message);
            }

            var relato = "[push] notificação \"" + TituloNotificacao + ": " + message + "\"";

            try
            {
                NotificationInfo informacao = null;

                if (!string.IsNullOrWhiteSpace(tabCurrentPage))
                {
                    informacao = new NotificationInfo
                    {
                        ApplicationType = tipo,
                        TabCurrentPage = TipoDePagina(tabCurrentPage, tipo),
                        PushParameters = dictionary,
                        CodPessoa = login
                    };
                }

                if (AoReceberNotificacao == null)
                {
                    relato += "; nenhum receptor ligado (MensageriaHost.AoReceberNotificacao)";
                }
                else
                {
                    AoReceberNotificacao(informacao);
                }
            }
            catch (Exception ex)
            {
                // 020 descarta o erro: a notificação fica mostrada e nada é entregue ao aplicativo.
                relato += "; não entregue: " + ex.GetBaseException().Message;
            }

            Abrir(tipo != ApplicationType.ValsaZo);
            return relato + "; aberta.";
        }

        /// <summary>
        /// O toque na notificação (OnNewIntent, ExecuteStackNavigation): com ação de pilha, os avisos
        /// que fazem o NotificationStackManager navegar e depois esquecer o push; o selo é limpo.
        /// </summary>
        public static void Abrir(bool acaoDePilha)
        {
            if (acaoDePilha)
            {
                MessagingCenter.Send("ValsaZo", "InitializePushStackManager");
                MessagingCenter.Send("ValsaZo", "FinalizePushStackManager");
            }

            if (CrossBadge.Current != null)
            {
                CrossBadge.Current.ClearBadge();
            }
        }

        private static void InscreverTopicoCorrente()
        {
            var topico = CommonProperties.TopicoCorrente;

            if (string.IsNullOrEmpty(topico))
            {
                return;
            }

            lock (_topicos)
            {
                if (!_topicos.Contains(topico))
                {
                    _topicos.Add(topico);
                }
            }
        }

        /// <summary>
        /// IsAllowedViewingNotification de 020: com um usuário guardado (aluno, ou professor, cujo login
        /// fica encriptado), só o push do login dele é mostrado.
        /// </summary>
        private static bool PodeVerNotificacao(string login, ApplicationType tipo)
        {
            var configuracoes = new ConfiguracoesHost(PlataformaHost.PastaDados);

            switch (tipo)
            {
                case ApplicationType.Aluno:
                    var aluno = configuracoes.GetValueOrDefault<string>("username_aluno_key");
                    return string.IsNullOrEmpty(aluno) || aluno.Equals(login);
                case ApplicationType.Professor:
                    var professor = configuracoes.GetValueOrDefault<string>("username_key");
                    return string.IsNullOrEmpty(professor) || SMCPCLCryto.DecryptForURL(professor).Equals(login);
                default:
                    return true;
            }
        }

        /// <summary>
        /// CreatePageType de 020: para o professor, MOBILE_COMUNICACAO abre as conversas dele
        /// (MOBILE_COMUNICACAO_PROFESSOR). Um nome que não é PushPageType lança exceção.
        /// </summary>
        private static PushPageType TipoDePagina(string pagina, ApplicationType tipo)
        {
            if (tipo == ApplicationType.Professor && pagina.Equals(PushPageType.MOBILE_COMUNICACAO.ToString()))
            {
                return PushPageType.MOBILE_COMUNICACAO_PROFESSOR;
            }

            return (PushPageType)Enum.Parse(typeof(PushPageType), pagina);
        }

        private static string Valor(IDictionary<string, string> dados, string chave)
        {
            string valor;
            return dados.TryGetValue(chave, out valor) && valor != null ? valor : string.Empty;
        }

        #endregion
    }
}
