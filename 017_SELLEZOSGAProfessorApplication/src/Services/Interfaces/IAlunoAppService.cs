/*
 * Service contract whose one generic async method is keyed by turma sequence, year and semester;
 * TModel must be a class with a parameterless constructor.
 */
using SELLEZO.SGAProfessor.Domain;
using SELLEZO.SGAProfessor.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
	public interface IAlunoAppService
	{
		Task<IEnumerable<TModel>> RecuperaAlunosPorTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();
	}
}
