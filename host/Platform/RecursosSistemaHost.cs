// Stands in for Xamarin.Forms.Platform.Android's ResourcesProvider (the system text styles of Device.Styles).
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// System resources Xamarin.Forms asks for when an Application is created: the Device.Styles text styles.
    /// </summary>
    public class RecursosSistemaHost : ISystemResourcesProvider
    {
        #region Métodos

        public IResourceDictionary GetSystemResources()
        {
            var recursos = new ResourceDictionary();

            recursos[Device.Styles.TitleStyleKey] = EstiloTexto(22);
            recursos[Device.Styles.SubtitleStyleKey] = EstiloTexto(18);
            recursos[Device.Styles.BodyStyleKey] = EstiloTexto(14);
            recursos[Device.Styles.ListItemTextStyleKey] = EstiloTexto(18);
            recursos[Device.Styles.ListItemDetailTextStyleKey] = EstiloTexto(14);
            recursos[Device.Styles.CaptionStyleKey] = EstiloTexto(12);

            return recursos;
        }

        private static Style EstiloTexto(double tamanho)
        {
            var estilo = new Style(typeof(Label));
            estilo.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = tamanho });
            return estilo;
        }

        #endregion
    }
}
