/*
 * Holds one student's attendance row for a class session: identifiers, absence totals, the absence
 * count being entered and the student's photo. Each setter raises PropertyChanged for its own
 * property. The photo can be loaded in two ways. Setting CodigoPessoa schedules
 * ImageHelper.CarregaImageAluno on the main thread. CarregarImageAluno reads a base64 copy from
 * IAlunoRepository, falls back to IProfessorAcademicoService, and caches what it gets. Both paths
 * run only while ImagemAluno is null. EhModoVisualizacao and TotalFaltasPorcentagem are computed
 * on each read, and no setter raises change notifications for them.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.Factory;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    public class AlunoAulaFrequenciaViewModel : SELLEZOSimpleViewModel
    {
        #region [ Variáveis ]

        private int _seqAula;
        private int _codigoAluno;
        private string _nomeAluno;
        private int _totalAulasSemetre;
        private int _totalFaltasAluno;
        private string _percentualFaltasAluno;
        private int _quantidadeFaltaPermitida;
        private short? _quantidadeFaltaAluno;
        private int _codigoPessoa;
        private ImageSource _imagemAluno;
        private bool _ehExibeLista;
        private bool _ehPermiteLancamentoFrequencia;
        private int _quantidadeFaltaAlunoReadOnly;
        private bool _impedeAlteracao;

        private bool _valorAlterado;
        #endregion

        /// <summary>
        /// Plain auto-property without notification; it must be set before CodigoPessoa for a true
        /// value to stop the automatic photo load.
        /// </summary>
        public bool IsDadosMestre { get; set; }

        #region [ Propriedades ]
        public int SeqAula
        {
            get { return _seqAula; }
            set
            {
                _seqAula = value;
                RaisedPropertyChanged(() => SeqAula);
            }
        }

        public int CodigoAluno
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
        /// <summary>
        /// Backed by _valorAlterado; it only stores and notifies, and nothing in this class sets
        /// it.
        /// </summary>
        public bool ItemAlterado
        {
            get { return _valorAlterado; }
            set
            {
                _valorAlterado = value;
                RaisedPropertyChanged(() => ItemAlterado);
            }
        }
        public string NomeAluno
        {
            get { return _nomeAluno; }
            set
            {
                _nomeAluno = value;
                RaisedPropertyChanged(() => NomeAluno);
            }
        }

        public int TotalAulasSemetre
        {
            get { return _totalAulasSemetre; }
            set
            {
                _totalAulasSemetre = value;
                RaisedPropertyChanged(() => TotalAulasSemetre);
            }
        }

        public int TotalFaltasAluno
        {
            get { return _totalFaltasAluno; }
            set
            {
                _totalFaltasAluno = value;
                RaisedPropertyChanged(() => TotalFaltasAluno);
            }
        }

        public string PercentualFaltasAluno
        {
            get { return _percentualFaltasAluno; }
            set
            {
                _percentualFaltasAluno = value;
                RaisedPropertyChanged(() => PercentualFaltasAluno);
            }
        }

        public int QuantidadeFaltaPermitida
        {
            get { return _quantidadeFaltaPermitida; }
            set
            {
                _quantidadeFaltaPermitida = value;
                RaisedPropertyChanged(() => QuantidadeFaltaPermitida);
            }
        }

        /// <summary>
        /// Joins the two values as given: TotalFaltasAluno 3 and PercentualFaltasAluno "7,5" give
        /// "3 falta(s) (7,5%)". The percentage text is not formatted here.
        /// </summary>
        public string TotalFaltasPorcentagem
        {
            get
            {
                return string.Format("{0} falta(s) ({1}%)", TotalFaltasAluno, PercentualFaltasAluno);
            }
        }

        public ImageSource ImagemAluno
        {
            get { return _imagemAluno; }
            set
            {
                _imagemAluno = value;
                RaisedPropertyChanged(() => ImagemAluno);
            }
        }

        /// <summary>
        /// Nullable, so null is kept apart from an entered 0.
        /// </summary>
        public short? QuantidadeFaltaAluno
        {
            get { return _quantidadeFaltaAluno; }
            set
            {
                _quantidadeFaltaAluno = value;
                RaisedPropertyChanged(() => QuantidadeFaltaAluno);
            }
        }

        public int CodigoPessoa
        {
            get { return _codigoPessoa; }
            set
            {
                _codigoPessoa = value;

                // The load is skipped for a zero code, for master-data rows, and when an image is
                // already present, so setting CodigoPessoa again does not reload a photo already
                // shown.
                if (_codigoPessoa != 0 && (IsDadosMestre == false) && (ImagemAluno == null))
                {

                    // The lambda runs later on the UI thread, so this setter returns and raises
                    // CodigoPessoa before the photo arrives; the current ImagemAluno is passed to
                    // the helper.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ImagemAluno = await ImageHelper.CarregaImageAluno(_codigoPessoa.ToString(), ImagemAluno);
                    });
                }

                RaisedPropertyChanged(() => CodigoPessoa);
            }
        }

        public bool EhExibeLista
        {
            get
            {
                return _ehExibeLista;
            }
            set
            {
                _ehExibeLista = value;

                RaisedPropertyChanged(() => EhExibeLista);
            }
        }

        public bool EhPermiteLancamentoFrequencia
        {
            get
            {
                return _ehPermiteLancamentoFrequencia;
            }
            set
            {
                _ehPermiteLancamentoFrequencia = value;
                RaisedPropertyChanged(() => EhPermiteLancamentoFrequencia);
            }
        }

        public bool ImpedeAlteracao
        {
            get { return _impedeAlteracao; }
            set
            {
                _impedeAlteracao = value;
                RaisedPropertyChanged(() => ImpedeAlteracao);
            }
        }

        /// <summary>
        /// True when entry is not allowed or the row is locked. For example,
        /// EhPermiteLancamentoFrequencia true with ImpedeAlteracao false gives false, so the row is
        /// not in view-only mode.
        /// </summary>
        public bool EhModoVisualizacao
        {
            get
            {
                return !EhPermiteLancamentoFrequencia || ImpedeAlteracao;
            }
        }

        public ICommand Command { get; set; }

        public int QuantidadeFaltaAlunoReadOnly
        {
            get { return _quantidadeFaltaAlunoReadOnly; }
            set
            {
                _quantidadeFaltaAlunoReadOnly = value;
                RaisedPropertyChanged(() => QuantidadeFaltaAlunoReadOnly);
            }
        }

        #endregion

        /// <summary>
        /// Does nothing when ImagemAluno is already set. Any failure is swallowed and the image is
        /// left as it was, so callers never see an exception from here.
        /// </summary>
        public async Task CarregarImageAluno()
        {
            string imagemString;
            ImageSource imagemSource = null;
            try
            {
                string strImagemAluno = string.Empty;
                if (ImagemAluno == null)
                {
                    // Both dependencies are resolved from the IoC container on each call rather
                    // than injected.
                    IAlunoRepository alunoRepository = SELLEZOIocContainer.Current.Create<IAlunoRepository>();
                    IProfessorAcademicoService alunoService = SELLEZOIocContainer.Current.Create<IProfessorAcademicoService>();
                    imagemString = string.Empty;

                    // The local copy is a base64 string keyed by the person code as text; an empty
                    // result means nothing is cached.
                    if (alunoRepository != null)
                        imagemString = await alunoRepository.RecuperaImagemDoAluno(CodigoPessoa.ToString());

                    if (string.IsNullOrEmpty(imagemString))
                    {
                        PessoaParametroDTO pessoaParam = new PessoaParametroDTO();
                        pessoaParam.CodigoPessoa = CodigoPessoa.ToString();
                        // The remote fetch uses the session token from
                        // ApplicationPropertiesProfessor. A null array leaves imagemSource null,
                        // so ImagemAluno stays null and a later call tries again.
                        byte[] imagem = await alunoService.RecuperaImagem(ApplicationPropertiesProfessor.Token, pessoaParam);
                        if (imagem != null)
                        {
                            strImagemAluno = System.Convert.ToBase64String(imagem);
                            //montar imageSource apartir do stream
                            imagemSource = ImageSource.FromStream(() => { return new MemoryStream(imagem); });
                            // The bytes are stored as base64 so the next call is served from the
                            // repository branch below.
                            await alunoRepository.SalvaImagemDoAluno(AlunoFactory.New(strImagemAluno, CodigoPessoa.ToString()));
                        }

                    }
                    else
                    {
                        byte[] imagemStreamImage = System.Convert.FromBase64String(imagemString);
                        // FromStream takes a factory, so each time the image source asks for data
                        // it gets a fresh MemoryStream over the same decoded bytes.
                        imagemSource = ImageSource.FromStream(() => { return new MemoryStream(imagemStreamImage); });
                    }
                    // Assigned once at the end, so a failure partway through leaves the previous
                    // null value in place.
                    this.ImagemAluno = imagemSource;
                }
            }
            catch
            {
                //Mantem sem imagem
            }
        }
    }
}
