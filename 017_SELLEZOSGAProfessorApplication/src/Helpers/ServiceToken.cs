/*
 * Holds one process-wide token string that any code can set or read; it is null until set.
 */
using SELLEZO.SGAProfessor.Application.IoC;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.Interface;

namespace SELLEZO.SGAProfessor.Application.Helpers
{
    public class ServiceToken
    {
        public static string Value { get; set; }
    }
}
