/*
 * Extension methods that convert lesson attendance between the domain AulaFrequencia and the
 * aula_frequencia row, one at a time and as collections. Writing a row derives DataAulaFim from
 * the lesson date and the end time in HoraAula. Reading back copies every other field but not
 * DataAulaFim, and neither direction copies DataAlteracao. Null input returns null, and the
 * collection methods map each item through the single-item method, keeping the order.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;
using System;
using System.Collections.Generic;
namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public static class AulaFrequenciaDataModelFactory
    {
        public static AulaFrequenciaDataModel CreateDataModel(this AulaFrequencia model)
        {
            if (model == null)
            {
                return null;
            }

            return new AulaFrequenciaDataModel()
            {
                Id = model.Id,
                CodigoProfessor = model.CodigoProfessor,
                DataAula = model.DataAula,
                DataLimiteChamada = model.DataLimiteChamada,
                DescricaoAula = model.DescricaoAula,
                HoraAula = model.HoraAula,
                LocalAula = model.LocalAula,
                LocalFolhaPonto = model.LocalFolhaPonto,
                PermiteEncerrarChamada = model.PermiteEncerrarChamada,
                PermiteLancamentoFrequencia = model.PermiteLancamentoFrequencia,
                SeqAula = model.SeqAula,
                SeqTurma = model.SeqTurma,
                SituacaoExecucaoAula = model.SituacaoExecucaoAula,
                SalvoSomenteLocal = model.SalvoSomenteLocal,
                DataAulaFim = CreateDataFimAula(model.DataAula, model.HoraAula)

            };
        }

        /// <summary>
        /// Takes the part after the first '-' in HoraAula as an HH:mm end time and adds it to data.
        /// For example, '19:00-20:40' gives '20:40', which is hours 20 and minutes 40, so a
        /// midnight DataAula becomes that day at 20:40. If data already has a time of day, the span
        /// is added on top of it.
        /// </summary>
        private static DateTime CreateDataFimAula(DateTime data,string HoraAula)
        {
            try
            {
                var horaFinal = HoraAula.Split('-')[1].Split(':');
                var aux = new TimeSpan(Convert.ToInt32(horaFinal[0]), Convert.ToInt32(horaFinal[1]), 00);
                return (data.Add(aux));
            }
            catch
            {
                // A null HoraAula, a missing '-' or ':', or a non-numeric part all end up here, so
                // the end time falls back to the lesson start.
                return data;
            }

        }

        /// <summary>
        /// Items keep their order, and a null item in the sequence becomes a null entry, because
        /// CreateDataModel returns null for it.
        /// </summary>
        public static IList<AulaFrequenciaDataModel> ToDataModelCollection(this IEnumerable<AulaFrequencia> aulaFrequencias)
        {
            if (aulaFrequencias == null)
            {
                return null;
            }

            var lista = new List<AulaFrequenciaDataModel>();


            foreach (var item in aulaFrequencias)
            {
                lista.Add(item.CreateDataModel());
            }
            return lista;
        }

        public static AulaFrequencia CreateDomain(this AulaFrequenciaDataModel model)
        {
            if (model == null)
            {
                return null;
            }

            var retorno = new AulaFrequencia()
            {
                Id = model.Id,
                CodigoProfessor = model.CodigoProfessor,
                DataAula = model.DataAula,
                DataLimiteChamada = model.DataLimiteChamada,
                DescricaoAula = model.DescricaoAula,
                HoraAula = model.HoraAula,
                LocalAula = model.LocalAula,
                LocalFolhaPonto = model.LocalFolhaPonto,
                PermiteEncerrarChamada = model.PermiteEncerrarChamada,
                PermiteLancamentoFrequencia = model.PermiteLancamentoFrequencia,
                SeqAula = model.SeqAula,
                SeqTurma = model.SeqTurma,
                SituacaoExecucaoAula = model.SituacaoExecucaoAula,
                SalvoSomenteLocal = model.SalvoSomenteLocal
            };


            return retorno;
        }
        public static IList<AulaFrequencia> ToDomainCollection(this IEnumerable<AulaFrequenciaDataModel> aulaFrequencias)
        {
            if (aulaFrequencias == null)
            {
                return null;
            }

            var lista = new List<AulaFrequencia>();


            foreach (var item in aulaFrequencias)
            {
                lista.Add(item.CreateDomain());
            }
            return lista;
        }
        

    }
}
