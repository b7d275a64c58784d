/*
 * Root type that Newtonsoft.Json deserializes service responses into. Each property matches one
 * operation's result key, for example BuscarDisciplinasResult. Each one wraps its payload in
 * ResultadoServico. Properties whose key is absent from the JSON stay null, so a reader must pick
 * the property belonging to the call it made.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Base
{
    /// <summary>
    /// The attribute's string sets the JSON contract id only. Properties are still mapped to JSON
    /// keys by their own names.
    /// </summary>
    [JsonObject("RootObject")]
    public class JsonRootObject
    {
        public ResultadoServico<List<Horario>> BuscarDadosHorariosResult { get; set; }
        public ResultadoServico<List<Disciplina>> BuscarDisciplinasResult { get; set; }
        public ResultadoServico<AlunoTurma> BuscarDadosAlunoTurmaResult { get; set; }
        public ResultadoServico<List<ItemCalendario>> BuscarDadosCalendarioResult { get; set; }
        public ResultadoServico<List<MaterialDidatico>> BuscarListaMateriaisResult { get; set; }
        public ResultadoServico<List<ParcelaFinanceiro>> BuscarDadosFinanceirosResult { get; set; }
        public ResultadoServico<List<Noticia>> BuscarNoticiasResult { get; set; }
        public ResultadoServico<DetalheNoticia> BuscarNoticiaResult { get; set; }
        public ResultadoServico<Usuario> VerificarLoginResult { get; set; }
        public ResultadoServico<List<GrupoMensagens>> BuscarGruposMensagensResult { get; set; }
        public ResultadoServico<List<MensagemResumo>> BuscarMensagensResult { get; set; }
        public ResultadoServico<Mensagem> BuscarMensagemResult { get; set; }
    }
}
