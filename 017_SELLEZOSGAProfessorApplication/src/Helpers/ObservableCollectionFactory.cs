/*
 * Creates ObservableCollection instances of reference types, either empty or filled with an
 * existing sequence's items in enumeration order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.Helpers
{
    public class ObservableCollectionFactory
    {
        public static ObservableCollection<TType> Create<TType>() where TType : class
        {
            return new ObservableCollection<TType>();
        }

        public static ObservableCollection<TType> Create<TType>(IEnumerable<TType> collection) where TType : class
        {
            return new ObservableCollection<TType>(collection);
        }
    }
}
