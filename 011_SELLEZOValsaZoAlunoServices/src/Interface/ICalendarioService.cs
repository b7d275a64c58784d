/*
 * Calendar lookup: one overload takes a token, semester and year, and the other takes no
 * arguments.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface ICalendarioService
    {
        Task<IList<ItemCalendario>> RecuperaCalendarioSemestreAtual(string token, int semestraAtual, int anoAtual);

        Task<IList<ItemCalendario>> RecuperaCalendarioSemestreAtual();

    }
}
