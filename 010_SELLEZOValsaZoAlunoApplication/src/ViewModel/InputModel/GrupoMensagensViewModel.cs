/*
 * Holds one message group for a list: its code, name, total and new message counts, and an
 * integration code. Each setter raises PropertyChanged for its own property. NomeAbreviado and
 * HaMensagensNovas are computed on every read from the backing values and raise no notification of
 * their own.
 */
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Aluno.Application.Extensions;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class GrupoMensagensViewModel : SELLEZOSimpleViewModel
    {
        #region Propriedades
        private long _CodGrupo;
        public long CodGrupo
        {
            get { return _CodGrupo; }
            set
            {
                _CodGrupo = value;
                RaisedPropertyChanged(() => CodGrupo);
            }
        }

        private string _Nome;
        public string Nome
        {
            get { return _Nome; }
            set
            {
                _Nome = value;
                RaisedPropertyChanged(() => Nome);
            }
        }

        /// <summary>
        /// Reads the backing field directly, so it reflects the last Nome set. The TruncateWithDots
        /// extension does the cut at 19.
        /// </summary>
        public string NomeAbreviado => _Nome.TruncateWithDots(19);

        private int _MensagensTotais;
        public int MensagensTotais
        {
            get { return _MensagensTotais; }
            set
            {
                _MensagensTotais = value;
                RaisedPropertyChanged(() => MensagensTotais);
            }
        }

        private int _MensagensNovas;
        public int MensagensNovas
        {
            get { return _MensagensNovas; }
            set
            {
                _MensagensNovas = value;
                RaisedPropertyChanged(() => MensagensNovas);
            }
        }
        /// <summary>
        /// A count of zero or below gives false.
        /// </summary>
        public bool HaMensagensNovas => MensagensNovas > 0;

        private int _CodIntegracaoAluno;
        public int CodIntegracaoAluno
        {
            get { return _CodIntegracaoAluno; }
            set
            {
                _CodIntegracaoAluno = value;
                RaisedPropertyChanged(() => CodIntegracaoAluno);
            }
        }

        #endregion
    }
}
