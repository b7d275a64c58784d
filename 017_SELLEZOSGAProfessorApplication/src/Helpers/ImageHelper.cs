/*
 * Resolves a student's photo as an ImageSource. It keeps an image already loaded; otherwise it
 * reads a base64 copy from the local repository; otherwise it downloads the bytes from the
 * academic service and caches them as base64 for the next call. Any exception along the way yields
 * the bundled "img_no_img.jpg" placeholder instead.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.Factory;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Helpers
{
    public static class ImageHelper
    {
        /// <summary>
        /// Returns imagemAlunoAtual unchanged when it is not null, so callers can pass the image
        /// they already show and skip both lookups. Only a null argument triggers loading.
        /// </summary>
        public static async Task<ImageSource> CarregaImageAluno(string codigoPessoa, ImageSource imagemAlunoAtual)
        {
            ImageSource imagemSource;

            try
            {
                var base64 = string.Empty;

                if (imagemAlunoAtual == null)
                {
                    var repository = SELLEZOIocContainer.Current.Create<IAlunoRepository>();
                    var turmaService = SELLEZOIocContainer.Current.Create<IProfessorAcademicoService>();

                    string chaveImagemAluno = string.Empty;

                    if (repository != null)
                    {
                       chaveImagemAluno = await repository.RecuperaImagemDoAluno(codigoPessoa);
                    }

                    // An empty key means no local copy was found, or no repository was resolved,
                    // so the photo is fetched remotely with the current session token.
                    if (string.IsNullOrEmpty(chaveImagemAluno))
                    {
                        var imagem = await turmaService.RecuperaImagem(ApplicationPropertiesProfessor.Token,
                            new PessoaParametroDTO() { CodigoPessoa = codigoPessoa });
                        if (imagem != null)
                        {
                            base64 = Convert.ToBase64String(imagem);

                            // The stream factory wraps the same byte array each time it is
                            // invoked, so the image can be read again without another download.
                            imagemSource = (ImageSource)ImageSource.FromStream(()
                        => new MemoryStream(imagem));

                            await repository.SalvaImagemDoAluno(AlunoFactory.New(base64, codigoPessoa));

                        }
                        else
                        {
                            imagemSource = ImageSource.FromFile("img_no_img.jpg");
                        }
                    }
                    else
                    {
                        // The stored value is the base64 string written by the download branch,
                        // decoded back to the original bytes.
                        var imageBytesArray = Convert.FromBase64String(chaveImagemAluno);
                        imagemSource = (ImageSource)ImageSource.FromStream(()
                          => new MemoryStream(imageBytesArray));
                    }

                    imagemAlunoAtual = imagemSource;
                }
            }
            catch
            {
                //CASO O WEB SERVICE TENHA DADO ERRO, COLOCA UMA IMAGEM GENÉRICA
                imagemAlunoAtual = ImageSource.FromFile("img_no_img.jpg");
            }
            return imagemAlunoAtual;

        }
    }
}
