/*
 * Extension methods that turn course-material service DTOs into MaterialDidaticoViewModel items,
 * both singly and as lists. There are two DTO sources, MaterialDidatico and the StrictoSensu
 * MaterialStrictoSensu, and each list method calls the matching Create on every element. For
 * MaterialStrictoSensu, a material is a root when no item in the same sequence has a Seq equal to
 * its SeqSuperior. ToViewModelCollection and RootToViewModelCollection filter the list with that
 * rule in different ways.
 */
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class MaterialDidaticoViewModelFactory
    {
        public static MaterialDidaticoViewModel Create(this MaterialDidatico materialDidatico)
        {
            if (materialDidatico == null)
            {
                return null;
            }

            return new MaterialDidaticoViewModel
            {
                CodMaterial = materialDidatico.CodMaterial,
                DataMaterial = materialDidatico.DataMaterial,
                Tipo = materialDidatico.Tipo,
                Titulo = materialDidatico.Titulo,
                Url = materialDidatico.Url,
            };
        }

        /// <summary>
        /// TipoMaterial 3 maps to Apostila and every other value maps to Arquivo. Seq becomes
        /// CodMaterial and Descricao becomes Titulo. Url is left unset.
        /// </summary>
        public static MaterialDidaticoViewModel Create(this MaterialStrictoSensu materialDidatico)
        {
            if (materialDidatico == null)
            {
                return null;
            }

            return new MaterialDidaticoViewModel
            {
                CodMaterial = materialDidatico.Seq,
                DataMaterial = materialDidatico.DataInclusao,
                Tipo = (int)(materialDidatico.TipoMaterial == 3 ? TipoMaterialEnum.Apostila : TipoMaterialEnum.Arquivo),
                Titulo = materialDidatico.Descricao,              
            };
        }

        public static List<MaterialDidaticoViewModel> ToViewModelCollection(this IList<MaterialDidatico> materiaisDidaticos)
        {
            if (materiaisDidaticos == null)
            {
                return null;
            }

            var collection = new List<MaterialDidaticoViewModel>();
            foreach (var item in materiaisDidaticos)
            {
                // A null element gives a null entry, because Create returns null for null.
                collection.Add(item.Create());
            }

            return collection;
        }

        /// <summary>
        /// Keeps roots, plus non-roots whose TipoMaterial is 3, and skips every other child.
        /// Example: Seq 1 (no parent in the list), Seq 2 (SeqSuperior 1, type 3) and Seq 3
        /// (SeqSuperior 1, type 1) yield 1 and 2 only.
        /// </summary>
        public static List<MaterialDidaticoViewModel> ToViewModelCollection(this IEnumerable<MaterialStrictoSensu> materiaisDidaticos)
        {
            if (materiaisDidaticos == null)
            {
                return null;
            }

            var collection = new List<MaterialDidaticoViewModel>();
            foreach (var material in materiaisDidaticos)
            {
                // Scans the whole sequence again for each item, so the input is enumerated several
                // times.
                if (!materiaisDidaticos.Where(p => p.Seq == material.SeqSuperior).Any())
                {
                    collection.Add(material.Create());
                    continue;
                }

                //Caso for conteúdo programático ele será exibindo como raiz//
                if (material.TipoMaterial == 3) 
                {
                    collection.Add(material.Create());
                    continue;
                }
            }

            // Sorting by CodMaterial (the Seq) replaces the input order.
            return collection.OrderBy(p => p.CodMaterial).ToList();
        }

        /// <summary>
        /// Keeps roots only, with no exception for TipoMaterial 3, and in input order. In the
        /// example above only Seq 1 remains.
        /// </summary>
        public static List<MaterialDidaticoViewModel> RootToViewModelCollection(this IEnumerable<MaterialStrictoSensu> listaDeMateriais)
        {
            if (listaDeMateriais == null)
            {
                return null;
            }

            var collection = new List<MaterialDidaticoViewModel>();
            foreach (var material in listaDeMateriais)
            {
                if (EhRaiz(material, listaDeMateriais))
                    collection.Add(material.Create());
            }

            return collection.ToList();
        }

        private static bool EhRaiz(MaterialStrictoSensu material, IEnumerable<MaterialStrictoSensu> listaDeMateriais)
        {
            var result = !listaDeMateriais.Any(p => p.Seq == material.SeqSuperior);

            return result;
        }
    }
}
