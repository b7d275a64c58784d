namespace SELLEZO.SGAProfessor.Services.Model
{
    /// <summary>
    /// The contract for the academic year and semester settings.
    /// Year and semester are held as strings, not numbers.
    /// </summary>
    public interface IConfiguracaoModel
    {
     
        string Ano { get; set; }
        string Semestre { get; set; }
    }
}
