/*
 * Bindable record for one day of a class schedule. It has plain properties that raise change
 * notifications, a collection of the day's time slots, and two read-only texts derived from Dia
 * and QuantidadeHorarios. The derived texts raise no notification of their own, so a binding to
 * them reflects a later change to Dia or QuantidadeHorarios only when the item is bound again. Set
 * those inputs before the item is displayed.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    /// <summary>
    /// Um dia da grade de uma turma, com os horários desse dia.
    /// </summary>
    public class GradeViewModel : SELLEZOSimpleViewModel, IGradeViewModel
    {
        #region Variáveis

        private int _id;
        private string _codigoGrade;
        private long _seqTurma;
        private int _anoTurma;
        private int _semestreTurma;
        /// <summary>
        /// If Dia is never set it keeps DateTime's default value, and DiaFormatado formats that
        /// default.
        /// </summary>
        private DateTime _dia;
        private string _dataFormatada;
        /// <summary>
        /// The count is stored, not computed from Horarios, so the two agree only if the caller
        /// sets both.
        /// </summary>
        private int _quantidadeHorarios;
        private ObservableCollection<IHorarioViewModel> _horarios;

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

        public string CodigoGrade
        {
            get { return _codigoGrade; }
            set
            {
                _codigoGrade = value;
                RaisedPropertyChanged(() => CodigoGrade);
            }
        }

        public long SeqTurma
        {
            get { return _seqTurma; }
            set
            {
                _seqTurma = value;
                RaisedPropertyChanged(() => SeqTurma);
            }
        }

        public int AnoTurma
        {
            get { return _anoTurma; }
            set
            {
                _anoTurma = value;
                RaisedPropertyChanged(() => AnoTurma);
            }
        }

        public int SemestreTurma
        {
            get { return _semestreTurma; }
            set
            {
                _semestreTurma = value;
                RaisedPropertyChanged(() => SemestreTurma);
            }
        }

        public DateTime Dia
        {
            get { return _dia; }
            set
            {
                _dia = value;
                RaisedPropertyChanged(() => Dia);
            }
        }

        public string DataFormatada
        {
            get { return _dataFormatada; }
            set
            {
                _dataFormatada = value;
                RaisedPropertyChanged(() => DataFormatada);
            }
        }

        public int QuantidadeHorarios
        {
            get { return _quantidadeHorarios; }
            set
            {
                _quantidadeHorarios = value;
                RaisedPropertyChanged(() => QuantidadeHorarios);
            }
        }

        public ObservableCollection<IHorarioViewModel> Horarios
        {
            get { return _horarios; }
            set
            {
                _horarios = value;
                RaisedPropertyChanged(() => Horarios);
            }
        }

        /// <summary>
        /// Dia da semana e data, por exemplo "segunda-feira, 05/03".
        /// </summary>
        public string DiaFormatado
        {
            // The weekday name always comes from pt-BR, whatever the device culture, but "dd/MM"
            // is formatted with the current culture, whose date separator replaces the slash. A
            // new CultureInfo is created on every read.
            get { return string.Format("{0}, {1}", Dia.ToString("dddd", new CultureInfo("pt-BR")), Dia.ToString("dd/MM")); }
        }

        /// <summary>
        /// Total de horários do dia, por exemplo "2 horário(s)".
        /// </summary>
        public string QuantidadeHorariosTotal
        {
            // A count of 0 still gives "0 horário(s)"; the wording is fixed here, not read from
            // resources.
            get { return string.Format("{0} horário(s)", QuantidadeHorarios); }
        }

        #endregion
    }
}
