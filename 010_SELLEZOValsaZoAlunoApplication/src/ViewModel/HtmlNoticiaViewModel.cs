/*
 * Displays one news item in a WebView by turning it into a styled HTML page. Assigning
 * SelectedItem drives everything: it sets Title from the item's title and, for HTML-type items,
 * builds a page with CreateHtml and publishes it through ContentSource. Each of these steps raises
 * its own change notification. No other member loads content, so the view sees new content only
 * when SelectedItem is assigned.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using System.Text;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class HtmlNoticiaViewModel : SELLEZOBaseServiceViewModel, IHtmlNoticiaViewModel
    {
        #region [ Propriedades ]

        private DetalheNoticiaViewModel _selectedItem { get; set; }
        /// <summary>
        /// The setter reads Titulo right away, so assigning null throws; a non-null value updates
        /// the title first and then the content.
        /// </summary>
        public DetalheNoticiaViewModel SelectedItem
        {
            set
            {
                _selectedItem = value;
                RaisedPropertyChanged(() => SelectedItem);

                Title = _selectedItem.Titulo;

                CarregaDetalhesNoticia(_selectedItem);
            }
            get
            {
                return _selectedItem;
            }
        }

        private WebViewSource _source;
        public WebViewSource ContentSource
        {
            set
            {
                _source = value;
                RaisedPropertyChanged(() => ContentSource);
            }
            get
            {
                return _source;
            }
        }

        private string _title { get; set; }
        public string Title
        {
            set
            {
                _title = value;
                RaisedPropertyChanged(() => Title);
            }
            get
            {
                return _title;
            }
        }
        #endregion

        #region [ Construtores ]
        public HtmlNoticiaViewModel(ISMCNavigationService navigation) : base(navigation)
        { }
        #endregion

        #region [ Métodos ]

        private void CarregaDetalhesNoticia(DetalheNoticiaViewModel detalhe)
        {
            // Only TipoNoticia.Html is handled; other types keep the previous ContentSource.
            switch (detalhe.Tipo)
            {
                case TipoNoticia.Html:
                    ContentSource = CreateHtml(detalhe);
                    break;
            }
        }

        private HtmlWebViewSource CreateHtml(DetalheNoticiaViewModel detalhe)
        {
            var html = new StringBuilder();
            html.Append("<html lang=\"pt\" xmlns=\"http://www.w3.org/1999/xhtml\">");
            html.Append("  <head>");
            html.Append("      <title></title>");
            html.Append("      <style type=\"text/css\">");
            html.Append("          h4 { ");
            html.Append("              color : #345b63;");
            html.Append("          } ");
            html.Append("          .data { ");
            html.Append("              color : #636363;");
            html.Append("              font-size : 10px;");
            html.Append("          }");
            html.Append("          #conteudo_mensagem{");
            html.Append("               color : #345b63;");
            html.Append("               text-align: justify;");
            html.Append("               font-size : 14px;");
            html.Append("          }");
            html.Append("      </style>");
            html.Append("  </head>");
            html.Append("  <body>");
            // Title and content are inserted through AppendFormat without escaping, so any markup
            // inside them becomes part of the page.
            html.AppendFormat("      <h4>{0}</h4>", detalhe.Titulo);
            // The date appears as a two-digit day, two-digit month and four-digit year separated
            // by slashes, in the small grey .data style.
            html.AppendFormat("      <p class=\"data\"> {0}</p>", detalhe.DataNoticia.ToString("dd/MM/yyyy"));

            html.AppendFormat("      <div id=\"conteudo_mensagem\">{0}</div>", detalhe.Conteudo);
            html.Append("  </body>");
            html.Append("</html>");
            // StringBuilder.Replace rewrites every width='800' in the whole page, and only the
            // inserted title or content can contain one; a double-quoted width="800" or any other
            // width is left untouched.
            html = html.Replace("width='800'", "width='*'");

            return new HtmlWebViewSource { Html = html.ToString() };
        }

        #endregion
    }
}
