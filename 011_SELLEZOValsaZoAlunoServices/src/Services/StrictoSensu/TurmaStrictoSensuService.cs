using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Services.StrictoSensu
{
    /// <summary>
    /// Turmas, ciclos letivos, materiais e histórico do aluno stricto sensu. Cada chamada é um GET
    /// com o filtro em JSON criptografado no {0} da rota; o ResultadoServico traz a lista em Valor.
    /// </summary>
    public class TurmaStrictoSensuService : BaseServices, ITurmaStrictoSensuService
    {
        #region [Construtor]

        public TurmaStrictoSensuService()
        {

        }

        #endregion [Construtor]

        #region [ Métodos ]

        /// <summary>
        /// Busca as instituições de ensino da pessoa, cada uma com os seus vínculos.
        /// </summary>
        public async Task<IEnumerable<InstituicoesEnsinoPessoa>> BuscarInstituicaoEnsino(string token, long seqPessoa)
        {
            return await RecuperarValor<List<InstituicoesEnsinoPessoa>>(nameof(BuscarInstituicaoEnsino), token, Settings.UrlStrictoInstituicoesEnsino, new { seqPessoa });
        }

        /// <summary>
        /// Busca os ciclos letivos da pessoa atuação.
        /// </summary>
        public async Task<IEnumerable<CicloLetivoStrictoSensu>> BuscarCicloLetivo(string token, string seqPessoaAtuacao)
        {
            return await RecuperarValor<List<CicloLetivoStrictoSensu>>(nameof(BuscarCicloLetivo), token, Settings.UrlStrictoCiclosLetivos, new { seqPessoaAtuacao });
        }

        /// <summary>
        /// Busca os materiais didáticos (pastas, arquivos e links) da origem de material da turma.
        /// </summary>
        public async Task<IEnumerable<MaterialStrictoSensu>> BuscarListaDeMaterialDidatico(string token, long seqAluno, long seqOrigemMaterial)
        {
            return await RecuperarValor<List<MaterialStrictoSensu>>(nameof(BuscarListaDeMaterialDidatico), token, Settings.UrlStrictoListarMateriais, new { seqAluno, seqOrigemMaterial });
        }

        /// <summary>
        /// Busca as turmas da pessoa atuação no ciclo letivo.
        /// </summary>
        public async Task<IEnumerable<TurmaStrictoSensuDTO>> BuscaTurmas(string token, string seqPessoaAtuacao, string seqCicloLetivo, bool isMaterialDidatico = false)
        {
            return await RecuperarValor<List<TurmaStrictoSensuDTO>>(nameof(BuscaTurmas), token, Settings.UrlStrictoBuscarTurmas, new { seqPessoaAtuacao, seqCicloLetivo, isMaterialDidatico });
        }

        /// <summary>
        /// Busca o histórico escolar (nota, faltas, situação) do aluno na turma.
        /// </summary>
        public async Task<HistoricoEscolar> BuscarHistoricoEscolar(string token, string seqPessoaAtuacao, string SeqTurma)
        {
            return await RecuperarValor<HistoricoEscolar>(nameof(BuscarHistoricoEscolar), token, Settings.UrlStrictoBuscarHistoricoEscolar, new { seqPessoaAtuacao, seqTurma = SeqTurma });
        }

        /// <summary>
        /// Busca o arquivo (nome e conteúdo) de um material didático.
        /// </summary>
        public async Task<ArquivoMaterialDidatico> BuscarArquivoMaterialDidatico(string token, long seqMaterial)
        {
            return await RecuperarValor<ArquivoMaterialDidatico>(nameof(BuscarArquivoMaterialDidatico), token, Settings.UrlStrictoBuscarArquivoMaterial, new { seqMaterial });
        }

        /// <summary>
        /// Consulta as notas e frequências do aluno do token. A rota não tem {0}.
        /// </summary>
        public async Task<IEnumerable<ComponentesCreditos>> ConsultarNotasFrequencias(string token)
        {
            return await RecuperarValor<List<ComponentesCreditos>>(nameof(ConsultarNotasFrequencias), token, Settings.UrlStrictoConsultarNotasFrequencias, null);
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
