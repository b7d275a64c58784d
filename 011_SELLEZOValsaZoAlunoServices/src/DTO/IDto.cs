namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    /// <summary>
    /// Marca as classes que trafegam entre o aplicativo e a web api.
    /// </summary>
    public interface IDto
    {
    }
}
