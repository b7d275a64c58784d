/*
 * Bindable record for one message, covering both group threads and single-student messages. It
 * holds four independent booleans (EhDispararEmail, EhDispararMensagem, EhEnviada, EhRecebida) and
 * two totals used for groups. DescricaoMensagem chooses its text from EhGrupo, and Icon returns
 * the same image file for every message. Nothing here stops EhEnviada and EhRecebida from both
 * being true, or both false.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    /// <summary>
    /// Mensagem do professor, enviada ou recebida, para um grupo ou para um aluno.
    /// </summary>
    public class MensagemViewModel : SELLEZOSimpleViewModel, IMensagemViewModel
    {
        #region Variáveis

        private int _id;
        private string _assunto;
        private string _conteudo;
        private string _grupo;
        private bool _ehDispararEmail;
        private bool _ehDispararMensagem;
        private bool _ehEnviada;
        private bool _ehRecebida;
        private int _totalMensagens;
        private int _totalMembros;
        /// <summary>
        /// Decides which fields feed the list text: when true, Grupo and the two totals; when
        /// false, only Assunto.
        /// </summary>
        private bool _ehGrupo;
        private string _codigoAluno;

        #endregion

        #region Propriedades

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisedPropertyChanged(() => Id);
            }
        }

        public string Assunto
        {
            get { return _assunto; }
            set
            {
                _assunto = value;
                RaisedPropertyChanged(() => Assunto);
            }
        }

        public string Conteudo
        {
            get { return _conteudo; }
            set
            {
                _conteudo = value;
                RaisedPropertyChanged(() => Conteudo);
            }
        }

        public string Grupo
        {
            get { return _grupo; }
            set
            {
                _grupo = value;
                RaisedPropertyChanged(() => Grupo);
            }
        }

        public bool EhDispararEmail
        {
            get { return _ehDispararEmail; }
            set
            {
                _ehDispararEmail = value;
                RaisedPropertyChanged(() => EhDispararEmail);
            }
        }

        public bool EhDispararMensagem
        {
            get { return _ehDispararMensagem; }
            set
            {
                _ehDispararMensagem = value;
                RaisedPropertyChanged(() => EhDispararMensagem);
            }
        }

        public bool EhEnviada
        {
            get { return _ehEnviada; }
            set
            {
                _ehEnviada = value;
                RaisedPropertyChanged(() => EhEnviada);
            }
        }

        public bool EhRecebida
        {
            get { return _ehRecebida; }
            set
            {
                _ehRecebida = value;
                RaisedPropertyChanged(() => EhRecebida);
            }
        }

        public int TotalMensagens
        {
            get { return _totalMensagens; }
            set
            {
                _totalMensagens = value;
                RaisedPropertyChanged(() => TotalMensagens);
            }
        }

        public int TotalMembros
        {
            get { return _totalMembros; }
            set
            {
                _totalMembros = value;
                RaisedPropertyChanged(() => TotalMembros);
            }
        }

        public bool EhGrupo
        {
            get { return _ehGrupo; }
            set
            {
                _ehGrupo = value;
                RaisedPropertyChanged(() => EhGrupo);
            }
        }

        public string CodigoAluno
        {
            get { return _codigoAluno; }
            set
            {
                _codigoAluno = value;
                RaisedPropertyChanged(() => CodigoAluno);
            }
        }

        /// <summary>
        /// Texto da lista: para um grupo, o nome do grupo com os totais de mensagens e membros;
        /// para um aluno, o assunto.
        /// </summary>
        public string DescricaoMensagem
        {
            // Computed on each read and never notified, so a change to EhGrupo, Grupo, the totals
            // or Assunto shows only when the item is bound again.
            get
            {
                // Example: Grupo "Turma A", TotalMensagens 3 and TotalMembros 12 give "Turma A - 3
                // mensagem(ns), 12 membro(s)". A null Grupo formats as empty text, while a student
                // message with a null Assunto returns null.
                return EhGrupo
                    ? string.Format("{0} - {1} mensagem(ns), {2} membro(s)", Grupo, TotalMensagens, TotalMembros)
                    : Assunto;
            }
        }

        public ImageSource Icon
        {
            // A new ImageSource is created on every read, always from the same file name, so that
            // image has to be present among each platform's app resources.
            get { return ImageSource.FromFile("IconMaisContato.png"); }
        }

        #endregion
    }
}
