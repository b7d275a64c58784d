/*
 * Pairs an analytics parameter name with its string value for one logged field.
 */
namespace SELLEZO.SGAProfessor.Core.Firebase
{
    public class SELLEZOFirebaseAnalyticsItem
    {

        public string FirebaseParameter { get; set; }
        public string Value { get; set; }
    }
}
