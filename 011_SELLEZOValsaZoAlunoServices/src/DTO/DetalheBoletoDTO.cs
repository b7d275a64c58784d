/*
 * Holds the values needed to render one bank slip: bank image and identification, payee agency,
 * account, covenant and portfolio, amounts, barcode data, typeable line and our-number. Amounts
 * and most dates arrive as strings. Only DataVencimentoTitulo is a DateTime, and VencimentoString
 * derives the displayed due date from it.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class DetalheBoletoDTO
    {
        public string ImagemBanco { get; set; }
        public string PossuiAceiteTitulo { get; set; }
        public string QuantidadeTitulo { get; set; }

        public string ValorUnitarioTitulo { get; set; }

        public string ValorCobradoTitulo { get; set; }

        public string ValorOutrosAcrescimosTitulo { get; set; }

        public string ValorMultaTitulo { get; set; }

        public string ValorOutrasDeducoesTitulo { get; set; }

        public string ValorDescontoTitulo { get; set; }

        public string ValorTitulo { get; set; }

        public DateTime DataVencimentoTitulo { get; set; }

        /// <summary>
        /// Read-only and computed on each access from DataVencimentoTitulo, so it has no setter and
        /// always follows that property.
        /// </summary>
        public string VencimentoString
        {
            get
            {
             // Two-digit day, month and year, so the century is lost. In a custom .NET format, "/"
             // is replaced by the current culture's date separator, so the output may not contain
             // slashes on every device.
             return DataVencimentoTitulo.ToString("dd/MM/yy");
            }
        }

        public string DataProcessamentoTitulo { get; set; }

        public string DataTitulo { get; set; }

        public string IdentificacaoBanco { get; set; }

        public string ImagemCodigoBarras { get; set; }

        public string NumeroTitulo { get; set; }

        public string ConvenioCedente { get; set; }

        public string ContaCorrenteCedente { get; set; }

        public string AgenciaCedente { get; set; }

        public string DescricaoCarteira { get; set; }

        public string CarteiraCedente { get; set; }

        public string CodigoBarras { get; set; }

        public string LinhaDigitavel { get; set; }

        public string IdentificacaoCedente { get; set; }

        /// <summary>
        /// Campo livre do boleto
        /// </summary>
        public string CampoLivre { get; set; }

        /// <summary>
        /// Nosso número do boleto
        /// </summary>
        public string NossoNumero { get; set; }
    }
}
