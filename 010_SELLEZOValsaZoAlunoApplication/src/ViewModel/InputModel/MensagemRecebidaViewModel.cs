/*
 * Represents one received message in a list, mirroring the sent item but keyed on the sender. It
 * overrides MensagemItemBase so that DataString resolves to the send date and the sender name, and
 * it adds read state. Setting CodigoPessoaRemetente to a nonzero code starts BuscarImagemAluno.
 * That method shows a placeholder on the main thread and, outside the professor application, loads
 * the sender's photo through a service shared by every instance. A message counts as unread while
 * DataLeitura holds the default DateTime, and setting DataLeitura also notifies EhNovaMensagem so
 * the marker refreshes.
 */
using System.Text.RegularExpressions;
using System.Linq;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System;
using System.IO;
using Xamarin.Forms;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using Xamarin.Forms.Xaml;
using Plugin.Permissions;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class MensagemRecebidaViewModel : MensagemItemBase
    {
        #region Propriedades
        public byte[] ImagemRemetente { get; set; }
        private string _Assunto;
        public override string Assunto
        {
            get { return _Assunto; }
            set
            {
                _Assunto = value;
                RaisedPropertyChanged(() => Assunto);
            }
        }
        /// <summary>
        /// Produces a one-line subject. Tabs, line feeds and carriage returns each become a space,
        /// and null or empty gives "". Anything longer than 53 characters becomes its first 50 plus
        /// "...", so a 54-character subject shows as 53 characters and a 53-character one stays
        /// untouched.
        /// </summary>
        public string AssuntoFormatado
        {
            get
            {
                if (string.IsNullOrEmpty(_Assunto)) return string.Empty;
                String text = Regex.Replace(_Assunto, @"\t|\n|\r", " ");
                if (text.Length > 53)
                    return text.Substring(0, 50) + "...";
                else
                    return text;
            }
        }

        private int _CodigoMensagem;
        public override int CodigoMensagem
        {
            get { return _CodigoMensagem; }
            set
            {
                _CodigoMensagem = value;
                RaisedPropertyChanged(() => CodigoMensagem);
            }
        }

        private int _CodigoMensagemDestinatario;
        public int CodigoMensagemDestinatario
        {
            get { return _CodigoMensagemDestinatario; }
            set
            {
                _CodigoMensagemDestinatario = value;
                RaisedPropertyChanged(() => CodigoMensagemDestinatario);
            }
        }

        private int _CodigoPessoaRemetente;
        public override int CodigoPessoaRemetente
        {
            get { return _CodigoPessoaRemetente; }
            set
            {
                _CodigoPessoaRemetente = value;
                // Assigning zero stores and notifies without fetching. Each nonzero set fetches
                // again, even when the code is the same.
                if (_CodigoPessoaRemetente != 0)
                    BuscarImagemAluno(_CodigoPessoaRemetente.ToString());
                RaisedPropertyChanged(() => CodigoPessoaRemetente);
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

        private DateTime _DataLeitura;
        public DateTime DataLeitura
        {
            get { return _DataLeitura; }
            set
            {
                _DataLeitura = value;
                RaisedPropertyChanged(() => DataLeitura);
                // EhNovaMensagem has no setter and is derived from DataLeitura, so this extra
                // notification is what refreshes a view bound to it.
                RaisedPropertyChanged(() => EhNovaMensagem);
            }
        }

        public override bool EhNovaMensagem
        {
            // An unset DataLeitura is the default DateTime, whose year is 1, so a message stays
            // new until a real read date is assigned.
            get { return DataLeitura.Year == 1; }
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

        private int _QuantidadeDestinatarios;
        public int QuantidadeDestinatarios
        {
            get { return _QuantidadeDestinatarios; }
            set
            {
                _QuantidadeDestinatarios = value;
                RaisedPropertyChanged(() => QuantidadeDestinatarios);
            }
        }

        /// <summary>
        /// MensagemItemBase.DataString shows this text for received items, since
        /// DataDestinatarioString stays null here. It is the day/month of DataEnvio, then " - ",
        /// then the sender's name.
        /// </summary>
        public override string DataRemetenteString
        {
            get
            {
                string data = DataEnvio.ToString("dd/MM");
                // A null, empty or whitespace name falls back to "Remetente", giving for example
                // "05/03 - Remetente".
                string nome = !string.IsNullOrWhiteSpace(NomeRemetente) ? NomeRemetente : "Remetente";
                return string.Join(" - ", data, nome);
            }
        }

        /// <summary>
        /// The initial icon; because it is non-null, BuscarImagemAluno goes on to the fetch.
        /// </summary>
        private ImageSource _imagemSource = ImageSource.FromFile("ico_login.png");
        public override ImageSource Imagem
        {
            get { return _imagemSource; }
            set
            {
                _imagemSource = value;
                RaisedPropertyChanged(() => Imagem);
            }
        }

        private bool _MensagemSelecionada;
        public override bool MensagemSelecionada
        {
            get => _MensagemSelecionada;
            set
            {
                _MensagemSelecionada = value;
                RaisedPropertyChanged(() => MensagemSelecionada);
            }
        }
        #endregion

        #region Services
        /// <summary>
        /// Resolved once from the container when the type is initialized, and shared by every
        /// received item.
        /// </summary>
        private static readonly IProfessorAcademicoService _turmaService = AlunoApplicationModule.Container.Create<IProfessorAcademicoService>();

        #endregion

        /// <summary>
        /// Queues its work on the main thread and returns at once. The image is replaced later,
        /// from inside that callback.
        /// </summary>
        public void BuscarImagemAluno(string codigoPessoa)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The professor application never fetches and just shows the placeholder.
                    if (TipoAplicacaoHelper.AplicacaoLogada == TipoAplicacao.PROFESSOR)
                    {
                        Imagem = ImageSource.FromFile("img_no_img.jpg");
                    }
                    else
                    {
                        // Skips the fetch if Imagem has been set to null.
                        if (Imagem != null)
                        {
                            Imagem = ImageSource.FromFile("img_no_img.jpg");
                            var PessoaParametroDTO = new PessoaParametroDTO
                            {
                                CodigoPessoa = codigoPessoa
                            };

                            // Awaited inside the main-thread callback, using the token from
                            // ApplicationPropertiesProfessor. A null result leaves the placeholder
                            // in place.
                            byte[] imagem = await _turmaService.RecuperaImagem(ApplicationPropertiesProfessor.Token, PessoaParametroDTO);
                            if (imagem != null)
                            {
                                // Each time the source asks for data, it gets a fresh MemoryStream
                                // over the fetched bytes.
                                this.Imagem = ImageSource.FromStream(() =>
                                {
                                    return new MemoryStream(imagem);
                                });
                            }
                        }
                    }
                });
            }
            catch (Exception)
            {
                // Used when the BeginInvokeOnMainThread call itself throws; it still sets the
                // placeholder on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Imagem = ImageSource.FromFile("img_no_img.jpg");
                });
            }
        }
    }

}
