/*
 * One row of a stricto sensu grade and attendance listing for a component. It implements
 * ISMCGroupKey<string> through Key so rows can be grouped by that string. Every other member is a
 * plain settable value.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu
{
    public class ComponentesNotaFrequenciaViewModel : SELLEZOSimpleViewModel, ISMCGroupKey<String>
    {
        private string _key;
        /// <summary>
        /// Plain backing field with no change notification, so a Key changed after binding does not
        /// refresh the grouping.
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public long Seq { get; set; }

        public String SemAnoCicloLetivo { get; set; }
        public String DescricaoComponente { get; set; }
        public String DescricaoComponenteAssunto { get; set; }
        public String ListaProfessores { get; set; }
        public String Nota { get; set; }
        public String DescricaoEscalaApuracaoItem { get; set; }
        public short CargaHoraria { get; set; }
        public short Credito { get; set; }
        /// <summary>
        /// Nullable, so a missing value stays distinct from zero absences.
        /// </summary>
        public short? Faltas { get; set; }
        public String PercentualFalta { get; set; }
        public string DescricaoSituacaoHistoricoEscolar { get; set; }
        public String DescricaoTipoConclusao{ get; set; }
        /// <summary>
        /// Nullable, because not every row has an exam date.
        /// </summary>
        public DateTime? DataExame { get; set; }
        public String Observacao { get; set; }

        public string TipoConclusao { get; set; }

        public bool PermitirCredito { get; set; }
    }
}
