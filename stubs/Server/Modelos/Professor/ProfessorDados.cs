// Stand-in for the institution's web APIs: the teacher area of the data (Dados/professor.json): each
// teacher's profile, classes, students, assessments, grades and lessons, and the teachers' news. The
// seed gives dates as day offsets from today; Preparar turns them into dates when the area loads.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Server.Modelos.Professor
{
    /// <summary>
    /// Área "professor".
    /// </summary>
    public class ProfessorDados
    {
        #region [ Propriedades ]

        public List<ProfessorCadastro> Professores { get; set; } = new List<ProfessorCadastro>();

        public List<ProfessorNoticia> Noticias { get; set; } = new List<ProfessorNoticia>();

        /// <summary>
        /// Data (dia) a partir da qual os deslocamentos da semente foram calculados.
        /// </summary>
        [JsonIgnore]
        public DateTime Hoje { get; private set; }

        /// <summary>
        /// Escolhas de notificação por dispositivo (não vem da semente; só em memória).
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, ProfessorDispositivo> Dispositivos { get; } = new Dictionary<string, ProfessorDispositivo>(StringComparer.Ordinal);

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Calcula as datas da semente a partir do dia dado: ano e semestre corrente das turmas, datas
        /// das aulas e prazos de chamada, datas das avaliações e das notícias.
        /// </summary>
        public void Preparar(DateTime hoje)
        {
            // Sem fuso, como as datas que o aplicativo lê e escreve.
            Hoje = DateTime.SpecifyKind(hoje.Date, DateTimeKind.Unspecified);
            int ano = Hoje.Year;
            int semestre = Hoje.Month <= 6 ? 1 : 2;

            foreach (ProfessorCadastro professor in Professores)
            {
                professor.Ano = ano;
                professor.Semestre = semestre;

                foreach (ProfessorTurma turma in professor.Turmas)
                {
                    turma.Preparar(Hoje, ano, semestre);
                }
            }

            foreach (ProfessorNoticia noticia in Noticias)
            {
                noticia.Data = Hoje.AddDays(-noticia.DiasAtras).AddHours(9);
            }
        }

        /// <summary>
        /// O professor com este código de pessoa, ou null.
        /// </summary>
        public ProfessorCadastro PorCodigoPessoa(long codigoPessoa)
        {
            return Professores.FirstOrDefault(p => p.CodigoPessoa == codigoPessoa);
        }

        /// <summary>
        /// O próximo sequencial livre de avaliação (entre todas as turmas).
        /// </summary>
        public int ProximoSeqAvaliacao()
        {
            int maior = Professores.SelectMany(p => p.Turmas).SelectMany(t => t.Avaliacoes).Select(a => a.SeqAvaliacao).DefaultIfEmpty(0).Max();
            return maior + 1;
        }

        #endregion
    }
}
