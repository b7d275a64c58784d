/*
 * Contract pairing a Xamarin.Forms DataTemplate with a read-only Type and a settable IsDefault
 * flag.
 */
using System;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public interface IDataTemplateWrapper
    {
        bool IsDefault { get; set; }
        DataTemplate WrappedTemplate { get; set; }
        Type Type { get; }
    }
}
