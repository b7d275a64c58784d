/*
 * Contract for an update entry; the update pass matches its name and date against stored content.
 */
using System;

namespace SELLEZO.ValsaZo.Institucional.Services.Model.Interface
{
    public interface IAtualizacaoModel
    {
        #region [ Propriedades ]

        DateTime DataAtualizacao { get; set; }
        string NomeConteudo { get; set; }

        #endregion
    }
}
