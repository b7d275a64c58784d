/*
 * Holds one notification's date, responsible party and description, built by
 * NotificacaoViewModelFactory and shown by the list and detail screens.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.Graduacao
{
    public class NotificacaoViewModel : SELLEZOSimpleViewModel
    {
        public DateTime DataNotificacao { get; set; }
        public string ResponsavelPelaNotificacao { get; set; }
        public string Descricao { get; set; }
    }
}
