// Stand-in for the institution's web APIs: the routes that part 022's teacher services call, on
// every API path they name (see ProfessorAcesso), from Dados/professor.json; the SAS sign-in
// (SasRotas) serves the teacher login.
using System;
using Microsoft.AspNetCore.Builder;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas do aplicativo do professor: prepara as datas da semente e mapeia cada grupo de rotas.
    /// </summary>
    public static class ProfessorRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Nome da área (Dados/professor.json).
        /// </summary>
        public const string AREA = "professor";

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas do professor; as datas da semente são contadas a partir de hoje (relógio da máquina).
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            lock (dados.Trava)
            {
                dados.Professor.Preparar(DateTime.Today);
            }

            ProfessorNotaRotas.Mapear(app, dados);
            ProfessorPerfilRotas.Mapear(app, dados);
            ProfessorFrequenciaRotas.Mapear(app, dados);
        }

        #endregion
    }
}
