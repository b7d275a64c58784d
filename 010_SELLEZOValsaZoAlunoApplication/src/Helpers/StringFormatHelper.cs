/*
 * Formats message text: short recipient lists, plus format strings for quoted originals and
 * forward and reply subjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public class StringFormatHelper
    {
        public static string FormatarListaDestinatarios(List<string> listaDestinatarios)
        {
            if (listaDestinatarios == null || listaDestinatarios.Count == 0)
                return string.Empty;

            // Keeps only the part of each entry before the first space. An entry that starts with
            // a space gives an empty string here.
            var listaNomes = listaDestinatarios.Select(c => c.Split(' ').First());
            var stringFormatada = string.Join(", ", listaNomes);

            // Strings longer than 32 characters are cut to 32 characters, with "..." added. For
            // example, a 40-character list becomes 35 characters.
            return stringFormatada.Length <= 32 ? stringFormatada : stringFormatada.Substring(0, 32) + "...";
        }

        public static string CabecalhoMensagem
        {
            // Composite-format placeholders 0 to 4 fill the sender, sent time, recipients, subject
            // and original body, in that order.
            get { return "\n\n\n------ Mensagem Original ------\n\nDe: {0}\nEnviada em: {1}\nPara: {2}\nAssunto: {3}\n\n{4}"; }
        }

        public static string EncaminharMensagem
        {
            get { return "ENC.: {0}"; }
        }

        public static string RespostaMensagem
        {
            get { return "RES.: {0}"; }
        }
    }
}
