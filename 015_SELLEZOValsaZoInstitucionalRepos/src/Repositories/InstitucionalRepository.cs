/*
 * Stores and reads institutional content in SQLite through the Db connection of the base provider.
 * Content JSON lives in table institucional, where InsertOrReplaceAsync updates the first row with
 * a given tipo_info or inserts one when none exists. Images live in institucionalimagem, keyed by
 * imagem_info and grouped by tipo_info. Saving content blanks the Imagem of that content row and
 * of every image row with the same tipo_info, so images have to be written again through
 * UpdateImagem after content is saved. Read methods map columns onto InstitucionalConteudo by
 * alias.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.ValsaZo.Institucional.Domain.Entities;
using SELLEZO.ValsaZo.Institucional.Domain.Repositories;
using System.Linq;
using SQLite;
using SELLEZO.ValsaZo.Institucional.Repository.Model;
using SELLEZO.ValsaZo.Institucional.Repository.DataModel;

namespace SELLEZO.ValsaZo.Institucional.Repository.Repositories
{
    public class InstitucionalRepository : SMCSQLiteRepositoryProvider<InstitucionalConteudo>, IInstitucionalRepository
    {
        public InstitucionalRepository(ISMCDbContext context) : base(context)
        {
        }

        public async Task<InstitucionalConteudo> RecuperarConteudo(string tipoConteudo)
        {
            try
            {
                // Aliases map columns to InstitucionalConteudo properties, and the query is
                // parameterized on tipo_info. No match and any exception both give null, so
                // callers cannot tell them apart.
                var resultado = await Db.QueryAsync<InstitucionalConteudo>("SELECT tipo_info as TipoInfo, dt_alteracao as DataAlteracao,imagem as Imagem, json as Json " +
                                                                           " FROM INSTITUCIONAL WHERE tipo_info = ? ", tipoConteudo).ConfigureAwait(false);

                if (resultado.Any())
                {
                    return await Task.FromResult(resultado.FirstOrDefault());

                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public async Task<string> RecuperarImagem(string tipoConteudo)
        {
            try
            {
                // Matches on imagem_info, not tipo_info, and returns only the Imagem of the first
                // row; an empty result or an exception yields null.
                var resultado = await Db.QueryAsync<InstitucionalImagem>("SELECT imagem FROM INSTITUCIONALIMAGEM WHERE imagem_info = ?", tipoConteudo).ConfigureAwait(false);

                if (resultado.Any())
                {
                    return await Task.FromResult(resultado.FirstOrDefault().Imagem);

                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task InsertOrReplaceAsync(string dados, string tipo, DateTime dataAlteracao)
        {
            try
            {
                InstitucionalDataModel model = new InstitucionalDataModel();
                // Reuses the first existing row for this tipo so its id is kept and UpdateAsync
                // replaces it; otherwise the fresh model is inserted with an auto-incremented id.
                var resultado = await Db.QueryAsync<InstitucionalDataModel>("SELECT * FROM INSTITUCIONAL WHERE tipo_info = ?", tipo).ConfigureAwait(false);

                if (resultado.Any())
                {
                    model = resultado.FirstOrDefault();
                    model.Json = dados;
                    model.TipoInfo = tipo;
                    model.DataAlteracao = dataAlteracao;
                    model.Imagem = String.Empty;
                    // Image rows of the same tipo are blanked before the content row is written,
                    // in both branches.
                    await LimparImagem(tipo);


                    await Db.UpdateAsync(model).ConfigureAwait(false);
                    return;
                }

                model.Imagem = String.Empty;
                model.Json = dados;
                model.DataAlteracao = dataAlteracao;
                model.TipoInfo = tipo;
                await LimparImagem(tipo);

                await Db.InsertAsync(model).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
        }

        public async Task<IEnumerable<InstitucionalConteudo>> RecuperarDatasDoConteudo()
        {
            // Lists every content row with its date; tipo_info fills both TipoInfo and
            // NomeConteudo. There is no try block here, so query errors reach the caller.
            var resultado = await Db.QueryAsync<InstitucionalConteudo>("SELECT tipo_info as TipoInfo," +
                                                                       "dt_alteracao as DataAlteracao ," +
                                                                       "tipo_info as NomeConteudo, " +
                                                                       "imagem as Imagem " +
                                                                       "FROM INSTITUCIONAL").ConfigureAwait(false);
            return resultado;
        }



        private async Task LimparImagem(string tipo)
        {
            // Keeps the image rows but empties their Imagem column, updating each row one at a
            // time.
            var retorno = await Db.QueryAsync<InstitucionalImagem>("SELECT * FROM INSTITUCIONALIMAGEM WHERE tipo_info = ?", tipo).ConfigureAwait(false);
            foreach (var item in retorno)
            {
                item.Imagem = String.Empty;
                await Db.UpdateAsync(item).ConfigureAwait(false);
            }
        }


        public async Task UpdateImagem(string tipo,string imagem, string imagem_info)
        {
            // Upsert keyed by imagem_info: the first match is overwritten in all three fields,
            // otherwise a new row is inserted. DataAlteracao is not set in this method.
            var result = await Db.QueryAsync<InstitucionalImagem>("SELECT * FROM INSTITUCIONALIMAGEM WHERE imagem_info = ?", imagem_info).ConfigureAwait(false);
            var model = result.FirstOrDefault();
            if (model != null)
            {
                model.ImagemInfo = imagem_info;
                model.Imagem = imagem;
                model.TipoInfo = tipo;
                await Db.UpdateAsync(model).ConfigureAwait(false);
            }
            else
            {
                model = new InstitucionalImagem();
                model.ImagemInfo = imagem_info;
                model.Imagem = imagem;
                model.TipoInfo = tipo;

                
                await Db.InsertAsync(model).ConfigureAwait(false);
            }
        }
    }
}
