/*
 * Extends ISMCViewModel with an IsMaterialDidatico flag and a generic RedirectTo method. Its first
 * type argument must be a class implementing ISMCPage and its second a class implementing
 * ISMCViewModel. codTurma defaults to 0 when a caller leaves it out.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.DTO;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IDisciplinaMaterialListViewModel : ISMCViewModel
    {
        bool IsMaterialDidatico { get; set; }

        /// <summary>
        /// Indica o próximo View e ViewModel para navegação
        /// </summary>
        /// <typeparam name="TPage"></typeparam>
        /// <typeparam name="TViewModel"></typeparam>
        /// <param name="codTurma"></param>
        void RedirectTo<TPage, TViewModel>(long codTurma = 0)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel;
    }
}
