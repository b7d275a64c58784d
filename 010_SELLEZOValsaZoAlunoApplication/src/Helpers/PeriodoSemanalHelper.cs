/*
 * Works out the start of a week some number of weeks ahead of a reference day and a label for it,
 * counting weeks from Sunday to Saturday.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public class PeriodoSemanalHelper
    {
        private const Double DIAS_SEMANA = 7;


        /// <summary>
        /// Zero returns the reference day with "Atual"; a positive jump computes a later week; a
        /// negative jump returns the current time with an empty label.
        /// </summary>
        public static Tuple<DateTime, string> RecuperarInicioFimSemana(DateTime diaReferencia, int salto)
        {
            if (salto == 0)
                return new Tuple<DateTime, string>(diaReferencia, "Atual");
            else if (salto > 0)
                return CalculaInicioFimProximaSemana(diaReferencia, salto);

            return new Tuple<DateTime, string>(DateTime.Now, string.Empty);
        }

        private static Tuple<DateTime, string> CalculaInicioFimProximaSemana(DateTime diaReferencia, int salto)
        {
            DayOfWeek diaReferenciaConvertido = diaReferencia.DayOfWeek;

            // Adds enough days to reach the next Sunday. A Wednesday (DayOfWeek 3) gives 7 - 3 = 4
            // days; a Sunday (0) gives 7, so the week that contains the reference day is skipped.
            Double incrementarDias = DIAS_SEMANA - (int)diaReferenciaConvertido;
            // Each extra jump adds a whole week: with a jump of 2 from a Wednesday, the sum is 4 +
            // 7 = 11 days.
            incrementarDias += DIAS_SEMANA * (salto - 1);

            DateTime dataInicio = diaReferencia.AddDays(incrementarDias);
            string inicio = dataInicio.ToString("dd") + "/" + dataInicio.ToString("MM");

            // Six more days takes the Sunday start to Saturday, and the label reads "De dd/MM à
            // dd/MM".
            DateTime dataFim = dataInicio.AddDays(6);
            string fim = dataFim.ToString("dd") + "/" + dataFim.ToString("MM");

            return new Tuple<DateTime, string>(dataInicio, "De " + inicio + " à " + fim);
        }
    }
}
