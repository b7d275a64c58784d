/*
 * Extension methods that map news models to news view models, singly or as a list, returning null
 * for null input.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.Noticias;
using SELLEZO.SGAProfessor.Services.Model;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public static class NoticiaFactory
    {
        public static NoticiaViewModel Create(this NoticiaModel model)
        {
            if (model == null)
            {
                return null;
            }

            // DescricaoResumida receives the full Conteudo; no shortening is done here.
            return new NoticiaViewModel
            {
                Seq = model.Seq,
                Titulo = model.Titulo,
                Conteudo = model.Conteudo,
                DescricaoResumida = model.Conteudo,
                Data = model.Data,
                Url = model.Url
            };
        }

        public static IList<NoticiaViewModel> ToViewModelCollection(this IEnumerable<NoticiaModel> noticias)
        {
            if (noticias == null)
            {
                return null;
            }

            var lstNoticias = new List<NoticiaViewModel>();

            // Null elements map to null entries, so the list keeps the same length as the input.
            foreach (var noticia in noticias)
            {
                lstNoticias.Add(noticia.Create());
            }

            return lstNoticias;
        }
    }
}
