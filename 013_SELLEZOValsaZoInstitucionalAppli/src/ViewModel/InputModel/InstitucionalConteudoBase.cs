/*
 * Common base for the content models. It holds a title, presentation text, an external link and an
 * image, and raises change notifications for the bound properties. Setting TipoImagem starts an
 * image load: IInstitucionalAppService is resolved from the service container and asked to
 * validate the image for this object and the given type. The returned Base64 string is then
 * decoded into ImagemApresentacao.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class InstitucionalConteudoBase : SELLEZOSimpleViewModel
    {
        #region [ Propriedades ]

        private string _titulo;
        public virtual string Titulo
        {
            get { return _titulo; }
            set { _titulo = value; RaisedPropertyChanged(() => Titulo); }
        }

        private string textoApresentacao;
        public virtual string TextoApresentacao
        {
            get { return textoApresentacao; }
            set { textoApresentacao = value; RaisedPropertyChanged(() => TextoApresentacao); }
        }

        /// <summary>
        /// A public field, not a property, so it raises no change notification; the detail view
        /// models read it when opening the external link.
        /// </summary>
        public string LinkAcessoExterno;

        private ImageSource _imagemApresentacao;
        public ImageSource ImagemApresentacao
        {
            get { return _imagemApresentacao; }
            set { _imagemApresentacao = value; RaisedPropertyChanged(() => ImagemApresentacao); }
        }
  
        private string _tipoImagem;
        public string TipoImagem {
            get { return _tipoImagem; }
            set
            {
                _tipoImagem = value;
                // Not awaited: ImagemApresentacao is set later, once the service replies, and
                // TipoImagem itself raises no notification.
                CarregarImagem(_tipoImagem).ConfigureAwait(false);
            }
        }

        private async Task CarregarImagem(string tipo)
        {
            var res = await SGAProfessor.Services.IoC.ServicesModule.Container.Resolve<Service.Interface.IInstitucionalAppService>().ValidarImagem(this, tipo);
            var imagem = res;
            // The stream factory decodes the Base64 text each time the image source opens it; text
            // that is not valid Base64 makes Convert.FromBase64String throw inside that factory.
            ImagemApresentacao = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(imagem)));
        }
        public string Img { get; set; }

        public string TipoInfo { get; set; }
        #endregion
    }
}
