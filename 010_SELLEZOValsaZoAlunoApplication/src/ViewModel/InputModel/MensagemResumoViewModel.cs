/*
 * Holds the summary of one message for a list row: code, subject, send date, read flag and sender
 * name. Each setter raises PropertyChanged for its own property. DataString is formatted from the
 * send date on every read and is not notified when DataEnvio changes.
 */
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class MensagemResumoViewModel : SELLEZOSimpleViewModel
    {
        #region Propriedades

        /// <summary>
        /// Held as a long, unlike the int CodigoMensagem used by the list items.
        /// </summary>
        private long _CodMensagem;
        public long CodMensagem
        {
            get { return _CodMensagem; }
            set
            {
                _CodMensagem = value;
                RaisedPropertyChanged(() => CodMensagem);
            }
        }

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
        /// The escaped slashes keep a literal "/" whatever the culture's date separator, for
        /// example "03/07/2024". The order is day first, matching the "dd/MM" used elsewhere.
        /// </summary>
        public string DataString => _DataEnvio.ToString(@"dd\/MM\/yyyy");

        /// <summary>
        /// Read state here is a plain flag supplied from outside, whereas the received item derives
        /// it from a read date.
        /// </summary>
        private bool _Lida;
        public bool Lida
        {
            get { return _Lida; }
            set
            {
                _Lida = value;
                RaisedPropertyChanged(() => Lida);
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
        #endregion
    }
}
