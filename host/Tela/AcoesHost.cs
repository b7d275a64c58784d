// Stands in for the user's finger on the phone: what the Android renderers send to Xamarin.Forms when an element of
// the screen (TelaHost) is touched, typed into, toggled or picked, and the back key.
using System;
using System.Globalization;
using System.Linq;
using CarouselView.FormsPlugin.Abstractions;
using Xamarin.Forms;
using Segmentos = SegmentedControl.FormsPlugin.Abstractions.SegmentedControl;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Ações do usuário sobre os elementos numerados da tela. Um elemento que não aceita a ação, ou está
    /// desabilitado, é recusado com AcaoRecusadaHost (a mensagem diz por quê). Rodar no thread
    /// principal; o que a ação deixa na fila roda quando a fila for executada.
    /// </summary>
    public static class AcoesHost
    {
        #region Constantes

        private static readonly CultureInfo _cultura = CultureInfo.GetCultureInfo("pt-BR");

        #endregion

        #region Métodos

        /// <summary>
        /// Toca o elemento: botão (Clicked e Command), item da barra ou ação de contexto de uma linha
        /// (Command com CommandParameter e Clicked), view com TapGestureRecognizer (Command e Tapped
        /// de cada um), aba, linha, chave.
        /// </summary>
        public static void Tocar(ElementoTelaHost elemento)
        {
            switch (elemento.Tipo)
            {
                case TipoElementoTelaHost.Aba:
                    EscolherAba(elemento);
                    return;
                case TipoElementoTelaHost.Linha:
                    EscolherLinha(elemento);
                    return;
                case TipoElementoTelaHost.Chave:
                    Alternar(elemento);
                    return;
            }

            ExigirHabilitado(elemento);

            var botao = elemento.Alvo as IButtonController;

            if (botao != null)
            {
                botao.SendPressed();
                botao.SendReleased();
                botao.SendClicked();
                return;
            }

            var item = elemento.Alvo as MenuItem;

            if (item != null)
            {
                ((IMenuItemController)item).Activate();
                return;
            }

            var view = elemento.Alvo as View;
            var toques = view == null ? new TapGestureRecognizer[0] : TelaHost.Toques(view).ToArray();

            if (toques.Length == 0)
            {
                throw new AcaoRecusadaHost(Nome(elemento) + " não responde a toque" + Sugestao(elemento) + ".");
            }

            foreach (var toque in toques)
            {
                toque.SendTapped(view);
            }
        }

        /// <summary>
        /// Escreve o texto numa entrada, editor ou busca (o texto todo, como depois de digitado), no
        /// máximo MaxLength caracteres.
        /// </summary>
        public static void Digitar(ElementoTelaHost elemento, string texto)
        {
            var entrada = elemento.Alvo as InputView;

            if (entrada == null)
            {
                throw new AcaoRecusadaHost(Nome(elemento) + " não é um campo de texto.");
            }

            ExigirHabilitado(elemento);

            if (entrada.IsReadOnly)
            {
                throw new AcaoRecusadaHost(Nome(elemento) + " é somente leitura.");
            }

            texto = texto ?? string.Empty;

            if (entrada.MaxLength >= 0 && texto.Length > entrada.MaxLength)
            {
                texto = texto.Substring(0, entrada.MaxLength);
            }

            entrada.Text = texto;
        }

        /// <summary>
        /// Liga ou desliga uma chave (Switch), marca ou desmarca uma caixa (CheckBox).
        /// </summary>
        public static void Alternar(ElementoTelaHost elemento)
        {
            ExigirHabilitado(elemento);

            var chave = elemento.Alvo as Switch;

            if (chave != null)
            {
                chave.IsToggled = !chave.IsToggled;
                return;
            }

            var caixa = elemento.Alvo as CheckBox;

            if (caixa != null)
            {
                caixa.IsChecked = !caixa.IsChecked;
                return;
            }

            throw new AcaoRecusadaHost(Nome(elemento) + " não é uma chave.");
        }

        /// <summary>
        /// Escolhe num seletor (a opção de número <paramref name="valor"/>, a partir de 1), numa data
        /// (dd/MM/aaaa), numa hora (HH:mm), num controle de segmentos (o segmento de número valor) ou
        /// num carrossel (o item de número valor, como ao deslizar até ele).
        /// </summary>
        public static void Escolher(ElementoTelaHost elemento, string valor)
        {
            ExigirHabilitado(elemento);
            valor = (valor ?? string.Empty).Trim();

            var seletor = elemento.Alvo as Picker;

            if (seletor != null)
            {
                seletor.SelectedIndex = Posicao(valor, seletor.Items.Count);
                return;
            }

            var data = elemento.Alvo as DatePicker;

            if (data != null)
            {
                DateTime dia;

                if (!DateTime.TryParseExact(valor, new[] { "dd/MM/yyyy", "d/M/yyyy" }, _cultura, DateTimeStyles.None, out dia))
                {
                    throw new AcaoRecusadaHost("Data inválida: \"" + valor + "\" (use dd/mm/aaaa).");
                }

                if (dia < data.MinimumDate.Date || dia > data.MaximumDate.Date)
                {
                    throw new AcaoRecusadaHost("A data deve estar entre " + data.MinimumDate.ToString("dd/MM/yyyy", _cultura) + " e " + data.MaximumDate.ToString("dd/MM/yyyy", _cultura) + ".");
                }

                data.Date = dia;
                return;
            }

            var hora = elemento.Alvo as TimePicker;

            if (hora != null)
            {
                DateTime instante;

                if (!DateTime.TryParseExact(valor, new[] { "HH:mm", "H:mm" }, _cultura, DateTimeStyles.None, out instante))
                {
                    throw new AcaoRecusadaHost("Hora inválida: \"" + valor + "\" (use hh:mm).");
                }

                hora.Time = instante.TimeOfDay;
                return;
            }

            var segmentos = elemento.Alvo as Segmentos;

            if (segmentos != null)
            {
                segmentos.SelectedSegment = Posicao(valor, segmentos.Children.Count);
                return;
            }

            var carrossel = elemento.Alvo as CarouselViewControl;

            if (carrossel != null)
            {
                carrossel.Position = Posicao(valor, carrossel.ItemsSource == null ? 0 : carrossel.ItemsSource.Cast<object>().Count());
                return;
            }

            throw new AcaoRecusadaHost(Nome(elemento) + " não tem o que escolher" + Sugestao(elemento) + ".");
        }

        /// <summary>
        /// Toca uma linha de lista: a lista marca o item (SelectedItem, ItemSelected) e avisa o toque
        /// (a célula Tapped, ItemTapped), como o renderer da lista faz.
        /// </summary>
        public static void EscolherLinha(ElementoTelaHost elemento)
        {
            var lista = elemento.Dono as ListView;
            var celula = elemento.Alvo as Cell;

            if (elemento.Tipo != TipoElementoTelaHost.Linha || lista == null || celula == null)
            {
                throw new AcaoRecusadaHost(Nome(elemento) + " não é uma linha de lista" + Sugestao(elemento) + ".");
            }

            if (!lista.IsEnabled)
            {
                throw new AcaoRecusadaHost("A lista está desabilitada.");
            }

            ExigirHabilitado(elemento);
            lista.NotifyRowTapped(elemento.Grupo, elemento.Indice, celula);
        }

        /// <summary>
        /// Mostra a aba (CurrentPage da TabbedPage).
        /// </summary>
        public static void EscolherAba(ElementoTelaHost elemento)
        {
            var abas = elemento.Dono as TabbedPage;
            var pagina = elemento.Alvo as Page;

            if (elemento.Tipo != TipoElementoTelaHost.Aba || abas == null || pagina == null)
            {
                throw new AcaoRecusadaHost(Nome(elemento) + " não é uma aba" + Sugestao(elemento) + ".");
            }

            abas.CurrentPage = pagina;
        }

        /// <summary>
        /// Puxa a lista para atualizar: IsRefreshing, o evento Refreshing e o RefreshCommand.
        /// </summary>
        public static void Atualizar(ElementoTelaHost elemento)
        {
            var lista = elemento.Alvo as ListView;

            if (lista == null || !lista.IsPullToRefreshEnabled)
            {
                throw new AcaoRecusadaHost(Nome(elemento) + " não é uma lista que se atualiza ao ser puxada.");
            }

            ExigirHabilitado(elemento);

            if (!lista.RefreshAllowed || lista.IsRefreshing)
            {
                throw new AcaoRecusadaHost("A lista não pode ser atualizada agora.");
            }

            lista.BeginRefresh();
        }

        /// <summary>
        /// A tecla voltar: fecha o alerta aberto (como cancelar); sem alerta, a página de cima (o modal,
        /// senão MainPage) trata a tecla (OnBackButtonPressed: a navegação volta uma página, o modal se
        /// fecha). Devolve false quando nada a tratou (no aparelho, o aplicativo sairia da tela).
        /// </summary>
        public static bool Voltar()
        {
            var alerta = AlertasHost.Atual;

            if (alerta != null)
            {
                alerta.Fechar();
                return true;
            }

            var aplicacao = Xamarin.Forms.Application.Current;

            if (aplicacao == null || aplicacao.MainPage == null)
            {
                return false;
            }

            var modais = aplicacao.MainPage.Navigation.ModalStack;
            var pagina = modais.Count > 0 ? modais[modais.Count - 1] : aplicacao.MainPage;

            return pagina.SendBackButtonPressed();
        }

        private static void ExigirHabilitado(ElementoTelaHost elemento)
        {
            if (!TelaHost.Habilitado(elemento.Alvo))
            {
                throw new AcaoRecusadaHost(Nome(elemento) + " está desabilitado.");
            }
        }

        /// <summary>
        /// Posição (a partir de 0) da opção de número <paramref name="valor"/> (a partir de 1).
        /// </summary>
        private static int Posicao(string valor, int quantidade)
        {
            int numero;

            if (!int.TryParse(valor, NumberStyles.None, CultureInfo.InvariantCulture, out numero) || numero < 1 || numero > quantidade)
            {
                throw new AcaoRecusadaHost("Opção inválida: \"" + valor + "\" (de 1 a " + quantidade + ").");
            }

            return numero - 1;
        }

        private static string Nome(ElementoTelaHost elemento)
        {
            return "[" + elemento.Numero + "] " + elemento.Descricao;
        }

        private static string Sugestao(ElementoTelaHost elemento)
        {
            switch (elemento.Tipo)
            {
                case TipoElementoTelaHost.Texto:
                    return " (use digitar)";
                case TipoElementoTelaHost.Seletor:
                case TipoElementoTelaHost.Segmentos:
                case TipoElementoTelaHost.Carrossel:
                    return " (use escolher)";
                case TipoElementoTelaHost.Lista:
                    return " (use atualizar)";
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
