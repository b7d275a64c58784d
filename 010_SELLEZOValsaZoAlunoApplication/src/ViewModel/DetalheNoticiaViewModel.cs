/*
 * Holds one news item's code, title, date, content, URL and type as bindable properties; each
 * setter stores the value and raises its own change notification. HtmlNoticiaViewModel reads
 * Titulo, DataNoticia, Conteudo and Tipo from it to build the page it displays.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class DetalheNoticiaViewModel : SELLEZOSimpleViewModel
    {
        #region [ Propriedades ]

        private long _codNoticia { get; set; }
        private string _conteudo { get; set; }
        private DateTime _dataNoticia { get; set; }
        private string _titulo { get; set; }
        private string _url { get; set; }
        private TipoNoticia _tipo { get; set; }

        public long CodNoticia
        {
            set
            {
                _codNoticia = value;
                RaisedPropertyChanged(() => CodNoticia);
            }
            get
            {
                return _codNoticia;
            }
        }

        /// <summary>
        /// Inserted into the generated page as markup without escaping, so any HTML it holds is
        /// rendered, and a width='800' attribute inside it is rewritten to width='*'.
        /// </summary>
        public string Conteudo
        {
            set
            {
                _conteudo = value;
                RaisedPropertyChanged(() => Conteudo);
            }
            get
            {
                return _conteudo;
            }
        }

        public DateTime DataNoticia
        {
            set
            {
                _dataNoticia = value;
                RaisedPropertyChanged(() => DataNoticia);
            }
            get
            {
                return _dataNoticia;
            }
        }

        public string Titulo
        {
            set
            {
                _titulo = value;
                RaisedPropertyChanged(() => Titulo);
            }
            get
            {
                return _titulo;
            }
        }

        /// <summary>
        /// HtmlNoticiaViewModel renders content only when this is TipoNoticia.Html; for any other
        /// value its ContentSource stays as it was and only the title changes.
        /// </summary>
        public TipoNoticia Tipo
        {
            set
            {
                _tipo = value;
                RaisedPropertyChanged(() => Tipo);
            }
            get
            {
                return _tipo;
            }
        }

        public string Url
        {
            set
            {
                _url = value;
                RaisedPropertyChanged(() => Url);
            }
            get
            {
                return _url;
            }
        }
        #endregion
    }
}
