/*
 * Holds one message opened in full, with subject, body, sender and send date. It implements
 * IMensagemViewModel so it can be used where a screen view model is expected. BeforeBinding,
 * OnAppearing and OnDisappearing do nothing, so the caller must fill every property. Each setter
 * raises PropertyChanged for its own property.
 */
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.Framework.Mobile.Resources;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class MensagemViewModel : SELLEZOSimpleViewModel, IMensagemViewModel
    {
        /// <summary>
        /// A plain property that raises no change notification, unlike the ones below.
        /// </summary>
        public TipoAplicacao TipoAplicacao { get; set; }

        #region Propriedades
        private string _Assunto;
        public string Assunto
        {
            get { return _Assunto; }
            set
            {
                _Assunto = value;
                RaisedPropertyChanged(() => Assunto);
            }
        }

        private string _Conteudo;
        public string Conteudo
        {
            get { return _Conteudo; }
            set
            {
                _Conteudo = value;
                RaisedPropertyChanged(() => Conteudo);
            }
        }

        private string _NomeRemetente;
        public string NomeRemetente
        {
            get { return _NomeRemetente; }
            set
            {
                _NomeRemetente = value;
                RaisedPropertyChanged(() => NomeRemetente);
            }
        }

        private DateTime _DataEnvio;
        public DateTime DataEnvio
        {
            get { return _DataEnvio; }
            set
            {
                _DataEnvio = value;
                RaisedPropertyChanged(() => DataEnvio);
            }
        }

        /// <summary>
        /// Day, month and four-digit year with the culture's date separator. It is computed on each
        /// read and is not notified when DataEnvio changes.
        /// </summary>
        public string DataFormatada => _DataEnvio.ToString("dd/MM/yyyy");

        #endregion

        #region Metodos
        /// <summary>
        /// Left empty: nothing is loaded before binding, because all data arrives through the
        /// setters.
        /// </summary>
        public void BeforeBinding()
        {
        }

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        /// <summary>
        /// Indicador de processamento da tela (a página de detalhe não carrega nada).
        /// </summary>
        public bool IsBusy { get; set; }

        /// <summary>
        /// Texto do arquivo de recurso da chave informada.
        /// </summary>
        public string this[string resourceKey] => SELLEZOResourceManager.GetString(resourceKey);
        #endregion
    }
}
