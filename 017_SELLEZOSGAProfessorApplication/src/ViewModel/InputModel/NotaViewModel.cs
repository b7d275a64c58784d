/*
 * Represents one student's grade for an evaluation, with notifying setters that keep the grade and
 * attendance consistent. A ValorNota above zero sets Comparecimento to true, and setting
 * Comparecimento to false replaces a non-empty grade with "0". The "0" written back is not
 * positive, so the two setters do not loop. Setting CodigoAluno also queues loading the student's
 * picture on the main thread, which needs CodigoPessoa to have been set first.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Helpers;
using System;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    public class NotaViewModel : SELLEZOSimpleViewModel
    {
        #region [ Properties ]
        public bool PermiteLancamentoNota { get; set; }

        public bool DisciplinaSemNota { get; set; }

        /// <summary>
        /// True only when entry is allowed and the discipline has no grade; both inputs are plain
        /// auto-properties, so changing them raises no notification for this value.
        /// </summary>
        public bool ExibeApuracaoSemNota => PermiteLancamentoNota && DisciplinaSemNota;
            
        #region Private
        private int _id;
        private long _seqAvaliacao;

        private string _codigoAluno;
        private string _codigoPessoa;
        private string _nomeAluno;
        private string _valorNota;
        /// <summary>
        /// Held as a double and not linked to ValorNota by any setter here.
        /// </summary>
        private double _valorAvaliacao;
        private string _descricaoAvaliacao;
        private bool? _comparecimento;
        private DateTime _dataAlteracao;

        private AvaliacaoViewModel _avaliacao;
        private AlunoViewModel _aluno;
        private ImageSource _imagemAlunoApresentacao;
        #endregion Private

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisedPropertyChanged(() => Id);
            }
        }

        public long SeqAvaliacao
        {
            get { return _seqAvaliacao; }
            set
            {
                _seqAvaliacao = value;
                RaisedPropertyChanged(() => SeqAvaliacao);
            }
        }

        public string CodigoAluno
        {
            get { return _codigoAluno; }
            set
            {
                _codigoAluno = value;

                // The image is requested only when both codes are present, so CodigoPessoa must be
                // assigned before CodigoAluno; set in the other order, no image is loaded by this
                // setter.
                if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(_codigoPessoa))
                {
                    // The lambda is queued and the setter returns before the image arrives; the
                    // current image is passed to the helper, and ImagemAlunoApresentacao is
                    // assigned only after the await completes.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ImagemAlunoApresentacao = await ImageHelper.CarregaImageAluno(_codigoPessoa.ToString(), ImagemAlunoApresentacao);
                    });
                }

                RaisedPropertyChanged(() => CodigoAluno);
            }
        }

        public string CodigoPessoa
        {
            get { return _codigoPessoa; }
            set
            {
                _codigoPessoa = value;
                RaisedPropertyChanged(() => CodigoPessoa);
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
        
        public string DescricaoAvaliacao
        {
            get { return _descricaoAvaliacao; }
            set
            {
                _descricaoAvaliacao = value;
                RaisedPropertyChanged(() => DescricaoAvaliacao);
            }
        }

        public string ValorNota
        {
            get
            {
                return _valorNota;
            }
            set
            {
                _valorNota = value;
                // The grade is stored and announced before attendance is checked, so a positive
                // grade such as "7" then switches Comparecimento to true.
                RaisedPropertyChanged(() => ValorNota);
                VerificaAlteracaoNotaEmAlunoAusente(_valorNota);
            }
        }

        private void VerificaAlteracaoNotaEmAlunoAusente(string valorNota)
        {
            // double.TryParse uses the current culture; text that is not numeric yet, such as a
            // lone separator while typing, and the value "0" leave attendance unchanged.
            double nota;
            if (!string.IsNullOrEmpty(valorNota) && double.TryParse(valorNota, out nota) && nota > 0)
            {
                Comparecimento = true;
            }
        }

        public double ValorAvaliacao
        {
            get { return _valorAvaliacao; }
            set
            {
                _valorAvaliacao = value;
                RaisedPropertyChanged(() => ValorAvaliacao);
            }
        }

        public bool? Comparecimento
        {
            get { return _comparecimento; }
            set
            {
                _comparecimento = value;
                RaisedPropertyChanged(() => Comparecimento);
                // Runs after the notification. Marking a student absent with grade "7" sets
                // ValorNota to "0", and that value's own check finds nothing positive, so the
                // chain stops there; a null or empty grade is left as it is.
                VerificarAlteracaoDoComparecimento(_comparecimento);
            }
        }

        private void VerificarAlteracaoDoComparecimento(bool? comparecimento)
        {
            if (comparecimento == false && !string.IsNullOrEmpty(ValorNota))
            {
                ValorNota = 0.ToString();
            }
        }

        public DateTime DataAlteracao
        {
            get { return _dataAlteracao; }
            set
            {
                _dataAlteracao = value;
                RaisedPropertyChanged(() => DataAlteracao);
            }
        }
        
        public AvaliacaoViewModel Avaliacao
        {
            get { return _avaliacao; }
            set
            {
                _avaliacao = value;
                RaisedPropertyChanged(() => Avaliacao);
            }
        }

        public AlunoViewModel Aluno
        {
            get { return _aluno; }
            set
            {
                _aluno = value;
                RaisedPropertyChanged(() => Aluno);
            }
        }

        public ImageSource ImagemAlunoApresentacao
        {
            get { return _imagemAlunoApresentacao; }
            set
            {
                _imagemAlunoApresentacao = value;
                RaisedPropertyChanged(() => ImagemAlunoApresentacao);
            }
        }
        #endregion
    }
}
