// Stand-in for the institution's web APIs: the student's virtual ID card (BuscarCarteirinhaAluno).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Carteirinha virtual do aluno.
    /// </summary>
    public class CarteirinhaAluno
    {
        #region [ Propriedades ]

        public string CodBarras { get; set; }

        public byte Via { get; set; }

        public DateTime Validade { get; set; }

        public bool Ativa { get; set; }

        #endregion
    }
}
