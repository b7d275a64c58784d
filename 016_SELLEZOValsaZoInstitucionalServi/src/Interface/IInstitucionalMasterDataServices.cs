/*
 * Contract for the content update pass, whose callback runs only when the pass succeeds, as the
 * returned flag also reports.
 */
using System;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Institucional.Services.Model;
 
namespace SELLEZO.ValsaZo.Institucional.Services.Interface
{
    public interface IInstitucionalMasterDataServices
    {
        Task<bool> ProcessarAtualizacoesInstitucionais(Action ExecutarAposProcessamento);

    } 
}
