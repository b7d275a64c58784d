/*
 * Holds two feature switches in memory only; LimparCampos turns both off.
 */
namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public static class ToggleFeatureHelper
    {
        public static bool ExibirMenuCovid { get; set; }
        public static bool ExibirQuestionarios { get; set; }

        public static void LimparCampos()
        {
            ExibirMenuCovid = false;
            ExibirQuestionarios = false;
        }
    }
}
