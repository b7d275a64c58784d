/*
 * Maps news DTOs to view models. Noticia goes to NoticiaViewModel and DetalheNoticia goes to
 * DetalheNoticiaViewModel, each through its own Create overload. The two list overloads pick the
 * right Create from the element type. Every method here returns null for null input. In the lists,
 * a null element becomes a null entry rather than being skipped, so the output length always
 * equals the input length.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class NoticiaViewModelFactory
    {
        public static NoticiaViewModel Create(this Noticia noticia)
        {
            if (noticia == null)
            {
                return null;
            }

            return new NoticiaViewModel
            {
                Seq = noticia.Seq,
                Titulo = noticia.Titulo,
                Data = noticia.Data,
                DescricaoResumida = noticia.DescricaoResumida,
                Conteudo = noticia.Conteudo,
                Url = noticia.Url
            };
        }

        /// <summary>
        /// Only code, title, date and content are copied. The detail DTO carries no summary or Url
        /// in this mapping.
        /// </summary>
        public static DetalheNoticiaViewModel Create(this DetalheNoticia detalheNoticia)
        {
            if (detalheNoticia == null)
            {
                return null;
            }

            return new DetalheNoticiaViewModel
            {
                CodNoticia = detalheNoticia.CodNoticia,
                Conteudo = detalheNoticia.Conteudo,
                DataNoticia = detalheNoticia.DataNoticia,
                Titulo = detalheNoticia.Titulo
            };
        }

        public static List<NoticiaViewModel> ToViewModelCollection(this IList<Noticia> noticias)
        {
            if (noticias == null)
            {
                return null;
            }

            var collection = new List<NoticiaViewModel>();
            foreach (var item in noticias)
            {
                // Create returns null for a null Noticia, so that element stays null in the
                // result.
                collection.Add(item.Create());
            }

            return collection;
        }

        public static List<DetalheNoticiaViewModel> ToViewModelCollection(this IList<DetalheNoticia> detalheNoticias)
        {
            if (detalheNoticias == null)
            {
                return null;
            }

            var collection = new List<DetalheNoticiaViewModel>();
            foreach (var item in detalheNoticias)
            {
                collection.Add(item.Create());
            }

            return collection;
        }
    }
}
