/*
 * Groups a service's open installments for slip issuing. Each Parcela carries its own list of
 * BoletoEmAberto. The flag travels with the mail-cancellation URL.
 */
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class EmitirBoletoAbertoDTO : IDto
    {
        public int Seq { get; set; }

        public int SeqServico { get; set; }

        public string DescricaoServico { get; set; }

        public string UrlDeCancelamentoCorreios { get; set; }

        public bool IsExibirCancelarEnvioCorreios { get; set; }

        public List<Parcela> Parcelas { get; set; }
    }
}
