/*
 * Declares one asynchronous query that returns Horario entries for a token, a student code and a
 * reference date.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface IHorarioService
    {
        Task<IList<Horario>> RecuperaHorarios(string token, string codigoDoAluno, DateTime dataReferencia);
    }
}
