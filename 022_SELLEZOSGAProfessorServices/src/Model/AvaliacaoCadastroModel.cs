/*
 * Holds the fields of an assessment being created or edited, behind IAvaliacaoCadastroModel.
 * Optional values are nullable, so an unset date, score, weight, key or flag stays distinct from
 * zero or false. Web delivery is switched by EntregaWeb with an optional start and end, and the
 * reassessment settings are nullable weights and flags.
 */
using SELLEZO.SGAProfessor.Services.Model.Interface;
using System;

namespace SELLEZO.SGAProfessor.Services.Model
{
    public class AvaliacaoCadastroModel : IAvaliacaoCadastroModel
    {
        public int SeqTurma { get; set; }

        public int SemestreTurma { get; set; }

        public int AnoTurma { get; set; }

        public DateTime? DataAvaliacao { get; set; }

        public string DescricaoAvaliacao { get; set; }

        public decimal? ValorAvaliacao { get; set; }

        public string TipoAvaliacao { get; set; }

        public int? SeqAvaliacao { get; set; }

        public string SiglaAvaliacao { get; set; }

        public string Observacao { get; set; }

        public bool EntregaWeb { get; set; }

        public DateTime? DataInicioWeb { get; set; }

        public DateTime? DataFimWeb { get; set; }

        public int? PesoReavaliacao { get; set; }

        public int? PesoNotaParcial { get; set; }

        public bool? NaoSubstituiReavaliacaoSeMenor { get; set; }


        public bool? ReavaliacaoPorModulo { get; set; }


        public int? CodPessoaProfessor { get; set; }

    }


}
