using Xunit;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// Xamarin.Forms and the container keep static state: every test class is in this one collection,
    /// run serially, sharing one <see cref="AmbienteTeste"/>.
    /// </summary>
    [CollectionDefinition(Nome, DisableParallelization = true)]
    public class ColecaoApp : ICollectionFixture<AmbienteTeste>
    {
        public const string Nome = "App";
    }
}
