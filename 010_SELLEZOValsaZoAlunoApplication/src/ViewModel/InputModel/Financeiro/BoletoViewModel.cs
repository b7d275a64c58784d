/*
 * Plain data holder for a person's name and three integer codes of a title; its auto-properties
 * raise no change notifications.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro
{
    public class BoletoViewModel : SELLEZOSimpleViewModel
    {
        public string NomePessoa { get; set; }

        public int SituacaoTitulo { get; set; }

        public int SeqTitulo { get; set; }

        public int SeqServico { get; set; }
    }
}
