/*
 * Contract whose Generate call produces the value read through TokenValue.
 */
namespace SELLEZO.SGAProfessor.Core.Autenthication
{
    public interface IToken
    {
        string TokenValue { get; }

        void Generate();
    }
}
