/*
 * Represents one participant of a message group, with codes, name, mediator and notification
 * flags, a selection flag and a photo. Setting CodigoPessoa to a positive code triggers
 * BuscarImagemAluno the first time only: the method sets isImageLaod after queuing its work, and
 * the setter checks that flag. The queued work runs on the main thread and shows a placeholder.
 * Outside the professor application, it then loads the photo through a service shared by every
 * participant.
 */
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using Xamarin.Forms;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using System.IO;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class ParticipanteViewModel : SELLEZOSimpleViewModel
    {
        #region Services
        /// <summary>
        /// Resolved from the container once, when the type is initialized, and shared by all
        /// instances.
        /// </summary>
        private static readonly IProfessorAcademicoService _turmaService = AlunoApplicationModule.Container.Create<IProfessorAcademicoService>();
        #endregion

        #region Propriedades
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

        private int _CodigoPessoa;
        public int CodigoPessoa
        {

            get { return _CodigoPessoa; }
            set
            {
                _CodigoPessoa = value;
                // Zero or negative codes never fetch. After the first fetch, setting another code
                // updates CodigoPessoa but keeps the first person's photo.
                if (_CodigoPessoa > 0 && isImageLaod == false)
                    BuscarImagemAluno(_CodigoPessoa.ToString());
                RaisedPropertyChanged(() => CodigoPessoa);
            }
        }

        private bool _Mediador;
        public bool Mediador
        {
            get { return _Mediador; }
            set
            {
                _Mediador = value;
                RaisedPropertyChanged(() => Mediador);
            }
        }

        private string _NomeParticipante;
        public string NomeParticipante
        {
            get { return _NomeParticipante; }
            set
            {
                _NomeParticipante = value;
                RaisedPropertyChanged(() => NomeParticipante);
            }
        }

        private bool _RecebeEmail;
        public bool RecebeEmail
        {
            get { return _RecebeEmail; }
            set
            {
                _RecebeEmail = value;
                RaisedPropertyChanged(() => RecebeEmail);
            }
        }

        private bool _RecebeMensagem;
        public bool RecebeMensagem
        {
            get { return _RecebeMensagem; }
            set
            {
                _RecebeMensagem = value;
                RaisedPropertyChanged(() => RecebeMensagem);
            }
        }

        private ImageSource _imagemSource = ImageSource.FromFile("ico_login.png");
        /// <summary>
        /// The setter raises PropertyChanged, so a bound view shows the placeholder
        /// and the fetched image that arrive after binding.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return _imagemSource; }
            set
            {
                _imagemSource = value;
                RaisedPropertyChanged(() => ImageSource);
            }
        }

        /// <summary>
        /// Selection state for the view; PropertyChanged is raised on every set.
        /// </summary>
        private bool _ehSelecionado;

        public bool EhSelecionado
        {
            get { return _ehSelecionado; }
            set { _ehSelecionado = value; RaisedPropertyChanged(() => EhSelecionado); }
        }


        #endregion

        #region Metodos
        /// <summary>
        /// Set at the end of BuscarImagemAluno, whether or not the photo actually arrives, and
        /// never cleared.
        /// </summary>
        private bool isImageLaod = false;
        /// <summary>
        /// A direct call does not check isImageLaod, so it always queues a fetch; only the
        /// CodigoPessoa setter tests the flag.
        /// </summary>
        public void BuscarImagemAluno(string codigoPessoa)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The professor application shows the placeholder without fetching.
                    if (TipoAplicacaoHelper.AplicacaoLogada == TipoAplicacao.PROFESSOR)
                    {
                        ImageSource = ImageSource.FromFile("img_no_img.jpg");
                    }
                    else
                    {
                        // ImageSource starts as the login icon, so this check passes unless it has
                        // been set to null.
                        if (ImageSource != null)
                        {
                            ImageSource = ImageSource.FromFile("img_no_img.jpg");
                            var PessoaParametroDTO = new PessoaParametroDTO
                            {
                                CodigoPessoa = codigoPessoa
                            };

                            // Awaited inside the main-thread callback, using the token from
                            // ApplicationPropertiesProfessor. A null result keeps the placeholder.
                            byte[] Imagem = await _turmaService.RecuperaImagem(ApplicationPropertiesProfessor.Token, PessoaParametroDTO);
                            if (Imagem != null)
                            {
                                // Each time the source is read, a new MemoryStream over the bytes
                                // is created.
                                ImageSource = ImageSource.FromStream(() =>
                                {
                                    return new MemoryStream(Imagem);
                                });
                            }
                        }
                    }
                });
            }
            catch (Exception)
            {
                // Runs when BeginInvokeOnMainThread itself throws, and still updates on the main
                // thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    ImageSource = ImageSource.FromFile("img_no_img.jpg");
                });
            }
            // Reached right after queuing and before the queued fetch has run, so the flag means
            // that a fetch was started, not that one finished.
            isImageLaod = true;
        }


        #endregion

    }
}
