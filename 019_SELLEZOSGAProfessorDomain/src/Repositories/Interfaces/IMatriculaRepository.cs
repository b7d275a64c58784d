/*
 * Repository for Matricula that selects a class's enrolments by a string class code rather than
 * the long SeqTurma.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    public interface IMatriculaRepository : ISMCRepositoryProvider<Matricula>
    {
        Task<IEnumerable<Matricula>> SelecionaMatriculasDaTurma(string cod_turma);
    }
}
