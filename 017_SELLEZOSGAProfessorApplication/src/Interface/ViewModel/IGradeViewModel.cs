/*
 * Contract without change notification that groups SeqTurma, AnoTurma and SemestreTurma, a
 * DateTime Dia with text forms, and IHorarioViewModel entries.
 */
using System;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IGradeViewModel
    {
        string CodigoGrade { get; set; }
        int AnoTurma { get; set; }
        int SemestreTurma { get; set; }
        long SeqTurma { get; set; }
        int Id { get; set; }
        DateTime Dia { get; set; }
        string DataFormatada { get; set; }
        /// <summary>
        /// Get-only, like QuantidadeHorariosTotal, so implementations produce it themselves, while
        /// DataFormatada and QuantidadeHorarios are set directly.
        /// </summary>
        string DiaFormatado { get;  }
        ObservableCollection<IHorarioViewModel> Horarios { get; set; }
        int QuantidadeHorarios { get; set; }
        string QuantidadeHorariosTotal { get; }
    }
}
