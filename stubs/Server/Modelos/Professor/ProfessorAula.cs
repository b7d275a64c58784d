// Stand-in for the institution's web APIs: one lesson of a class: its date (an offset from today in
// the seed), time, place, roll-call deadline and state, and the absences recorded for it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Server.Modelos.Professor
{
    /// <summary>
    /// Aula (encontro) de uma turma.
    /// </summary>
    public class ProfessorAula
    {
        #region [ Propriedades ]

        public int SeqAula { get; set; }

        /// <summary>
        /// Dia da aula em dias a partir de hoje (negativo no passado).
        /// </summary>
        public int Dias { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// Horário e local desta aula quando diferem dos da turma.
        /// </summary>
        public string HoraInicio { get; set; }

        public string HoraFim { get; set; }

        public string LocalAula { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ProfessorSituacaoAula Situacao { get; set; }

        /// <summary>
        /// A chamada já foi lançada para todos: aluno sem falta registrada teve presença.
        /// </summary>
        public bool Lancada { get; set; }

        /// <summary>
        /// Faltas registradas por código do aluno.
        /// </summary>
        public Dictionary<long, short> Faltas { get; set; } = new Dictionary<long, short>();

        [JsonIgnore]
        public DateTime DataAula { get; set; }

        [JsonIgnore]
        public DateTime Inicio { get; set; }

        [JsonIgnore]
        public DateTime Fim { get; set; }

        [JsonIgnore]
        public DateTime DataLimiteChamada { get; set; }

        /// <summary>
        /// Faixa de horário como o aplicativo a lê ("19:00-20:40").
        /// </summary>
        [JsonIgnore]
        public string HoraAula { get; set; }

        [JsonIgnore]
        public string Local { get; set; }

        [JsonIgnore]
        public string LocalFolhaPonto { get; set; }

        /// <summary>
        /// Quantas aulas (e portanto quantas faltas no máximo) o encontro vale.
        /// </summary>
        [JsonIgnore]
        public int QuantidadeAulas { get; set; }

        [JsonIgnore]
        public long SeqTurma { get; set; }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Calcula data, início, fim e prazo da chamada (fim do dia, PrazoChamadaDias após a aula).
        /// </summary>
        public void Preparar(DateTime hoje, ProfessorTurma turma)
        {
            string inicio = HoraInicio ?? turma.HoraInicio ?? "08:00";
            string fim = HoraFim ?? turma.HoraFim ?? "09:40";

            SeqTurma = turma.SeqTurma;
            DataAula = hoje.AddDays(Dias);
            Inicio = DataAula.Add(TimeSpan.ParseExact(inicio, "hh\\:mm", CultureInfo.InvariantCulture));
            Fim = DataAula.Add(TimeSpan.ParseExact(fim, "hh\\:mm", CultureInfo.InvariantCulture));
            DataLimiteChamada = DataAula.AddDays(turma.PrazoChamadaDias).AddHours(23).AddMinutes(59);
            HoraAula = inicio + "-" + fim;
            Local = LocalAula ?? turma.LocalAula;
            LocalFolhaPonto = turma.LocalFolhaPonto;
            QuantidadeAulas = turma.AulasPorEncontro;
        }

        /// <summary>
        /// Faltas do aluno nesta aula; null enquanto a chamada dele não foi lançada.
        /// </summary>
        public short? Falta(long codigoAluno)
        {
            short faltas;
            if (Faltas.TryGetValue(codigoAluno, out faltas))
            {
                return faltas;
            }

            return Lancada || Situacao == ProfessorSituacaoAula.Executada ? (short)0 : (short?)null;
        }

        /// <summary>
        /// A frequência pode ser lançada: aula não encerrada nem suspensa, já começada e dentro do prazo.
        /// </summary>
        public bool PermiteLancamento(DateTime agora)
        {
            return Situacao == ProfessorSituacaoAula.NaoLancada && agora >= Inicio && agora <= DataLimiteChamada;
        }

        /// <summary>
        /// A chamada pode ser encerrada: permite lançamento e todos os alunos têm a frequência lançada.
        /// </summary>
        public bool PermiteEncerrar(DateTime agora, IEnumerable<ProfessorAlunoTurma> alunos)
        {
            return PermiteLancamento(agora) && alunos.All(a => Falta(a.CodigoAluno).HasValue);
        }

        #endregion
    }
}
