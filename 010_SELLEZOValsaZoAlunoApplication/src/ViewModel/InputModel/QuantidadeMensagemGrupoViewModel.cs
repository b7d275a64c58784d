/*
 * Holds per-group message counts for one participant: group and participant codes, group type and
 * name, sent, received and unread-received totals, and a free-text details string. Each setter
 * raises PropertyChanged for its own property only. HaMensagensNaoLidas is derived from the unread
 * total on every read. Setting TotalMensagensRecebidasNaoLidas does not notify
 * HaMensagensNaoLidas, so a bound view sees the new flag only when it reads the property again.
 */
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class QuantidadeMensagemGrupoViewModel : SELLEZOSimpleViewModel
    {

        #region  Propriedades
        private int _CodigoGrupo;
        public int CodigoGrupo
        {
            get { return _CodigoGrupo; }
            set
            {
                _CodigoGrupo = value;
                RaisedPropertyChanged(() => CodigoGrupo);
            }
        }

        private int _CodigoParticipante;
        public int CodigoParticipante
        {
            get { return _CodigoParticipante; }
            set
            {
                _CodigoParticipante = value;
                RaisedPropertyChanged(() => CodigoParticipante);
            }
        }

        private int _CodigoParticipanteExterno;
        public int CodigoParticipanteExterno
        {
            get { return _CodigoParticipanteExterno; }
            set
            {
                _CodigoParticipanteExterno = value;
                RaisedPropertyChanged(() => CodigoParticipanteExterno);
            }
        }

        /// <summary>
        /// Only stores and notifies; unlike the participant item, it starts no image fetch.
        /// </summary>
        private int _CodigoPessoa;
        public int CodigoPessoa
        {
            get { return _CodigoPessoa; }
            set
            {
                _CodigoPessoa = value;
                RaisedPropertyChanged(() => CodigoPessoa);
            }
        }

        private int _CodigoTipoGrupo;
        public int CodigoTipoGrupo
        {
            get { return _CodigoTipoGrupo; }
            set
            {
                _CodigoTipoGrupo = value;
                RaisedPropertyChanged(() => CodigoTipoGrupo);
            }
        }

        private string _NomeGrupo;
        public string NomeGrupo
        {
            get { return _NomeGrupo; }
            set
            {
                _NomeGrupo = value;
                RaisedPropertyChanged(() => NomeGrupo);
            }
        }

        private int _TotalMensagensEnviadas;
        public int TotalMensagensEnviadas
        {
            get { return _TotalMensagensEnviadas; }
            set
            {
                _TotalMensagensEnviadas = value;
                RaisedPropertyChanged(() => TotalMensagensEnviadas);
            }
        }

        private int _TotalMensagensRecebidas;
        public int TotalMensagensRecebidas
        {
            get { return _TotalMensagensRecebidas; }
            set
            {
                _TotalMensagensRecebidas = value;
                RaisedPropertyChanged(() => TotalMensagensRecebidas);
            }
        }

        /// <summary>
        /// Reads the backing field, so it reflects the last value set: 0 gives false, 3 gives true,
        /// and a negative count gives false.
        /// </summary>
        public bool HaMensagensNaoLidas => _TotalMensagensRecebidasNaoLidas > 0;

        private int _TotalMensagensRecebidasNaoLidas;
        public int TotalMensagensRecebidasNaoLidas
        {
            get { return _TotalMensagensRecebidasNaoLidas; }
            set
            {
                _TotalMensagensRecebidasNaoLidas = value;
                RaisedPropertyChanged(() => TotalMensagensRecebidasNaoLidas);
            }
        }

        /// <summary>
        /// Details text supplied from outside; nothing in this class derives it from the counts.
        /// </summary>
        private string _detalhesGrupoMensagem;
        public string DetalhesGrupoMensagem
        {
            get { return _detalhesGrupoMensagem; }
            set
            {
                _detalhesGrupoMensagem = value;
                RaisedPropertyChanged(() => DetalhesGrupoMensagem);
            }
        }
        #endregion
    }
}
