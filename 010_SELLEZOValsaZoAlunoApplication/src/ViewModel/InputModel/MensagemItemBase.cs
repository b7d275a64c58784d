/*
 * Base for list items that are either a sent or a received message, so one list can bind to the
 * same members for both. MensagemEnviadaViewModel and MensagemRecebidaViewModel override the
 * virtual members with versions that raise PropertyChanged.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class MensagemItemBase : SELLEZOSimpleViewModel
    {
        #region Propriedades
        /// <summary>
        /// The two get-only strings are null here unless overridden. A sent item therefore shows
        /// its recipient text, and a received item, whose DataDestinatarioString stays null, falls
        /// back to its sender text.
        /// </summary>
        public string DataString { get { return string.IsNullOrEmpty(DataDestinatarioString) ? DataRemetenteString : DataDestinatarioString; } }
        public virtual string Assunto { get; set; }
        public virtual int CodigoMensagem { get; set; }
        public virtual string DataDestinatarioString { get; }
        public virtual string DataRemetenteString { get; }
        public virtual bool EhNovaMensagem { get; set; }

        public virtual int CodigoPessoaDestinatario { get; set; }

        public virtual int CodigoPessoaRemetente { get; set; }

        public virtual ImageSource Imagem { get; set; }

        public virtual bool MensagemSelecionada { get; set; }

        #endregion
    }
}
