/*
 * Exception for a data template that inflates to something other than a View or ViewCell; its
 * message names the received type and the calling member.
 */
using System;
using System.Runtime.CompilerServices;

namespace SELLEZO.SGAProfessor.Application.CustomControls.Exceptions
{
    public class InvalidVisualObjectException : Exception
    {
        InvalidVisualObjectException()
        {

        }

        /// <summary>
        /// When no name is passed, CallerMemberName fills it with the invoking member.
        /// </summary>
        public InvalidVisualObjectException(Type inflatedtype, [CallerMemberName]string name = null) : base(
            $"Invalid template inflated in {name}. Datatemplates must inflate to Xamarin.Forms.View(and subclasses) or a Xamarin.Forms.ViewCell(or subclasses).\nActual Type received: [{inflatedtype.Name}]")
        {

        }

        public Type InflatedType { get; set; }

        public string MemberName { get; set; }
    }
}
