/*
 * Plain data for one entry of the institutional options menu. It holds a label, an icon and the
 * TipoInformacao key that OpcoesInstitucionalViewModel switches on to choose the target screen.
 */
using Xamarin.Forms;
using System;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    /// <summary>
    /// ViewModel de Opções
    /// </summary>
    public class OpcoesInputViewModel
    {
        #region [ Propriedades ]

        public FileImageSource Icone { get; set; }
        public string Descricao { get; set; }
        public Type Page { get; set; }
        public Type ViewModel { get; set; }
        public int Index { get; set; }
        public string TipoInformacao { get; set; }

        #endregion
    }
}
