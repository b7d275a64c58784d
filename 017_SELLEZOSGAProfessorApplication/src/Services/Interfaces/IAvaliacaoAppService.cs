namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    /// <summary>
    /// Serviço de avaliações; não tem membros próprios além do que AppServiceBase oferece.
    /// </summary>
    public interface IAvaliacaoAppService
    {
    }
}
