using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Services.StrictoSensu
{
    /// <summary>
    /// Dados do aluno stricto sensu: o aluno do vínculo, a linha do tempo e o usuário pelo seq do
    /// SAS. Cada chamada é um GET com o filtro em JSON criptografado no {0} da rota.
    /// </summary>
    public class AlunoStrictoSensuService : BaseServices, IAlunoStrictoSensuService
    {
        #region [Construtor]

        public AlunoStrictoSensuService()
        {

        }

        #endregion [Construtor]

        #region [ Métodos ]

        /// <summary>
        /// Busca o aluno da pessoa no vínculo informado.
        /// </summary>
        public async Task<AlunoStrictoSensu> BuscarDadosDoAluno(string token, string seqPessoa, string seqVinculo)
        {
            return await RecuperarValor<AlunoStrictoSensu>(nameof(BuscarDadosDoAluno), token, Settings.UrlRecuperarAluno, new { seqPessoa, seqVinculo });
        }

        /// <summary>
        /// Busca as mensagens da linha do tempo da pessoa atuação.
        /// </summary>
        public async Task<IEnumerable<LinhaDoTempo>> BuscarLinhaDoTempo(string token, string seqPessoaAtuacao)
        {
            return await RecuperarValor<List<LinhaDoTempo>>(nameof(BuscarLinhaDoTempo), token, Settings.UrlStrictoBuscarLinhaDoTempo, new { seqPessoaAtuacao });
        }

        /// <summary>
        /// Busca o usuário aluno (CodPessoa, nome, documentos) pelo seq do usuário no SAS.
        /// </summary>
        public async Task<UsuarioAlunoDTO> BuscarUsuarioAlunoPeloSeqSAS(string token, string seqUsuarioSAS)
        {
            return await RecuperarValor<UsuarioAlunoDTO>(nameof(BuscarUsuarioAlunoPeloSeqSAS), token, Settings.UrlStrictoBuscarDadosAlunoPeloSeqUsuarioSas, new { seqUsuarioSAS });
        }

        /// <summary>
        /// GET da rota com o filtro criptografado; devolve o Valor do ResultadoServico. Um Sucesso
        /// falso vira exceção em GetAsync.
        /// </summary>
        private async Task<T> RecuperarValor<T>(string metodo, string token, string url, object filtro)
        {
            try
            {
                var resultado = await GetAsync<T>(token, url, filtro);

                return resultado.Valor;
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException(metodo + ": erro:" + ex.Message);
                throw new AlunoServiceErrorException(ex.Message);
            }
        }

        #endregion [ Métodos ]
    }
}
