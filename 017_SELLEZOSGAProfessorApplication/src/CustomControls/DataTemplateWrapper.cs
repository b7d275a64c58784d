/*
 * Pairs a DataTemplate with the CLR type given by the generic argument and carries a default flag.
 * DataTemplateCollection holds such pairs of different types through IDataTemplateWrapper as an
 * observable list.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    /// <summary>
    /// Content placed inside this element in XAML is assigned to WrappedTemplate.
    /// </summary>
    [ContentProperty("WrappedTemplate")]
    public class DataTemplateWrapper<T> : BindableObject, IDataTemplateWrapper
    {
        public static readonly BindableProperty WrappedTemplateProperty =
        BindableProperty.Create("WrappedTemplate", typeof(DataTemplate), typeof(DataTemplateWrapper<T>), default(DataTemplate));

        public static readonly BindableProperty IsDefaultProperty = BindableProperty.Create("IsDefault", typeof(bool), typeof(DataTemplateWrapper<T>), false);

        public bool IsDefault
        {
            get { return (bool)GetValue(IsDefaultProperty); }
            set { SetValue(IsDefaultProperty, value); }
        }

        public DataTemplate WrappedTemplate
        {
            get { return (DataTemplate)GetValue(WrappedTemplateProperty); }
            set { SetValue(WrappedTemplateProperty, value); }
        }

        /// <summary>
        /// Reports the generic argument itself, so DataTemplateWrapper&lt;string&gt; answers
        /// typeof(string).
        /// </summary>
        public Type Type
        {
            get { return typeof(T); }
        }
    }

    public class DataTemplateCollection : ObservableCollection<IDataTemplateWrapper>
    {
        public DataTemplateCollection()
        {

        }
    }
}
