// Part of the host's screen (see TelaHost): what kind of element a number on the screen names.
namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Tipo de um elemento numerado da tela, que diz o que os comandos podem fazer com ele.
    /// </summary>
    public enum TipoElementoTelaHost
    {
        /// <summary>
        /// Aba de uma TabbedPage (aba, tocar).
        /// </summary>
        Aba,

        /// <summary>
        /// ToolbarItem da barra (tocar).
        /// </summary>
        Barra,

        /// <summary>
        /// Button ou ImageButton (tocar).
        /// </summary>
        Botao,

        /// <summary>
        /// View com TapGestureRecognizer (tocar).
        /// </summary>
        Toque,

        /// <summary>
        /// Entry, Editor ou SearchBar (digitar).
        /// </summary>
        Texto,

        /// <summary>
        /// Switch ou CheckBox (alternar, tocar).
        /// </summary>
        Chave,

        /// <summary>
        /// Picker, DatePicker ou TimePicker (escolher).
        /// </summary>
        Seletor,

        /// <summary>
        /// SegmentedControl (escolher).
        /// </summary>
        Segmentos,

        /// <summary>
        /// CarouselViewControl (escolher a posição; tocar quando tem toque).
        /// </summary>
        Carrossel,

        /// <summary>
        /// ListView que se atualiza ao ser puxada (atualizar).
        /// </summary>
        Lista,

        /// <summary>
        /// Linha de uma ListView (linha, tocar).
        /// </summary>
        Linha,

        /// <summary>
        /// MenuItem das ações de contexto de uma linha (tocar).
        /// </summary>
        Contexto
    }
}
