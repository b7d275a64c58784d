/*
 * Keeps a process-wide, untyped context object that one part of the app sets and others read back.
 */
namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public class ApplicationHelper
    {
        public static object Context { get; set; }
    }
}
