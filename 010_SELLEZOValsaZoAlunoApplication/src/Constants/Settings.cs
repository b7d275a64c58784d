/*
 * Builds the log origin label: a non-empty Origem other than "1" is parsed as an OrigemEnum and
 * gives "LatoSensu:<member>", and any other case gives "Aluno " with a trailing space.
 */
using System;
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Application.Constants
{
    public class Settings
    {
        public static string ApplicationLog
        {
            get
            {
                if (!string.IsNullOrEmpty(ApplicationAlunoProperties.Origem))
                {
                    if (ApplicationAlunoProperties.Origem != 1.ToString())
                    {
                        // Enum.Parse throws if Origem is neither a member name nor a number.
                        object aux = Enum.Parse(typeof(OrigemEnum), ApplicationAlunoProperties.Origem);

                        return $"{"LatoSensu"}:{aux.ToString()}";
                    }
                }

                return $"{nameof(OrigemEnum.Aluno)} ";
            }
        }
    }
}
