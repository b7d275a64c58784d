/*
 * Describes one teaching-material entry, either a folder or a downloadable file, for a
 * file-navigation list. Tipo decides which of the two it is, and Url supplies the file name shown.
 * PlatformDirectory hands over the platform's directory service, resolved through Xamarin.Forms
 * DependencyService.
 */
using System.Linq;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Enumerators;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class MaterialDidaticoViewModel: SELLEZOSimpleViewModel, SELLEZO.Framework.Mobile.UI.Interfaces.ISMCNavigateFileItem
    {
        private long _codMaterial;
        

        public long CodMaterial
        {
            get
            {
                return _codMaterial;
            }
            set
            {
                _codMaterial = value;
                RaisedPropertyChanged(() => CodMaterial);
            }
        }

        private System.DateTime _dataMaterial;

        public System.DateTime DataMaterial
        {
            get
            {
                return _dataMaterial;
            }
            set
            {
                _dataMaterial = value;
                RaisedPropertyChanged(() => DataMaterial);
            }
        }


        private int _tipo;
        public int Tipo
        {
            get
            {
                return _tipo;
            }
            set
            {
                _tipo = value;
                RaisedPropertyChanged(() => Tipo);
            }
        }

        private string _titulo;

        public string Titulo
        {
            get
            {
                return _titulo;
            }
            set
            {
                _titulo = value;
                RaisedPropertyChanged(() => Titulo);
            }
        }

        private string _url;
        /// <summary>
        /// Changing Url raises a notification only for Url; FileName is derived from it on each
        /// read.
        /// </summary>
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisedPropertyChanged(() => Url);
            }
        }

        /// <summary>
        /// Returns the last path segment of Url, unescaped. For example, ".../docs/aula%201.pdf" gives
        /// "aula 1.pdf". A null or blank Url gives an empty string. A Url ending in '/' also gives
        /// an empty string.
        /// </summary>
        public string FileName
        {
            get
            {
                // Splitting on '/' keeps everything after the last slash, including any query or
                // fragment, so a Url without a slash yields itself, unescaped.
                if (!string.IsNullOrWhiteSpace(Url))
                    return System.Uri.UnescapeDataString(Url.Split('/').LastOrDefault());
                return string.Empty;
            }
        }

        /// <summary>
        /// Derived from Tipo on each read; no notification is raised for it when Tipo changes.
        /// </summary>
        public SELLEZONavigateFileItemType NavigateItemType
        {
            get
            {
                // Tipo 0 is a folder (opened as a sub-level); every other value is a file.
                if (Tipo == 0)
                    return SELLEZONavigateFileItemType.Folder;
                return SELLEZONavigateFileItemType.File;
            }
        }

        /// <summary>
        /// Resolved through DependencyService on every read rather than cached, so it gives
        /// whatever implementation the platform project registered.
        /// </summary>
        public ISMCPlatormDirectory PlatformDirectory
        {
            get
            {
                return DependencyService.Get<ISMCPlatormDirectory>();
            }
        }


    }
}
