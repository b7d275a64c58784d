// Stands in for the phone's screen (what Xamarin.Forms' Android renderers draw): the pages on screen written as
// text, with a number for each element the user can act on (see ComandosHost, AcoesHost).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CarouselView.FormsPlugin.Abstractions;
using SELLEZO.SGAProfessor.Core.Util;
using SELLEZO.SGAProfessor.Droid.Native.Badge;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Segmentos = SegmentedControl.FormsPlugin.Abstractions.SegmentedControl;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Uma leitura da tela: modal, navegação, abas, título e barra da página de cima, o conteúdo dela
    /// (textos, entradas, chaves, botões, toques, listas, seletores, web, carrossel, segmentos, mapa) e o
    /// alerta aberto. Cada elemento em que se pode agir leva um número ([n]) que os comandos usam.
    /// </summary>
    public class TelaHost
    {
        #region Constantes

        /// <summary>
        /// Quantos caracteres do texto de um HTML mostrado numa WebView aparecem.
        /// </summary>
        private const int LimiteHtml = 300;

        /// <summary>
        /// A fixed pt-BR culture, so DatePicker and TimePicker values print the same whatever the
        /// machine's culture is.
        /// </summary>
        private static readonly CultureInfo _cultura = CultureInfo.GetCultureInfo("pt-BR");

        #endregion

        #region Campos

        /// <summary>
        /// Lines accumulate here in writing order; Linha indents each one two spaces per level.
        /// </summary>
        private readonly StringBuilder _texto = new StringBuilder();
        /// <summary>
        /// An element's Numero is its position plus one, so numbers follow the order in which lines
        /// were written.
        /// </summary>
        private readonly List<ElementoTelaHost> _elementos = new List<ElementoTelaHost>();

        #endregion

        #region Construtor

        /// <summary>
        /// Private so an instance is only built by Capturar, which fills it once; nothing in the
        /// class writes to it after that.
        /// </summary>
        private TelaHost()
        {
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// A tela escrita, uma linha por elemento.
        /// </summary>
        public string Texto
        {
            get
            {
                return _texto.ToString();
            }
        }

        /// <summary>
        /// Os elementos numerados, na ordem dos números.
        /// </summary>
        public IReadOnlyList<ElementoTelaHost> Elementos
        {
            get
            {
                // Returns the live list, not a copy; callers only see it typed as read-only.
                return _elementos;
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Lê a tela de Xamarin.Forms.Application.Current como está agora (rodar no thread principal, com a fila parada).
        /// </summary>
        public static TelaHost Capturar()
        {
            // Numbering restarts at 1 on every capture, so an element number is only meaningful
            // against the capture it came from.
            var tela = new TelaHost();
            tela.Escrever();
            return tela;
        }

        /// <summary>
        /// O elemento com este número, ou null.
        /// </summary>
        public ElementoTelaHost Elemento(int numero)
        {
            // Linear search; numbers are unique within a capture because Numerar derives them from
            // the list count.
            return _elementos.FirstOrDefault(e => e.Numero == numero);
        }

        /// <summary>
        /// Se o usuário pode agir no elemento (view, célula ou item da barra habilitado).
        /// </summary>
        public static bool Habilitado(Element elemento)
        {
            // Checked in the order VisualElement, Cell, MenuItem; any other element counts as
            // enabled, e.g. a Span returns true.
            var visual = elemento as VisualElement;

            if (visual != null)
            {
                return visual.IsEnabled;
            }

            var celula = elemento as Cell;

            if (celula != null)
            {
                return celula.IsEnabled;
            }

            var item = elemento as MenuItem;

            return item == null || item.IsEnabled;
        }

        /// <summary>
        /// Se a tela mostra trabalho em andamento: uma página visível ocupada (IsBusy) ou um indicador de
        /// atividade girando e visível na página de cima.
        /// </summary>
        public static bool Ocupada()
        {
            // The last entry of the visible chain is treated as the page on top.
            var cadeia = PaginasVisiveisHost.Visiveis;

            // Any busy page in the chain is enough, not only the top one, e.g. a busy
            // NavigationPage whose child is not busy.
            if (cadeia.Any(p => p.IsBusy))
            {
                return true;
            }

            var topo = cadeia.LastOrDefault();

            // An indicator counts only if it is running and every ancestor up to the top page is
            // visible, so a running indicator inside a hidden layout does not make the screen
            // busy.
            return topo != null && ((IElementController)topo).Descendants().OfType<ActivityIndicator>().Any(i => i.IsRunning && Visivel(i, topo));
        }

        /// <summary>
        /// Os reconhecedores de toque da view.
        /// </summary>
        public static IEnumerable<TapGestureRecognizer> Toques(View view)
        {
            // Only tap recognizers count; other gesture recognizers don't make a view tappable
            // here.
            return view.GestureRecognizers.OfType<TapGestureRecognizer>();
        }

        public override string ToString()
        {
            return Texto;
        }

        private void Escrever()
        {
            // The frame lines are written even when no page is shown, so every capture starts and
            // ends the same way.
            Linha(0, "==== tela ====");

            var aplicacao = Xamarin.Forms.Application.Current;
            var cadeia = PaginasVisiveisHost.Visiveis;

            // Any of the three conditions leads to the same single line; the alert is still
            // written afterwards because AlertasHost tracks alerts apart from the pages.
            if (aplicacao == null || aplicacao.MainPage == null || cadeia.Count == 0)
            {
                Linha(0, "(nenhuma página na tela)");
            }
            else
            {
                EscreverPaginas(aplicacao, cadeia);
            }

            EscreverAlerta();
            Linha(0, "==============");
        }

        private void EscreverPaginas(Xamarin.Forms.Application aplicacao, IReadOnlyList<Page> cadeia)
        {
            // The modal count is read from MainPage's navigation, while the pages themselves come
            // from the visible chain; this line only reports how many modals are open.
            var modais = aplicacao.MainPage.Navigation.ModalStack.Count;

            if (modais > 0)
            {
                Linha(0, "modal (" + modais + " aberto" + (modais > 1 ? "s" : string.Empty) + ")");
            }

            foreach (var pagina in cadeia)
            {
                var navegacao = pagina as NavigationPage;

                // A navigation path is written only when there is something to go back to, i.e.
                // more than one page on the stack, e.g. "navegação: A > B".
                if (navegacao != null && navegacao.Navigation.NavigationStack.Count > 1)
                {
                    Linha(0, "navegação: " + string.Join(" > ", navegacao.Navigation.NavigationStack.Select(TituloDaPagina)));
                }

                var abas = pagina as TabbedPage;

                if (abas != null)
                {
                    // Tabs are numbered here, before the toolbar and the content, so tab numbers
                    // come first in a capture.
                    EscreverAbas(abas);
                }
            }

            // The chain is non-empty here because Escrever checked Count before calling.
            var topo = cadeia[cadeia.Count - 1];
            // The page counts as busy if any page in the chain is busy, the same rule Ocupada
            // uses.
            var estado = cadeia.Any(p => p.IsBusy) ? " (ocupada)" : string.Empty;

            Linha(0, "página: " + Aspas(topo.Title) + " (" + topo.GetType().Name + ")" + estado);

            // The badge line appears only when the current badge implementation is
            // BadgeImplementation with a positive count.
            var selo = CrossBadge.Current as BadgeImplementation;

            if (selo != null && selo.Numero > 0)
            {
                Linha(0, "selo do ícone: " + selo.Numero);
            }

            EscreverBarra(cadeia);

            // The title view is walked before the page content, so its actions get lower numbers.
            var tituloView = NavigationPage.GetTitleView(topo);

            if (tituloView != null)
            {
                Percorrer(tituloView, 1, false);
            }

            // Content is walked only for a ContentPage; a top page of any other type contributes
            // only the lines above.
            var conteudo = topo as ContentPage;

            if (conteudo != null)
            {
                Percorrer(conteudo.Content, 1, false);
            }
        }

        private void EscreverAbas(TabbedPage abas)
        {
            var partes = new List<string>();

            foreach (var filho in abas.Children)
            {
                var titulo = TituloDaAba(filho);
                var elemento = Numerar(TipoElementoTelaHost.Aba, filho, "aba " + Aspas(titulo));
                // Dono keeps the TabbedPage the tab belongs to, while Alvo holds the child page
                // itself.
                elemento.Dono = abas;

                // The current tab is marked with asterisks, e.g. "[1] *A* | [2] B".
                var texto = filho == abas.CurrentPage ? "*" + titulo + "*" : titulo;
                partes.Add("[" + elemento.Numero + "] " + texto);
            }

            Linha(0, "abas: " + string.Join(" | ", partes));
        }

        private void EscreverBarra(IReadOnlyList<Page> cadeia)
        {
            // Toolbar items from every page in the chain are merged, and Distinct drops repeated
            // item instances, keeping the first position.
            var itens = cadeia.SelectMany(p => p.ToolbarItems).Distinct().ToList();

            if (itens.Count == 0)
            {
                return;
            }

            var partes = new List<string>();

            foreach (var item in itens)
            {
                // An item without text is described by its icon, e.g. "imagem menu.png".
                var texto = string.IsNullOrEmpty(item.Text) ? DescricaoImagem(item.IconImageSource) : item.Text;
                var elemento = Numerar(TipoElementoTelaHost.Barra, item, "barra " + Aspas(texto));
                // Secondary items are marked "(menu)"; disabled items are marked but still get a
                // number.
                var marcas = (item.Order == ToolbarItemOrder.Secondary ? " (menu)" : string.Empty) + (item.IsEnabled ? string.Empty : " (desabilitado)");

                partes.Add("[" + elemento.Numero + "] " + Aspas(texto) + marcas);
            }

            Linha(0, "barra: " + string.Join(" | ", partes));
        }

        private void EscreverAlerta()
        {
            // Only the alert on top is described; any others beneath it are only counted.
            var alerta = AlertasHost.Atual;

            if (alerta == null)
            {
                return;
            }

            // The two alert kinds differ only in this prefix; the title, message and buttons lines
            // are written the same way.
            Linha(0, (alerta.Tipo == TipoAlertaHost.Opcoes ? "opções: " : "alerta: ") + Aspas(alerta.Titulo));

            if (!string.IsNullOrEmpty(alerta.Mensagem))
            {
                Linha(1, Aspas(alerta.Mensagem));
            }

            // Only text alerts have a field line, showing the placeholder and the current text.
            if (alerta.Tipo == TipoAlertaHost.Texto)
            {
                Linha(1, "campo " + Aspas(alerta.Placeholder) + ": " + Aspas(alerta.Texto));
            }

            Linha(1, "botões: " + string.Join(" | ", alerta.Botoes.Select(Aspas)) + "   (responder <botão>)");

            // Pendentes includes the current alert, hence the minus one, e.g. three pending alerts
            // give "(mais 2 alertas por baixo)".
            var outros = AlertasHost.Pendentes.Count - 1;

            if (outros > 0)
            {
                Linha(1, "(mais " + outros + " alerta" + (outros > 1 ? "s" : string.Empty) + " por baixo)");
            }
        }

        /// <summary>
        /// Escreve a view e o que ela contém. Em <paramref name="somenteAcoes"/> (dentro de uma linha ou
        /// de um toque, cujos textos já foram escritos) só os elementos numerados aparecem.
        /// </summary>
        private void Percorrer(Element elemento, int nivel, bool somenteAcoes)
        {
            // Hidden views and anything that isn't a View, such as a null content, are skipped
            // along with all their children.
            var view = elemento as View;

            if (view == null || !view.IsVisible)
            {
                return;
            }

            // The order of these checks matters: specific controls come before the generic tap and
            // Label cases, so a Button that has a tap recognizer is still written as a button and
            // its children are not walked.
            if (view is ListView)
            {
                EscreverLista((ListView)view, nivel, somenteAcoes);
            }
            else if (view is CarouselViewControl)
            {
                EscreverCarrossel((CarouselViewControl)view, nivel, somenteAcoes);
            }
            else if (view is Segmentos)
            {
                var segmentos = (Segmentos)view;
                // SelectedSegment is the zero-based index that gets marked, e.g. segments A and B
                // with 1 selected give "1) A  2) *B*".
                Acao(nivel, TipoElementoTelaHost.Segmentos, segmentos, "segmentos: " + Opcoes(segmentos.Children.Select(s => s.Text).ToList(), segmentos.SelectedSegment));
            }
            else if (view is Map)
            {
                EscreverMapa((Map)view, nivel, somenteAcoes);
            }
            else if (view is WebView)
            {
                // A WebView gets no number, and in actions-only mode it is skipped entirely.
                if (!somenteAcoes)
                {
                    Linha(nivel, "web: " + EnderecoWeb((WebView)view));
                }
            }
            else if (view is Button)
            {
                var botao = (Button)view;
                Acao(nivel, TipoElementoTelaHost.Botao, botao, "botão " + Aspas(string.IsNullOrEmpty(botao.Text) ? DescricaoImagem(botao.ImageSource) : botao.Text));
            }
            else if (view is ImageButton)
            {
                Acao(nivel, TipoElementoTelaHost.Botao, view, "botão " + Aspas(DescricaoImagem(((ImageButton)view).Source)));
            }
            else if (view is Entry)
            {
                var entrada = (Entry)view;
                // Passwords are masked with one asterisk per character, so the length shows but
                // the text does not, e.g. "abc" shows as "***".
                Acao(nivel, TipoElementoTelaHost.Texto, entrada, "entrada " + Aspas(entrada.Placeholder) + (entrada.IsPassword ? " (senha)" : string.Empty) + SomenteLeitura(entrada) + ": " + Aspas(entrada.IsPassword ? new string('*', (entrada.Text ?? string.Empty).Length) : entrada.Text));
            }
            else if (view is Editor)
            {
                var editor = (Editor)view;
                Acao(nivel, TipoElementoTelaHost.Texto, editor, "editor " + Aspas(editor.Placeholder) + SomenteLeitura(editor) + ": " + Aspas(editor.Text));
            }
            else if (view is SearchBar)
            {
                var busca = (SearchBar)view;
                Acao(nivel, TipoElementoTelaHost.Texto, busca, "busca " + Aspas(busca.Placeholder) + ": " + Aspas(busca.Text));
            }
            else if (view is Switch)
            {
                Acao(nivel, TipoElementoTelaHost.Chave, view, "chave: " + (((Switch)view).IsToggled ? "ligada" : "desligada"));
            }
            else if (view is CheckBox)
            {
                Acao(nivel, TipoElementoTelaHost.Chave, view, "caixa: " + (((CheckBox)view).IsChecked ? "marcada" : "desmarcada"));
            }
            else if (view is Picker)
            {
                var seletor = (Picker)view;
                Acao(nivel, TipoElementoTelaHost.Seletor, seletor, "seletor " + Aspas(seletor.Title) + ": " + Opcoes(seletor.Items.ToList(), seletor.SelectedIndex));
            }
            else if (view is DatePicker)
            {
                Acao(nivel, TipoElementoTelaHost.Seletor, view, "data: " + ((DatePicker)view).Date.ToString("dd/MM/yyyy", _cultura));
            }
            else if (view is TimePicker)
            {
                // The TimeSpan's ticks are placed on a DateTime only so they can be formatted as
                // HH:mm, e.g. 14:05 prints "14:05".
                Acao(nivel, TipoElementoTelaHost.Seletor, view, "hora: " + new DateTime(((TimePicker)view).Time.Ticks).ToString("HH:mm", _cultura));
            }
            else if (view is ActivityIndicator)
            {
                // A running indicator is a plain line without a number; nothing is written when it
                // is stopped.
                if (!somenteAcoes && ((ActivityIndicator)view).IsRunning)
                {
                    Linha(nivel, "(carregando)");
                }
            }
            else if (Toques(view).Any())
            {
                // A tappable view gets one number, with its combined label text as the
                // description; its children are then walked in actions-only mode, so their texts
                // aren't repeated but nested buttons and entries still get numbers.
                Acao(nivel, TipoElementoTelaHost.Toque, view, "toque " + Aspas(TextoDe(view)));
                PercorrerFilhos(view, nivel + 1, true);
            }
            else if (view is Label)
            {
                // Formatted text takes priority over Text whenever it has spans.
                var texto = TextoDoRotulo((Label)view);

                if (!somenteAcoes && !string.IsNullOrWhiteSpace(texto))
                {
                    Linha(nivel, "texto " + Aspas(texto));
                }
            }
            else
            {
                // Layouts and any other views are transparent: the walk continues into their
                // children at the same level.
                PercorrerFilhos(view, nivel, somenteAcoes);
            }
        }

        private void PercorrerFilhos(Element elemento, int nivel, bool somenteAcoes)
        {
            // ToList copies the children before walking, so changes to LogicalChildren cannot
            // disturb the loop.
            foreach (var filho in ((IElementController)elemento).LogicalChildren.ToList())
            {
                Percorrer(filho, nivel, somenteAcoes);
            }
        }

        /// <summary>
        /// Cabeçalho, linhas (com os grupos, numa lista agrupada) e rodapé de uma ListView. As células são
        /// as que a lista cria para os renderers (TemplatedItems: ItemTemplate ou seletor de template, com o
        /// item como BindingContext).
        /// </summary>
        private void EscreverLista(ListView lista, int nivel, bool somenteAcoes)
        {
            var estado = lista.IsRefreshing ? " (atualizando)" : string.Empty;

            // A list gets a number only when pull-to-refresh is both enabled and allowed;
            // otherwise it is written as a plain heading line.
            if (lista.IsPullToRefreshEnabled && lista.RefreshAllowed)
            {
                Acao(nivel, TipoElementoTelaHost.Lista, lista, "lista (puxar para atualizar)" + estado);
            }
            else
            {
                Linha(nivel, "lista" + estado);
            }

            // A header that is a view is walked like any other content, while a header value that
            // is not a view is written as its ToString text.
            EscreverCabecalhoOuRodape(lista.Header, lista.HeaderElement, nivel + 1, somenteAcoes);

            var itens = lista.TemplatedItems;
            var linhas = 0;

            if (lista.IsGroupingEnabled)
            {
                // With grouping on, TemplatedItems is read as a list of groups, each with a header
                // cell and its rows, and the rows sit two levels below the list.
                var grupos = (ITemplatedItemsList<Cell>)itens;

                for (var g = 0; g < grupos.Count; g++)
                {
                    var grupo = grupos.GetGroup(g);

                    if (!somenteAcoes)
                    {
                        Linha(nivel + 1, "grupo " + Aspas(TextoDaCelula(grupo.HeaderContent)));
                    }

                    for (var i = 0; i < grupo.Count; i++)
                    {
                        // Row indices restart at 0 in each group, so a row is located by the pair
                        // (group, index), e.g. the third row of the second group is (1, 2).
                        EscreverLinha(lista, g, i, grupo[i], nivel + 2);
                        linhas++;
                    }
                }
            }
            else
            {
                for (var i = 0; i < itens.Count; i++)
                {
                    // Without grouping, every row reports group 0.
                    EscreverLinha(lista, 0, i, itens[i], nivel + 1);
                    linhas++;
                }
            }

            // Emptiness is decided by the rows actually visited, so a grouped list whose groups
            // are all empty is also reported as empty.
            if (linhas == 0 && !somenteAcoes)
            {
                Linha(nivel + 1, "(lista vazia)");
            }

            EscreverCabecalhoOuRodape(lista.Footer, lista.FooterElement, nivel + 1, somenteAcoes);
        }

        private void EscreverCabecalhoOuRodape(object valor, Element elemento, int nivel, bool somenteAcoes)
        {
            // In actions-only mode only a view header or footer can contribute anything; if the
            // value is a view but the element is not, nothing is written.
            if (elemento is View)
            {
                Percorrer(elemento, nivel, somenteAcoes);
            }
            else if (valor != null && !(valor is View) && !somenteAcoes)
            {
                Linha(nivel, "texto " + Aspas(valor.ToString()));
            }
        }

        private void EscreverLinha(ListView lista, int grupo, int indice, Cell celula, int nivel)
        {
            // A null cell is skipped without taking a number.
            if (celula == null)
            {
                return;
            }

            // A row is marked selected when the list's SelectedItem Equals the cell's binding
            // context; a cell without a context is never marked.
            var selecionada = celula.BindingContext != null && Equals(lista.SelectedItem, celula.BindingContext) ? " (selecionada)" : string.Empty;
            var elemento = Acao(nivel, TipoElementoTelaHost.Linha, celula, "linha " + Aspas(TextoDaCelula(celula)) + selecionada);

            // Dono, Grupo and Indice record where the row sits, so the row can be found again from
            // its number.
            elemento.Dono = lista;
            elemento.Grupo = grupo;
            elemento.Indice = indice;

            var viewCell = celula as ViewCell;

            if (viewCell != null)
            {
                // A ViewCell's own view is walked only for actions, since TextoDaCelula has
                // already gathered its label text into the row's description.
                Percorrer(viewCell.View, nivel + 1, true);
            }

            // As ações de contexto da célula (no aparelho, ao segurar a linha).
            if (celula.HasContextActions)
            {
                foreach (var acao in celula.ContextActions)
                {
                    // Context actions are numbered as children of the row, after the actions
                    // inside the cell.
                    Acao(nivel + 1, TipoElementoTelaHost.Contexto, acao, "ação " + Aspas(acao.Text) + (acao.IsDestructive ? " (destrutiva)" : string.Empty));
                }
            }
        }

        private void EscreverCarrossel(CarouselViewControl carrossel, int nivel, bool somenteAcoes)
        {
            // ItemsSource is enumerated once just to count it; a null source counts as zero and is
            // shown as "vazio".
            var quantidade = carrossel.ItemsSource == null ? 0 : carrossel.ItemsSource.Cast<object>().Count();
            // Position is zero-based, hence the plus one, e.g. position 0 of 3 items gives "item 1
            // de 3".
            var posicao = quantidade == 0 ? "vazio" : "item " + (carrossel.Position + 1) + " de " + quantidade;

            Acao(nivel, TipoElementoTelaHost.Carrossel, carrossel, "carrossel: " + posicao + (Toques(carrossel).Any() ? " (tocável)" : string.Empty));
            // Only the current content view is walked, not every item.
            Percorrer(carrossel.Content, nivel + 1, somenteAcoes);
        }

        private void EscreverMapa(Map mapa, int nivel, bool somenteAcoes)
        {
            // A map has nothing to act on, so actions-only mode writes nothing for it.
            if (somenteAcoes)
            {
                return;
            }

            Linha(nivel, "mapa" + (mapa.Pins.Count == 0 ? " (sem pinos)" : string.Empty));

            foreach (var pino in mapa.Pins)
            {
                // Coordinates use the invariant culture with up to six decimals, so the separator
                // is always a dot, e.g. -23.5 prints as "-23.5", never "-23,5".
                var posicao = pino.Position.Latitude.ToString("0.######", CultureInfo.InvariantCulture) + ", " + pino.Position.Longitude.ToString("0.######", CultureInfo.InvariantCulture);
                Linha(nivel + 1, "pino " + Aspas(pino.Label) + (string.IsNullOrEmpty(pino.Address) ? string.Empty : " " + Aspas(pino.Address)) + " em " + posicao);
            }
        }

        private ElementoTelaHost Acao(int nivel, TipoElementoTelaHost tipo, Element alvo, string descricao)
        {
            var elemento = Numerar(tipo, alvo, descricao);
            // Disabled elements still get a number; "(desabilitado)" is added to the line but not
            // to the stored Descricao.
            Linha(nivel, "[" + elemento.Numero + "] " + descricao + (Habilitado(alvo) ? string.Empty : " (desabilitado)"));
            return elemento;
        }

        private ElementoTelaHost Numerar(TipoElementoTelaHost tipo, Element alvo, string descricao)
        {
            // Numero is the count before adding, plus one, so the first element is 1 and the
            // numbers have no gaps.
            var elemento = new ElementoTelaHost { Numero = _elementos.Count + 1, Tipo = tipo, Alvo = alvo, Descricao = descricao };
            _elementos.Add(elemento);
            return elemento;
        }

        private void Linha(int nivel, string texto)
        {
            // Each level adds two spaces, and every line ends with a bare line feed regardless of
            // the OS.
            _texto.Append(' ', nivel * 2).Append(texto).Append('\n');
        }

        /// <summary>
        /// Textos dos rótulos visíveis dentro do elemento, na ordem (os botões aparecem numerados à
        /// parte); sem texto, a imagem.
        /// </summary>
        private static string TextoDe(Element elemento)
        {
            // Texts are collected depth-first, so nested labels come out in layout order, joined
            // by " | ".
            var textos = new List<string>();
            ColetarTextos(elemento, textos);

            if (textos.Count == 0)
            {
                // With no text, the first visible Image among the element and its descendants
                // describes it; only the image's own visibility is checked, not its parents'.
                var imagem = new[] { elemento }.Concat(((IElementController)elemento).Descendants()).OfType<Image>().FirstOrDefault(i => i.IsVisible);

                if (imagem != null)
                {
                    return DescricaoImagem(imagem.Source);
                }
            }

            // With neither text nor image the result is empty, which gives a description like
            // toque "".
            return string.Join(" | ", textos);
        }

        private static void ColetarTextos(Element elemento, List<string> textos)
        {
            var view = elemento as View;

            // Elements that aren't views are not checked for visibility, but a hidden view stops
            // the walk for its whole subtree.
            if (view != null && !view.IsVisible)
            {
                return;
            }

            // Only Labels contribute text; button texts are left out because buttons get their own
            // numbered lines.
            var texto = elemento is Label ? TextoDoRotulo((Label)elemento) : null;

            if (!string.IsNullOrWhiteSpace(texto))
            {
                textos.Add(texto.Trim());
            }

            foreach (var filho in ((IElementController)elemento).LogicalChildren.ToList())
            {
                ColetarTextos(filho, textos);
            }
        }

        private static bool Visivel(Element elemento, Page pagina)
        {
            // Walks the parents from the element up to the page, not including it; reaching null,
            // for an element that is not under this page, also returns true.
            for (var atual = elemento; atual != null && atual != pagina; atual = atual.Parent)
            {
                var visual = atual as VisualElement;

                if (visual != null && !visual.IsVisible)
                {
                    return false;
                }
            }

            return true;
        }

        private static string TextoDoRotulo(Label rotulo)
        {
            // Spans are joined with no separator, e.g. spans "Nota: " and "8,5" give "Nota: 8,5".
            if (rotulo.FormattedText != null && rotulo.FormattedText.Spans.Count > 0)
            {
                return string.Concat(rotulo.FormattedText.Spans.Select(s => s.Text));
            }

            return rotulo.Text;
        }

        private static string TextoDaCelula(Cell celula)
        {
            if (celula is TextCell)
            {
                var texto = (TextCell)celula;
                // The detail is appended after a dash only when it is present, e.g. "A - B".
                return string.IsNullOrEmpty(texto.Detail) ? texto.Text : texto.Text + " - " + texto.Detail;
            }

            if (celula is SwitchCell)
            {
                var chave = (SwitchCell)celula;
                return chave.Text + ": " + (chave.On ? "ligada" : "desligada");
            }

            if (celula is EntryCell)
            {
                var entrada = (EntryCell)celula;
                return entrada.Label + ": " + entrada.Text;
            }

            if (celula is ViewCell)
            {
                // A ViewCell's text comes from the labels in its view; any other cell type gives
                // empty text.
                return ((ViewCell)celula).View == null ? string.Empty : TextoDe(((ViewCell)celula).View);
            }

            return string.Empty;
        }

        /// <summary>
        /// Opções numeradas a partir de 1, a escolhida entre asteriscos.
        /// </summary>
        private static string Opcoes(IList<string> opcoes, int escolhida)
        {
            // An empty list shows as "(sem opções)"; an index of -1 marks no option.
            if (opcoes.Count == 0)
            {
                return "(sem opções)";
            }

            // Options are numbered from 1 while the chosen index is zero-based, e.g. index 0 marks
            // "1) *A*".
            return string.Join("  ", opcoes.Select((o, i) => (i + 1) + ") " + (i == escolhida ? "*" + o + "*" : o)));
        }

        private static string SomenteLeitura(InputView entrada)
        {
            return entrada.IsReadOnly ? " (somente leitura)" : string.Empty;
        }

        private static string EnderecoWeb(WebView web)
        {
            var url = web.Source as UrlWebViewSource;

            if (url != null)
            {
                return url.Url;
            }

            var html = web.Source as HtmlWebViewSource;

            if (html != null)
            {
                // Tags are replaced with spaces, runs of whitespace are collapsed, and only then
                // are entities decoded, so "<p>a&amp;b</p>" becomes "a&b".
                var texto = Regex.Replace(Regex.Replace(html.Html ?? string.Empty, "<[^>]*>", " "), @"\s+", " ").Trim();
                texto = System.Net.WebUtility.HtmlDecode(texto);

                if (texto.Length > LimiteHtml)
                {
                    // Cut to the first LimiteHtml characters with "..." appended, so at most 303
                    // characters come out.
                    texto = texto.Substring(0, LimiteHtml) + "...";
                }

                return "html " + Aspas(texto);
            }

            // Any other source type, or no source at all, is written as "(vazia)".
            return "(vazia)";
        }

        private static string TituloDaPagina(Page pagina)
        {
            // Untitled pages fall back to their type name in the navigation path.
            return string.IsNullOrEmpty(pagina.Title) ? pagina.GetType().Name : pagina.Title;
        }

        private static string TituloDaAba(Page aba)
        {
            // A tab's title is looked up in this order: its own title, then the root page title of
            // a NavigationPage, then its icon, then its type name.
            if (!string.IsNullOrEmpty(aba.Title))
            {
                return aba.Title;
            }

            var navegacao = aba as NavigationPage;

            if (navegacao != null && navegacao.RootPage != null && !string.IsNullOrEmpty(navegacao.RootPage.Title))
            {
                return navegacao.RootPage.Title;
            }

            return aba.IconImageSource != null ? DescricaoImagem(aba.IconImageSource) : aba.GetType().Name;
        }

        private static string DescricaoImagem(ImageSource imagem)
        {
            if (imagem is FileImageSource)
            {
                return "imagem " + ((FileImageSource)imagem).File;
            }

            if (imagem is UriImageSource)
            {
                return "imagem " + ((UriImageSource)imagem).Uri;
            }

            // Any other image source type gives just "imagem", and a missing image gives empty
            // text.
            return imagem == null ? string.Empty : "imagem";
        }

        private static string Aspas(string texto)
        {
            // Null becomes empty text, and line breaks are escaped to a literal \n, so each
            // element stays on a single line of the capture.
            return "\"" + (texto ?? string.Empty).Trim().Replace("\r\n", "\\n").Replace("\n", "\\n") + "\"";
        }

        #endregion
    }
}
