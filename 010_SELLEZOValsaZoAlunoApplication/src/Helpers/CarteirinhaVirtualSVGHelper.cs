/*
 * Reads the embedded resource CarteirinhaVirtual.html from this assembly and returns its whole
 * text as a string.
 */
using System.IO;
using System.Reflection;
namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{  
    public class CarteirinhaVirtualSVGHelper
    {     
        public static string CarteirinhaVirtualString
        {
            get 
            {
                var assembly = typeof(CarteirinhaVirtualSVGHelper).GetTypeInfo().Assembly;
                // The resource is read again on every get, because nothing is cached.
                // GetManifestResourceStream returns null if no resource has this exact name, and
                // StreamReader then throws ArgumentNullException.
                Stream stream = assembly.GetManifestResourceStream("SELLEZO.ValsaZo.Aluno.Application.Resources.CarteirinhaVirtual.html");
                string text = "";
                using (var reader = new System.IO.StreamReader(stream))
                {
                    text = reader.ReadToEnd();
                }
                return text;
            }
        }

    }
}
