/*
 * One installment identified by number, semester and year. It holds the payment deadline, the
 * title due date, and the open slips issued for it.
 */
using System;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Parcela
    {
        public int NumeroParcela { get; set; }

        public int SemestreParcela { get; set; }

        public int AnoParcela { get; set; }

        public DateTime DataLimitePagamento { get; set; }

        public DateTime DataVencimentoTitulo { get; set; }

        public List<BoletoEmAberto> Boletos { get; set; }
    }
}
