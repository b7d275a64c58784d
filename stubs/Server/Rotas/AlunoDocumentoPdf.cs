// Stand-in for the institution's web APIs: the PDF files the student downloads (boleto, material
// files named .pdf), written in code as one-page PDFs of text lines.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Server.Rotas
{
    /// <summary>
    /// Gera um PDF de uma página com linhas de texto (Helvetica, WinAnsi).
    /// </summary>
    public static class AlunoDocumentoPdf
    {
        #region [ Constantes ]

        /// <summary>
        /// Linhas que cabem numa página A4 com o espaçamento usado.
        /// </summary>
        public const int MAXIMO_LINHAS = 48;

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// O PDF com o título em destaque e as linhas abaixo; linhas além da página são cortadas.
        /// </summary>
        public static byte[] Gerar(string titulo, IEnumerable<string> linhas)
        {
            StringBuilder conteudo = new StringBuilder();
            conteudo.Append("BT /F1 16 Tf 50 790 Td (").Append(Escapar(titulo)).Append(") Tj ET\n");

            int linha = 0;
            foreach (string texto in linhas)
            {
                if (linha >= MAXIMO_LINHAS)
                {
                    break;
                }

                int altura = 760 - (linha * 15);
                conteudo.Append("BT /F1 11 Tf 50 ").Append(altura.ToString(CultureInfo.InvariantCulture)).Append(" Td (").Append(Escapar(texto)).Append(") Tj ET\n");
                linha++;
            }

            Encoding latin1 = Encoding.Latin1;
            byte[] fluxo = latin1.GetBytes(conteudo.ToString());

            List<string> objetos = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };

            using (MemoryStream pdf = new MemoryStream())
            {
                List<long> posicoes = new List<long>();
                Escrever(pdf, latin1, "%PDF-1.4\n");

                for (int i = 0; i < objetos.Count; i++)
                {
                    posicoes.Add(pdf.Position);
                    Escrever(pdf, latin1, (i + 1).ToString(CultureInfo.InvariantCulture) + " 0 obj\n" + objetos[i] + "\nendobj\n");
                }

                posicoes.Add(pdf.Position);
                Escrever(pdf, latin1, "5 0 obj\n<< /Length " + fluxo.Length.ToString(CultureInfo.InvariantCulture) + " >>\nstream\n");
                pdf.Write(fluxo, 0, fluxo.Length);
                Escrever(pdf, latin1, "\nendstream\nendobj\n");

                long inicioTabela = pdf.Position;
                StringBuilder tabela = new StringBuilder();
                tabela.Append("xref\n0 ").Append((posicoes.Count + 1).ToString(CultureInfo.InvariantCulture)).Append("\n0000000000 65535 f \n");
                foreach (long posicao in posicoes)
                {
                    tabela.Append(posicao.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                }

                tabela.Append("trailer\n<< /Size ").Append((posicoes.Count + 1).ToString(CultureInfo.InvariantCulture)).Append(" /Root 1 0 R >>\n");
                tabela.Append("startxref\n").Append(inicioTabela.ToString(CultureInfo.InvariantCulture)).Append("\n%%EOF\n");
                Escrever(pdf, latin1, tabela.ToString());

                return pdf.ToArray();
            }
        }

        private static void Escrever(Stream destino, Encoding codificacao, string texto)
        {
            byte[] bytes = codificacao.GetBytes(texto);
            destino.Write(bytes, 0, bytes.Length);
        }

        private static string Escapar(string texto)
        {
            return (texto ?? string.Empty).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\r", string.Empty).Replace("\n", " ");
        }

        #endregion
    }
}
