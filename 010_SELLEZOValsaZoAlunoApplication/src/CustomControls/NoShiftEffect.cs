using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class NoShiftEffect : RoutingEffect
    {
        /// <summary>
        /// Resolved at runtime by "ResolutionGroup.EffectId". The platform effect must be exported
        /// under the group "DorraNor" with the id "NoShiftEffect".
        /// </summary>
        public NoShiftEffect() : base("DorraNor.NoShiftEffect")
        {
        }
    }
}
