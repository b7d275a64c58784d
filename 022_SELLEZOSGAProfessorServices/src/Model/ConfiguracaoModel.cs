/*
 * Academic year and semester, both as text, behind IConfiguracaoModel.
 */
namespace SELLEZO.SGAProfessor.Services.Model
{
    public class ConfiguracaoModel: IConfiguracaoModel
    {
        public string Ano { get; set; }
        public string Semestre { get; set; }
    }
}
