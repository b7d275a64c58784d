/*
 * Content for one Unidade, adding Lat, Lon and NomeMenu. Its contact and location texts are stored
 * raw, and their getters strip the HTML on every read.
 */
using SELLEZO.ValsaZo.Institucional.Application.Helper;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class UnidadeViewModel : InstitucionalConteudoBase
    {
        public double Lat { get; set; }
        public double Lon { get; set; }

        public string NomeMenu { get; set; }

        /// <summary>
        /// These auto-properties override the base ones, so here Titulo and TextoApresentacao raise
        /// no change notification and bypass the base backing fields.
        /// </summary>
        public override string TextoApresentacao { get; set; }
        public override string Titulo { get; set; }

        private string _textoContato;
        public string TextoContato
        {
            // Strips HTML on every read; UnidadeDetalheViewModel slices this stripped form at
            // fixed positions to get a phone number.
            get { return HTMLHelper.HtmlStrip(_textoContato); }
            set{ _textoContato = value;}
        }

        private string _textoLocalizacao;
        public string TextoLocalizacao
        {
            get { return HTMLHelper.HtmlStrip(_textoLocalizacao); }
            set{ _textoLocalizacao = value;}
        }
    }
}
