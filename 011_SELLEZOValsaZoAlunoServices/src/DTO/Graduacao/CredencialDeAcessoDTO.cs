/*
 * Describes one access-credential entry: its order, its texts, its product, manual and
 * password-change links, flags for which buttons show, and an extra list of buttons.
 */
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao
{
    public class CredencialDeAcessoDTO
    {
        public short Ordem { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public string TextoCredencial { get; set; }
        public string LinkAcessoProduto { get; set; }
        public string LinkManualProduto { get; set; }
        public string MensagemTrocaSenha { get; set; }
        public string LinkTrocaSenha { get; set; }
        public bool IsBtnAcessoVisible { get; set; }
        public bool IsBtnManualDoProdutoVisible { get; set; }
        public bool IsBtnTrocarSenhaVisible { get; set; }
        public bool TrocaSenhaTelaInterna { get; set; }
        public List<CredenciaisAcessoBotaoData> Botoes { get; set; }

        /// <summary>
        /// Builds a new list sorted by Label on each read and leaves Botoes untouched; it is null
        /// when Botoes is null and empty when Botoes is empty.
        /// </summary>
        public List<CredenciaisAcessoBotaoData> BotoesOrdenados
        {
            get
            {
                if (Botoes != null)
                    return Botoes.OrderBy(p => p.Label).ToList();

                return null;
            }
        }
    }
}
