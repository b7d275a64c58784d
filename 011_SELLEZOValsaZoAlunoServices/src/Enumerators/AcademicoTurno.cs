/*
 * Academic shifts numbered from 1, running from Manha at 1 to TardeNoite at 6.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.Enumerators
{
    public enum AcademicoTurno
    {
        Manha = 1,
        Tarde,
        Noite,
        Diurno,
        Virtual,
        TardeNoite
    }
}
