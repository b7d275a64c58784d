// Part of the host's screen (see TelaHost): one numbered element the user can act on.
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Elemento numerado da tela: o número mostrado ([n]), o tipo, o objeto do Xamarin.Forms e, para
    /// abas e linhas, onde ele está.
    /// </summary>
    public class ElementoTelaHost
    {
        #region Propriedades

        /// <summary>
        /// Número mostrado na tela, a partir de 1.
        /// </summary>
        public int Numero { get; set; }

        public TipoElementoTelaHost Tipo { get; set; }

        /// <summary>
        /// A view, o ToolbarItem, a página da aba ou a célula da linha.
        /// </summary>
        public Element Alvo { get; set; }

        /// <summary>
        /// A TabbedPage de uma aba, a ListView de uma linha; null nos demais.
        /// </summary>
        public Element Dono { get; set; }

        /// <summary>
        /// Grupo da linha numa lista agrupada (0 numa lista sem grupos).
        /// </summary>
        public int Grupo { get; set; }

        /// <summary>
        /// Posição da linha no grupo (ou na lista).
        /// </summary>
        public int Indice { get; set; }

        /// <summary>
        /// O texto com que o elemento aparece na tela.
        /// </summary>
        public string Descricao { get; set; }

        #endregion

        #region Métodos

        public override string ToString()
        {
            return "[" + Numero + "] " + Descricao;
        }

        #endregion
    }
}
