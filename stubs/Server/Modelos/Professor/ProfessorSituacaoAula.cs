// Stand-in for the institution's web APIs: the state of a lesson's roll call, with the values of
// the app's SituacaoExecucaoAula (019).
namespace Server.Modelos.Professor
{
    /// <summary>
    /// Situação de execução da aula.
    /// </summary>
    public enum ProfessorSituacaoAula
    {
        NaoLancada = 0,
        NaoExecutada = 1,
        Executada = 2
    }
}
