/*
 * Brings locally stored institutional content up to date with the server. The service supplies
 * content names with their change dates, and the repository supplies the dates it holds. Each
 * listed item whose name and date pair is not stored is downloaded and written together with its
 * new date. The result tells the caller whether the pass finished without an exception.
 */
using System;
using System.Collections.Generic;
using SELLEZO.ValsaZo.Institucional.Domain.Entities;
using SELLEZO.ValsaZo.Institucional.Domain.Repositories;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.ValsaZo.Institucional.Services.Model.Interface;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.IoC;

namespace SELLEZO.ValsaZo.Institucional.Services
{
    public class InstitucionalMasterDataServices : IInstitucionalMasterDataServices
    {
        #region [ Propriedades ]

        /// <summary>
        /// Each read asks the container again, so whether the same instance comes back depends on
        /// how the repository is registered.
        /// </summary>
        public IInstitucionalRepository InstitucionalRepository
        {
            get { return SELLEZOIocContainer.Current.Create<IInstitucionalRepository>(); }
        }

        public IInstitucionalServices InstitucionalService
        {
            get { return SELLEZOIocContainer.Current.Create<IInstitucionalServices>(); }
        }

        #endregion
        
        #region [ Métodos ]

        /// <summary>
        /// Any exception gives false and skips the callback, and items already written stay
        /// written. A null update list, which VerificaAtualizacao returns when its request fails,
        /// skips the loop and still returns true. After the ConfigureAwait(false) awaits, later
        /// steps including the callback may run off the caller's context.
        /// </summary>
        public async Task<bool> ProcessarAtualizacoesInstitucionais(Action ExecutarAposProcessamento)
        {
            try
            {
                IEnumerable<IAtualizacaoModel> alteracoes = await InstitucionalService.VerificaAtualizacao().ConfigureAwait(continueOnCapturedContext: false);
                IEnumerable<InstitucionalConteudo> datasDoConteudo = await InstitucionalRepository.RecuperarDatasDoConteudo().ConfigureAwait(continueOnCapturedContext: false);

                if (alteracoes != null)
                {
                    foreach (IAtualizacaoModel alteracao in alteracoes)
                    {
                        // Content is fetched unless the repository holds it at the date the server
                        // reports, so an empty store fetches everything and a later run only what
                        // changed.
                        if (!datasDoConteudo.Any(c => c.TipoInfo == alteracao.NomeConteudo && c.DataAlteracao == alteracao.DataAtualizacao))
                        {
                            var fm = await InstitucionalService.RecuperarConteudo(alteracao.NomeConteudo);
                            await InstitucionalRepository.InsertOrReplaceAsync(fm, alteracao.NomeConteudo, alteracao.DataAtualizacao);
                        }
                    }
                } 
                ExecutarAposProcessamento?.Invoke();
                return true;
            }
            catch (Exception)
            { 
               return false;
            }  
        }

        #endregion
    }
}
