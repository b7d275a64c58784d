/*
 * Holds one news item for display: sequence number, title, date, summary, HTML content and an
 * optional link. The web source either shows the stored HTML inline or, when a link is set, opens
 * that link outside the app.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using Xamarin.Forms;
using SELLEZO.SGAProfessor.Application.Factory;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Noticias
{
    public class NoticiaViewModel
    {
        public int Seq { get; set; }

        public string Titulo { get; set; }

        public DateTime Data { get; set; }

        public string DataFormatada
        {
            get
            {
                return this.Data.ToString("dd/MM/yyyy");
            }
        }

        public WebViewSource HtmlSource 
        {
            get {
                // With no Url, the getter rewrites the fixed width attribute in Conteudo itself on
                // every read, then renders the result. When Url is set, it opens the link on the
                // device and returns an empty URL source.
                if (string.IsNullOrEmpty(this.Url))
                {
                    Conteudo = Conteudo.Replace("width='800'", "width='*'");
                    return new HtmlWebViewSource { Html = Conteudo };
                }

                Device.OpenUri(new Uri(Url));
                return new UrlWebViewSource();
            } 
        }
        
        public string DescricaoResumida { get; set;}
        
        public string Conteudo { get; set; }

        public string Url { get; set; }
        
    }
}
