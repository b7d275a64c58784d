/*
 * Holds one news item and turns it into a WebViewSource built from inline HTML or an external
 * link. It is a plain class with no change notification.
 */
using System;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class NoticiaViewModel
    {
        #region Propriedades
        public int Seq { get; set; }
        public string Titulo { get; set; }

        public DateTime Data { get; set; }
        public string DataFormatada
        {
            get
            {
                return Data.ToString("dd/MM/yyyy"); ;
            }
        }

        public WebViewSource HtmlSource
        {
            get
            {
                // Without a Url, the stored HTML is rewritten so width='800' becomes width='*'.
                // The change is kept in Conteudo, so later reads find nothing left to replace.
                if (string.IsNullOrEmpty(Url))
                {
                    Conteudo = Conteudo.Replace("width='800'", "width='*'");
                    return new HtmlWebViewSource()
                    {
                        Html = Conteudo
                    };
                }
                else
                {
                    // With a Url, each read of HtmlSource opens the address outside the app and
                    // gives the view an empty UrlWebViewSource.
                    Device.OpenUri(new Uri(Url));
                    return new UrlWebViewSource();
                }
            }
        }
        public string DescricaoResumida { get; set; }

        public string Conteudo { get; set; }

        public string Url { get; set; }
        #endregion

    }
}
