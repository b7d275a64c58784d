using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.Cell
{
    /// <summary>
    /// Layout do cabeçalho de um grupo do calendário: o mês do grupo (Key).
    /// </summary>
    public class CalendarioGroupViewCell : StackLayout
    {
        #region Constructor
        public CalendarioGroupViewCell()
        {
            Padding = new Thickness(10, 5);
            BackgroundColor = Color.FromHex("#EEEEEE");

            var mes = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex("#345B63")
            };
            mes.SetBinding(Label.TextProperty, "Key");

            Children.Add(mes);
        }
        #endregion
    }
}
