/*
 * Flattens a frequency DTO into one AulaParaAvaliacaoViewModel per class session, pairing each
 * session with its group's data. Sessions are matched to groups where the session's SeqTurma
 * equals the group's Codigo. A group with no matching sessions produces no rows, and sessions
 * whose SeqTurma matches no group are dropped. A null DTO returns an empty list rather than null.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.SGAProfessor.Services.Model.Frequencia;
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory.StrictoSensu
{
    public static class AulaParaAvaliacaoDoAlunoFactory
    {
        public static IEnumerable<AulaParaAvaliacaoViewModel> ToList(this DadosFrequenciaDTO dadosFrequencia)
        {
            if (dadosFrequencia == null)
            {
                return new List<AulaParaAvaliacaoViewModel>();
            }

            var listaDeRetorno = new List<AulaParaAvaliacaoViewModel>();
            foreach (var turmas in dadosFrequencia.Turmas)
            {
                // Filters the full Aulas list once per group. Example: a group with Codigo 10 and
                // two sessions whose SeqTurma is 10 gives two rows. If two groups share a Codigo,
                // each session appears twice.
                foreach (var aulas in dadosFrequencia.Aulas.Where(p => p.SeqTurma == turmas.Codigo))
                {
                    var aulaParaAvaliacao = new AulaParaAvaliacaoViewModel
                    {
                        Ano = turmas.Ano,
                        Codigo = turmas.Codigo,
                        NomeCurso = turmas.NomeCurso,
                        NomeDisciplina = turmas.NomeDisciplina,
                        NomeUnidade = turmas.NomeUnidade,
                        SemestreTurma = turmas.SemestreTurma,
                        SequencialTurma = turmas.SequencialTurma,
                        DescricaoAula = aulas.DescricaoAula,
                        SeqTurma = aulas.SeqTurma,
                        DataAula = aulas.DataAula,
                        DataLimiteChamada = aulas.DataLimiteChamada,
                        HoraAula = aulas.HoraAula,
                        LocalAula = aulas.LocalAula,
                        SeqAula = aulas.SeqAula,
                        SituacaoExecucaoAula = aulas.SituacaoExecucaoAula,
                        Turno = turmas.Turno
                    };

                    listaDeRetorno.Add(aulaParaAvaliacao);
                }
            }

            return listaDeRetorno;
        }
    }
}
