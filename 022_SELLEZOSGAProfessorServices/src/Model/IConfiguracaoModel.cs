namespace SELLEZO.SGAProfessor.Services.Model
{
    /// <summary>
    /// The contract for the academic year and semester settings.
    /// </summary>
    public interface IConfiguracaoModel
    {
     
        string Ano { get; set; }
        string Semestre { get; set; }
    }
}
