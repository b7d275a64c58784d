/*
 * Turns a student code into an image source: a blank code or empty stored string falls back to a
 * bundled placeholder file; otherwise the repository string is decoded from Base64.
 */
using SELLEZO.SGAProfessor.Application.IoC;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.Interface;
using Xamarin.Forms;
using System;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Helpers
{
    public class ServiceImageHelper
    {
        private static readonly IAlunoRepository _alunoRepository = ApplicationModule.Container.Create<IAlunoRepository>();
        private static readonly IProfessorAcademicoService _turmaService = ApplicationModule.Container.Create<IProfessorAcademicoService>();


        public static async Task<ImageSource> RecuperarAlunoImagem(string codigoAluno)
        {
            if (string.IsNullOrWhiteSpace(codigoAluno))
            {
                return ImageSource.FromFile("img_no_img.jpg");
            }
            else
            {
                var imgstring = await _alunoRepository.RecuperaImagemDoAluno(codigoAluno);

                if (!string.IsNullOrEmpty(imgstring))
                {
                    // Drops one character from each end (such as the quotes around a JSON string)
                    // and unescapes \/ to /; a one-character string makes Substring throw.
                    string imagemBase64 = imgstring.Substring(1, imgstring.Length - 2).Replace("\\/", "/");
                    var imageBytes = System.Convert.FromBase64String(imagemBase64);
                    // The factory builds a fresh stream over the same bytes each time the image
                    // loads.
                    return ImageSource.FromStream(() => new System.IO.MemoryStream(imageBytes));
                }
                else
                {
                    return ImageSource.FromFile("img_no_img.jpg");
                }
            }
        }
    }
}
