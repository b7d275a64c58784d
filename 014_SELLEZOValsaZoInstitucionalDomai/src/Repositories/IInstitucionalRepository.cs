using SELLEZO.Framework.Mobile.Repository.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Institucional.Domain.Entities;

namespace SELLEZO.ValsaZo.Institucional.Domain.Repositories
{
    /// <summary>
    /// Implementations must be disposed by whoever obtains them.
    /// </summary>
    public interface IInstitucionalRepository : ISMCRepositoryProvider<InstitucionalConteudo>, IDisposable
    {
        /// <summary>
        /// Atualiza o conteúdo do tipo específico caso já exista ou inseri caso ainda não exista.
        /// </summary>
        /// <param name="dados">Object de tipo JSON</param>
        /// <param name="tipo">Sob/Oab/Cpa</param>
        /// <param name="dataAlteracao">Data de Alteração do json de retorno</param>
        Task InsertOrReplaceAsync(string dados, string tipo, DateTime dataAlteracao);

        /// <summary>
        /// Sets the image of the content with this tipo; imagem_info is the key RecuperarImagem
        /// later reads it back by.
        /// </summary>
        Task UpdateImagem(string tipo, string imagem,string imagem_info);        

        /// <summary>
        /// Returns the stored records so callers can compare change dates per type.
        /// </summary>
        Task<IEnumerable<InstitucionalConteudo>> RecuperarDatasDoConteudo();

        /// <summary>
        /// Recupera Conteudo pela Descrição tipo
        /// </summary>
        /// <param name="tipoConteudo">Tipo do Conteudo (OAB, CPA, SOB)</param>
        Task<InstitucionalConteudo> RecuperarConteudo(string tipoConteudo);

        /// <summary>
        /// Looks up an image by the same imagem_info passed to UpdateImagem.
        /// </summary>
        Task<string> RecuperarImagem(string imagem_info);
    }
}
