/*
 * Async service contract for saving NotaViewModel sets and for saving, deleting and fetching
 * avaliacoes.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
	public interface IApuracaoAppService
	{
		Task SalvaApuracaoEmLote(IEnumerable<NotaViewModel> avaliacao);

		Task SalvaApuracaoPorAluno(IEnumerable<NotaViewModel> avaliacao);

		/// <summary>
		/// SalvarAvaliacao and ExcluirAvaliacao return a string result, while the two NotaViewModel
		/// saves return a bare Task.
		/// </summary>
		Task<string> SalvarAvaliacao(AvaliacaoViewModel avaliacao);

		Task<string> ExcluirAvaliacao(int seqAvaliacao);

		Task<TViewModel> BuscarAvaliacao<TViewModel>(int seqAvaliacao);
	}
}
