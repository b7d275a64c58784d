/*
 * Holds one subject of the student's class list with its codes, names and a composed display
 * label. Most properties raise change notifications, while ExibirRetificacaoDeFaltas is a plain
 * auto-property.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class DisciplinaViewModel : SELLEZOSimpleViewModel
    {
        private int _codDiciplina;
        public int CodDiciplina
        {
            get
            {
                return _codDiciplina;
            }
            set
            {
                _codDiciplina = value;
                RaisedPropertyChanged(() => CodDiciplina);
            }
        }

        private long _codTurma;
        public long CodTurma
        {
            get
            {
                return _codTurma;
            }
            set
            {
                _codTurma = value;
                RaisedPropertyChanged(() => CodTurma);
            }
        }

        /// <summary>
        /// Display form of the class code; it is also read when CodigoNomeDisciplina is assigned an
        /// empty value.
        /// </summary>
        private string _codTurmaExibicao;
        public string CodTurmaExibicao
        {
            get
            {
                return _codTurmaExibicao;
            }
            set
            {
                _codTurmaExibicao = value;
                RaisedPropertyChanged(() => CodTurmaExibicao);
            }
        }

        private string _nomeDisciplina;
        public string NomeDisciplina
        {
            get
            {
                return _nomeDisciplina;
            }
            set
            {
                _nomeDisciplina = value;
                RaisedPropertyChanged(() => NomeDisciplina);
            }
        }

        private string _seqPlano;
        public string SeqPlano
        {
            get
            {
                return _seqPlano;
            }
            set
            {
                _seqPlano = value;
                RaisedPropertyChanged(() => SeqPlano);
            }
        }

        private string _codigoNomeDisciplina;
        public string CodigoNomeDisciplina
        {
            get
            {
                return _codigoNomeDisciplina;
            }
            // A non-empty value is stored as given. Null or empty builds the label from
            // CodTurmaExibicao and NomeDisciplina as they are at that moment, so set those two
            // first. For example, "A01" and "Cálculo" give "A01 - Cálculo", and if both are null
            // the result is " - ". Later changes to the two parts do not refresh the label.
            set
            {
                if (!string.IsNullOrEmpty(value))
                    _codigoNomeDisciplina = value;
                else
                    _codigoNomeDisciplina = string.Join(" - ", CodTurmaExibicao, NomeDisciplina);

                RaisedPropertyChanged(() => CodigoNomeDisciplina);
            }
        }

        private string _localETurnoDaDisciplina;
        public string LocalETurnoDaDisciplina
        {
            get
            {
                return _localETurnoDaDisciplina;
            }
            set
            {
                _localETurnoDaDisciplina = value;
                RaisedPropertyChanged(() => LocalETurnoDaDisciplina);
            }
        }

        /// <summary>
        /// Setting it raises no change notification, unlike the other properties here.
        /// </summary>
        public bool ExibirRetificacaoDeFaltas { get; set; }

    }
} 
