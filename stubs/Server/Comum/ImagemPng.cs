// Stand-in for the institution's web APIs: the institutional images, made in code as small valid
// PNG files (one solid colour each) instead of shipped pictures.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Server.Comum
{
    /// <summary>
    /// Gera imagens PNG pequenas de uma cor.
    /// </summary>
    public static class ImagemPng
    {
        #region [ Atributos ]

        private static readonly uint[] _tabelaCrc = CriarTabelaCrc();

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// PNG RGB de largura x altura, todo na cor dada.
        /// </summary>
        public static byte[] Gerar(int largura, int altura, byte vermelho, byte verde, byte azul)
        {
            using (MemoryStream png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);

                byte[] cabecalho = new byte[13];
                EscreverInteiro(cabecalho, 0, (uint)largura);
                EscreverInteiro(cabecalho, 4, (uint)altura);
                cabecalho[8] = 8;   // bits por canal
                cabecalho[9] = 2;   // RGB
                EscreverBloco(png, "IHDR", cabecalho);

                using (MemoryStream comprimido = new MemoryStream())
                {
                    using (ZLibStream zlib = new ZLibStream(comprimido, CompressionLevel.Optimal, true))
                    {
                        byte[] linha = new byte[1 + largura * 3];
                        for (int x = 0; x < largura; x++)
                        {
                            linha[1 + x * 3] = vermelho;
                            linha[2 + x * 3] = verde;
                            linha[3 + x * 3] = azul;
                        }

                        for (int y = 0; y < altura; y++)
                        {
                            zlib.Write(linha, 0, linha.Length);
                        }
                    }

                    EscreverBloco(png, "IDAT", comprimido.ToArray());
                }

                EscreverBloco(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        /// <summary>
        /// PNG de uma cor tirada do nome, para que imagens diferentes tenham cores diferentes.
        /// </summary>
        public static byte[] GerarParaNome(string nome)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(nome ?? string.Empty);
            uint hash = Crc(bytes, 0, bytes.Length);
            return Gerar(32, 24, (byte)(64 + (hash & 0x7F)), (byte)(64 + ((hash >> 8) & 0x7F)), (byte)(64 + ((hash >> 16) & 0x7F)));
        }

        private static void EscreverBloco(Stream destino, string tipo, byte[] conteudo)
        {
            byte[] bloco = new byte[4 + conteudo.Length];
            Encoding.ASCII.GetBytes(tipo, 0, 4, bloco, 0);
            Buffer.BlockCopy(conteudo, 0, bloco, 4, conteudo.Length);

            byte[] numero = new byte[4];
            EscreverInteiro(numero, 0, (uint)conteudo.Length);
            destino.Write(numero, 0, 4);
            destino.Write(bloco, 0, bloco.Length);
            EscreverInteiro(numero, 0, Crc(bloco, 0, bloco.Length));
            destino.Write(numero, 0, 4);
        }

        private static void EscreverInteiro(byte[] destino, int posicao, uint valor)
        {
            destino[posicao] = (byte)(valor >> 24);
            destino[posicao + 1] = (byte)(valor >> 16);
            destino[posicao + 2] = (byte)(valor >> 8);
            destino[posicao + 3] = (byte)valor;
        }

        private static uint Crc(byte[] dados, int inicio, int tamanho)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = inicio; i < inicio + tamanho; i++)
            {
                crc = _tabelaCrc[(crc ^ dados[i]) & 0xFF] ^ (crc >> 8);
            }

            return crc ^ 0xFFFFFFFF;
        }

        private static uint[] CriarTabelaCrc()
        {
            uint[] tabela = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }

                tabela[n] = c;
            }

            return tabela;
        }

        #endregion
    }
}
