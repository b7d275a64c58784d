/*
 * Shows device, app and Firebase token details in a text control under the "Configuração" title,
 * and copies that text to the clipboard when the copy button is pressed.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.SGAProfessor.Core.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceDetailPage : SELLEZOBaseContentPage, IDeviceDetailPage
    {
        public DeviceDetailPage()
        {
            InitializeComponent();
            Title = "Configuração";
            RecuperarDetalhesDoDispositivo();
            btnCopiar.Clicked += BtnCopiar_Clicked;
        }

        /// <summary>
        /// Copies whatever the editor currently holds through the platform IClipboard service; only
        /// on iOS is the button text changed to confirm the copy.
        /// </summary>
        private void BtnCopiar_Clicked(object sender, EventArgs e)
        {
            DependencyService.Get<IClipboard>().PlatformSetText(editorDevice.Text);
            if (Device.RuntimePlatform == Device.iOS)
            {
                var button = (Button)sender;
                button.Text = "Copia finalizada";
            }
        }

        /// <summary>
        /// Builds one line per field: model, manufacturer, device name, OS version, platform,
        /// idiom, app version and Firebase token. Each line ends with the platform newline, so the
        /// text finishes with a trailing line break.
        /// </summary>
        private void RecuperarDetalhesDoDispositivo()
        {
            var fs = new FormattedString();
            editorDevice.LineBreakMode = LineBreakMode.WordWrap;
            var deviceDetails = "Modelo: " + DeviceInfo.Model + System.Environment.NewLine;
            deviceDetails += "Fabricante: " + DeviceInfo.Manufacturer + System.Environment.NewLine;
            deviceDetails += "Nome Dispositivo: " + DeviceInfo.Name + System.Environment.NewLine;
            deviceDetails += "Versão: " + DeviceInfo.VersionString + System.Environment.NewLine;
            deviceDetails += "Plataforma: " + DeviceInfo.Platform + System.Environment.NewLine;
            deviceDetails += "Idioma: " + DeviceInfo.Idiom + System.Environment.NewLine;
            deviceDetails += "Versão do aplicativo: v. 2.3.04" + System.Environment.NewLine;
            deviceDetails += "Firebase: " + CommonProperties.FirebaseToken + System.Environment.NewLine;
            editorDevice.Text = deviceDetails;
        }
    }
}
