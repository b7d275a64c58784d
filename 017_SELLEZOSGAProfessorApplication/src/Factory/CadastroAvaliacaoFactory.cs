/*
 * Builds the services-layer assessment registration model from the assessment form view model,
 * turning the form's text fields into numbers.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using System;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public class CadastroAvaliacaoFactory
    {
        public static IAvaliacaoCadastroModel New(AvaliacaoViewModel model)
        {
            // Both weights go through Convert.ToInt16, so text that is not an integer in
            // -32768..32767 throws, while null or empty text gives null. Valor swaps a dot for a
            // comma and parses with the current culture, as in ApuracaoFactory. SeqTurma passes
            // through Convert.ToInt32. TipoAvaliacao is converted to int and then stored as text,
            // so 4 becomes "4".
            return new AvaliacaoCadastroModel
            {
                AnoTurma = model.AnoTurma,
                CodPessoaProfessor = model.CodPessoaProfessor,
                DataAvaliacao = model.DataAvaliacao,
                DataFimWeb = model.DataFimWeb = model.DataFimWeb,
                DataInicioWeb = model.DataInicioWeb = model.DataInicioWeb,
                DescricaoAvaliacao = model.Descricao,
                EntregaWeb = model.IsEntregaViaInternet,
                NaoSubstituiReavaliacaoSeMenor = model.NaoSubstituiReavaliacaoSeMenor,
                Observacao = model.Observacao,
                PesoNotaParcial = !string.IsNullOrEmpty(model.PesoNotaParcial) ? Convert.ToInt32(Convert.ToInt16(model.PesoNotaParcial)) : (int?)null,
                PesoReavaliacao = !string.IsNullOrEmpty(model.PesoReavaliacao) ? (int?)Convert.ToInt16(model.PesoReavaliacao) : null,
                ReavaliacaoPorModulo = model.ReavaliacaoPorModulo,
                SemestreTurma = model.SemestreTurma,
                SeqAvaliacao = model.SeqAvaliacao,
                SeqTurma = Convert.ToInt32(model.SeqTurma),
                SiglaAvaliacao = model.Sigla,
                TipoAvaliacao = Convert.ToInt32(model.TipoAvaliacao).ToString(),
                ValorAvaliacao = !string.IsNullOrEmpty(model.Valor) ? Convert.ToDecimal(model.Valor.Replace(".", ",")) : (decimal?)null
            };
        }
    }
}
