/*
 * Represents one sent message in a list. It overrides MensagemItemBase members so the shared
 * DataString resolves to the send date and the recipient name. Setting CodigoPessoaDestinatario to
 * a nonzero code starts BuscarImagemAluno. On the main thread, that method swaps the initial icon
 * for a placeholder and, outside the professor application, replaces it with the photo fetched
 * through a service shared by all instances. The fetch runs on every nonzero set, so setting the
 * code again fetches again.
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
    public class MensagemEnviadaViewModel : MensagemItemBase
    {
        #region Propriedades

        public byte[] ImagemDestinatario { get; set; }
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
        /// Flattens the subject to one line for a list row. Each tab, line feed and carriage return
        /// becomes one space, so "\r\n" becomes two spaces. Null or empty gives an empty string.
        /// Text over 53 characters is cut to its first 50 plus "...", so a 60-character subject
        /// shows as 53 characters, while a subject of exactly 53 is kept whole.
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

        private int _CodigoPessoaDestinatario;
        /// <summary>
        /// Assigning zero stores the value and notifies but starts no image fetch.
        /// </summary>
        public override int CodigoPessoaDestinatario
        {
            get { return _CodigoPessoaDestinatario; }
            set
            {
                _CodigoPessoaDestinatario = value;
                if (_CodigoPessoaDestinatario != 0)
                    BuscarImagemAluno(_CodigoPessoaDestinatario.ToString());
                RaisedPropertyChanged(() => CodigoPessoaDestinatario);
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

        private string _NomeDestinatario;
        public string NomeDestinatario
        {
            get { return _NomeDestinatario; }
            set
            {
                _NomeDestinatario = value;
                RaisedPropertyChanged(() => NomeDestinatario);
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
        /// MensagemItemBase.DataString uses this text for every sent item, since the " - " joiner
        /// makes it never empty. It is DataEnvio as day/month with the culture's date separator,
        /// then " - ", then the recipient name, or "Grupo" when the name is null, empty or
        /// whitespace; for example "05/03 - Grupo".
        /// </summary>
        public override string DataDestinatarioString
        {
            get
            {
                string data = DataEnvio.ToString("dd/MM");
                string nome = !string.IsNullOrWhiteSpace(NomeDestinatario) ? NomeDestinatario : "Grupo";
                return string.Join(" - ", data, nome);
            }
        }

        /// <summary>
        /// Starts as the login icon, which keeps Imagem non-null so that BuscarImagemAluno goes on
        /// to the fetch.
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
        /// Static, so the container resolves it once when the type is initialized, and every item
        /// shares it.
        /// </summary>
        private static readonly IProfessorAcademicoService _turmaService = AlunoApplicationModule.Container.Create<IProfessorAcademicoService>();

        #endregion

        /// <summary>
        /// Public, and also called from the CodigoPessoaDestinatario setter. All the work is queued
        /// on the main thread, so the method returns before the image changes.
        /// </summary>
        public void BuscarImagemAluno(string codigoPessoa)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // In the professor application no photo is fetched; only the placeholder is
                    // shown.
                    if (TipoAplicacaoHelper.AplicacaoLogada == TipoAplicacao.PROFESSOR)
                    {
                        Imagem = ImageSource.FromFile("img_no_img.jpg");
                    }
                    else
                    {
                        // If Imagem has been set to null, the fetch is skipped and the image stays
                        // null.
                        if (Imagem != null)
                        {
                            // Shows the placeholder while the request is pending.
                            Imagem = ImageSource.FromFile("img_no_img.jpg");
                            var PessoaParametroDTO = new PessoaParametroDTO
                            {
                                CodigoPessoa = codigoPessoa
                            };

                            // Uses the token held in ApplicationPropertiesProfessor. A null result
                            // keeps the placeholder.
                            byte[] imagem = await _turmaService.RecuperaImagem(ApplicationPropertiesProfessor.Token, PessoaParametroDTO);
                            if (imagem != null)
                            {
                                // The factory opens a new MemoryStream over the same bytes on each
                                // call, so the source can be read more than once.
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
                // Runs when the BeginInvokeOnMainThread call itself throws, and falls back to the
                // placeholder, again on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Imagem = ImageSource.FromFile("img_no_img.jpg");
                });
            }
        }
    }
}
