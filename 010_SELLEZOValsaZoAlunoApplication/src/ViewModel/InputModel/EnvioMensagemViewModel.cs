/*
 * Backs the compose-message form: subject, recipient and sender codes, body text, send type and an
 * e-mail flag, with most setters raising property change so bindings update. The body also drives
 * two read-only values, a character counter and a counter colour, which are recalculated only when
 * Mensagem is set.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class EnvioMensagemViewModel : SELLEZOSimpleViewModel
    {
        public object TipoEnvio { get; set; }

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

        private List<int> _CodigoParticipanteDestinatarios;
        public List<int> CodigoParticipanteDestinatarios
        {
            get { return _CodigoParticipanteDestinatarios; }
            set
            {
                _CodigoParticipanteDestinatarios = value;
                RaisedPropertyChanged(() => CodigoParticipanteDestinatarios);
            }
        }

        private int _CodigoParticipanteRemetente;
        public int CodigoParticipanteRemetente
        {
            get { return _CodigoParticipanteRemetente; }
            set
            {
                _CodigoParticipanteRemetente = value;
                RaisedPropertyChanged(() => CodigoParticipanteRemetente);
            }
        }

        /// <summary>
        /// Starts empty rather than null so the counter and colour can read Length before anything
        /// is typed.
        /// </summary>
        private string _Mensagem = string.Empty;
        public string Mensagem
        {
            get { return _Mensagem; }
            set
            {
                _Mensagem = value;
                RaisedPropertyChanged(() => Mensagem);
                // The counter and colour have no setters, so their change must be raised here
                // whenever the body changes.
                RaisedPropertyChanged(() => QuantidadeCaracteres);
                RaisedPropertyChanged(() => QuantidadeStatus);
            }
        }

        public string QuantidadeCaracteres
        {
            // A 12-character body yields "(12/4190)".
            get { return $"({this._Mensagem.Length.ToString()}/4190)"; }
        }

        public Xamarin.Forms.Color QuantidadeStatus
        {
            get
            {
                // Only strictly longer bodies turn red; at exactly 4190 characters the default hex
                // colour stays, and nothing here stops the text from growing.
                if (this._Mensagem.Length > 4190)
                {
                    return Color.Red;
                }
                return Color.FromHex("#5d6565");
            }
        }

        private bool _EnvioEmail;
        public bool EnvioEmail
        {
            get { return _EnvioEmail; }
            set
            {
                _EnvioEmail = value;
                RaisedPropertyChanged(() => EnvioEmail);
            }
        }        
    }
}
