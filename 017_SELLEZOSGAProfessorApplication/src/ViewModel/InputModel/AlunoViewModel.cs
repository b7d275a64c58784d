/*
 * Holds one student's bindable state and loads that student's photo in the background. Every
 * property setter except ImagemBase64 and ProxyCommand stores the value and raises a change
 * notification through the base class's RaisedPropertyChanged. Setting CodigoPessoa to a non-empty
 * value starts CarregaImageAluno on a thread-pool task. That task asks the local repository for a
 * Base64 image, falls back to the remote service, and publishes an ImageSource to
 * ImagemAlunoApresentacao on the main thread. The Matriculas, Apuracaoes and Horarios collections
 * are never created here and stay null until a caller assigns them.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    public class AlunoViewModel : SELLEZOSimpleViewModel
    {
        #region Atributos privados

        /// <summary>
        /// Copies only the code, person code and name from the entity, so Email, the image bytes
        /// and the collections keep their defaults. Because the initializer sets CodigoPessoa, a
        /// non-empty person code has already started the background photo load before the factory
        /// returns.
        /// </summary>
        public static AlunoViewModel AlunoViewModelFactory(Aluno aluno)
        {
            return new AlunoViewModel
            {
                CodigoAluno = aluno.CodigoAluno,
                CodigoPessoa = aluno.CodigoPessoa,
                NomeAluno = aluno.NomeAluno
            };
        }
        private int _id;
        private string _codigoAluno;
        private string _codigoPessoa;
        private string _paginador;

        private string _nomeAluno;
        private string _email;
        private ImageSource _imagemAlunoApresentacao;
        private byte[] _imagemAluno;

        private DateTime _dataAlteracao;

        private bool _ehSelecionado;
        private string _imagemSelecionado;
        private ObservableCollection<MatriculaViewModel> _matriculas;
        private ObservableCollection<NotaViewModel> _apuracaoes;
        private ObservableCollection<IHorarioViewModel> _horarios;

        private int _totalMarcacaoChamada;
        private int _marcacaoAtual;

        private ICommand _proxyCommand;
        private Object _aplicarFrequencia;
        #endregion
        #region Atributos públicos
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisedPropertyChanged(() => Id);
            }
        }
        public string CodigoAluno
        {
            get
            {
                return _codigoAluno;
            }
            set
            {
                _codigoAluno = value;
                RaisedPropertyChanged(() => CodigoAluno);
            }
        }
        public string CodigoPessoa
        {
            get
            {
                return _codigoPessoa;
            }
            set
            {
                _codigoPessoa = value;

                // A null or empty code skips the load, so clearing the code leaves any image
                // already shown in place. The task is not awaited: the setter raises its
                // notification at once, and exceptions inside CarregaImageAluno are caught there.
                if (!String.IsNullOrEmpty(_codigoPessoa))
                {
                    System.Threading.Tasks.Task.Run(() => CarregaImageAluno(_codigoPessoa));
                }
                RaisedPropertyChanged(() => CodigoPessoa);
            }
        }
        public string NomeAluno
        {
            get
            {
                return _nomeAluno;
            }
            set
            {
                _nomeAluno = value;
                RaisedPropertyChanged(() => NomeAluno);
            }
        }
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                RaisedPropertyChanged(() => Email);
            }
        }
        public ImageSource ImagemAlunoApresentacao
        {
            get
            {
                return _imagemAlunoApresentacao;
            }
            set
            {
                _imagemAlunoApresentacao = value;
                RaisedPropertyChanged(() => ImagemAlunoApresentacao);
            }
        }
        public byte[] ImagemAluno
        {
            get { return _imagemAluno; }
            set
            {
                _imagemAluno = value;
                RaisedPropertyChanged(() => ImagemAluno);
            }
        }
        /// <summary>
        /// This is a plain auto-property with no change notification. CarregaImageAluno fills it
        /// only on the remote-service path, so it stays null when the repository already had a
        /// Base64 image.
        /// </summary>
        public string ImagemBase64 { get; set; }

        public int TotalMarcacaoChamada
        {
            get { return _totalMarcacaoChamada; }
            set
            {
                _totalMarcacaoChamada = value;
                RaisedPropertyChanged(() => TotalMarcacaoChamada);
            }
        }

        public int MarcacaoAtual
        {
            get { return _marcacaoAtual; }
            set
            {
                _marcacaoAtual = value;
                RaisedPropertyChanged(() => MarcacaoAtual);
            }
        }
        public DateTime DataAlteracao
        {
            get
            {
                return _dataAlteracao;
            }
            set
            {
                _dataAlteracao = value;
                RaisedPropertyChanged(() => DataAlteracao);
            }
        }
        public string Paginador
        {
            get
            {
                return _paginador;
            }
            set
            {
                _paginador = value;
                RaisedPropertyChanged(() => Paginador);
            }
        }

        public ObservableCollection<MatriculaViewModel> Matriculas
        {
            get
            {
                return _matriculas;
            }
            set
            {
                _matriculas = value;
                RaisedPropertyChanged(() => Matriculas);
            }
        }
        public ObservableCollection<IHorarioViewModel> Horarios
        {
            get
            {
                return _horarios;
            }
            set
            {
                _horarios = value;
                RaisedPropertyChanged(() => Horarios);
            }
        }

        public ObservableCollection<NotaViewModel> Apuracaoes
        {
            get
            {
                return _apuracaoes;
            }
            set
            {
                _apuracaoes = value;
                RaisedPropertyChanged(() => Apuracaoes);
            }
        }
        public bool EhSelecionado
        {
            get
            {
                return _ehSelecionado;
            }
            set
            {
                _ehSelecionado = value;
                RaisedPropertyChanged(() => EhSelecionado);
            }
        }
        public string ImagemSelecionado
        {
            get
            {
                return _imagemSelecionado;
            }
            set
            {
                _imagemSelecionado = value;
                RaisedPropertyChanged(() => ImagemSelecionado);
            }
        }
        public object AplicarFrequencia
        {
            get
            {
                return _aplicarFrequencia;
            }
            set
            {
                _aplicarFrequencia = value;
                RaisedPropertyChanged(() => AplicarFrequencia);
            }
        }
        /// <summary>
        /// Unlike the other properties, assigning a command here raises no change notification.
        /// </summary>
        public ICommand ProxyCommand
        {
            get
            {
                return _proxyCommand;
            }
            set
            {
                _proxyCommand = value;
            }
        }
        #endregion
        #region imagemAluno
        /// <summary>
        /// Runs on a worker thread started by the CodigoPessoa setter. Nothing happens when an
        /// image is already shown, so a later code change does not replace a loaded photo.
        /// Otherwise imagemSource is built in three tiers: the bundled placeholder file, then the
        /// repository's Base64 string, then raw bytes from the service requested with the stored
        /// token.
        /// </summary>
        private async Task CarregaImageAluno(string codigoPessoa)
        {
            ImageSource imagemSource = null;
            try
            {
                if (this.ImagemAlunoApresentacao == null)
                {

                    // The placeholder is assigned first so that the finally block still has
                    // something to publish if a lookup throws or both lookups come back empty.
                    imagemSource = ImageSource.FromFile("img_no_img.jpg");
                    // A new repository instance is resolved from the IoC container on each call.
                    var base64Image = await SELLEZOIocContainer.Current.Create<IAlunoRepository>().RecuperaImagemDoAluno(codigoPessoa);


                    // A null or empty string means there is no local copy, so the image is fetched
                    // from the service. A null byte array from the service keeps the placeholder.
                    if (string.IsNullOrEmpty(base64Image))
                    {
                        var parametro = new PessoaParametroDTO { CodigoPessoa = codigoPessoa };
                        var imagem = await SELLEZOIocContainer.Current.Create<IProfessorAcademicoService>().RecuperaImagem(ApplicationPropertiesProfessor.Token, parametro);

                        if (imagem != null)
                        {
                            ImagemBase64 = System.Convert.ToBase64String(imagem);
                            // FromStream takes a factory, so each time the image is read a fresh
                            // MemoryStream is opened over the same byte array instead of reusing a
                            // consumed stream.
                            imagemSource = ImageSource.FromStream(() => new MemoryStream(imagem));
                        }
                    }
                    else
                    {
                        // FromBase64String throws FormatException on a malformed string. The empty
                        // catch then leaves imagemSource at the placeholder.
                        var bytes = System.Convert.FromBase64String(base64Image);
                        imagemSource = ImageSource.FromStream(() => new MemoryStream(bytes));
                    }


                    // The property is bound by the UI, so it is assigned through the main-thread
                    // dispatcher rather than from the worker thread. The one-second delay is
                    // awaited inside that callback before the assignment.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(1000);
                        this.ImagemAlunoApresentacao = imagemSource;
                    });
                }
            }
            catch
            {

            }
            finally
            {
                // Runs on success and failure alike and publishes imagemSource, when it was set, at
                // that point, after a one-second delay.
                if (imagemSource != null)
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(1000);
                        this.ImagemAlunoApresentacao = imagemSource;
                    });
            }
        }
        #endregion
    }
}
