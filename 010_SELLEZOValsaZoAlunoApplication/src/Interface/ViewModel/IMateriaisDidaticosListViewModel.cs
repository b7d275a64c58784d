/*
 * Extends ISMCViewModel and INavigationFromPush. It adds TipoMaterial, typed TipoDoCurso, whose
 * named values are Graduacao (0) and StrictoSensu (1), along with long CodigoTurma and
 * CodigoMaterial codes and a BreadcrumbLabel string.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IMateriaisDidaticosListViewModel : ISMCViewModel, INavigationFromPush
    {
        TipoDoCurso TipoMaterial { get; set; }
        long CodigoTurma { get; set; }
        string BreadcrumbLabel { get; set; }
        long CodigoMaterial { get; set; }
    }
}
