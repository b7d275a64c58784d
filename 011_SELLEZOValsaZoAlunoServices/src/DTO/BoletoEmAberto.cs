/*
 * One open bank slip entry, listed in a Parcela's Boletos. It is identified by its title and
 * service sequence numbers.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class BoletoEmAberto 
    {
        public string NomePessoa { get; set; }

        public int TipoSituacaoTitulo { get; set; }

        public int SeqTitulo { get; set; }

        public int SeqServico { get; set; }

        public short SeqSituacaoTitulo { get; set; }
    }
}
