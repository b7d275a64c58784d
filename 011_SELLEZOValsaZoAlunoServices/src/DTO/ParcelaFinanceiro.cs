/*
 * One financial installment line with a description, an integer status code and a due date.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class ParcelaFinanceiro : IDto
    {
        public string Descricao { get; set; }

        public int Status { get; set; }

        public DateTime Vencimento { get; set; }
    }
}
