/*
 * Compares two items by one property read through a PropertyDescriptor. It uses the default
 * comparer for that property's type and flips the sign for descending order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace MultiterminalConfiguration
{
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly IComparer comparer;
        private PropertyDescriptor propertyDescriptor;
        private int reverse;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            propertyDescriptor = property;
            // Comparer<T>.Default is fetched by reflection because the property type is known only
            // at run time. Its non-generic IComparer form accepts the boxed values.
            Type comparerForPropertyType = typeof (Comparer<>).MakeGenericType(property.PropertyType);
            comparer =
                (IComparer) comparerForPropertyType.InvokeMember("Default",
                    BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.Public, null, null, null);
            SetListSortDirection(direction);
        }

        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            // reverse is 1 or -1. For example, values 3 and 5 give -1 when ascending and 1 when
            // descending.
            return reverse*comparer.Compare(propertyDescriptor.GetValue(x), propertyDescriptor.GetValue(y));
        }

        #endregion

        private void SetPropertyDescriptor(PropertyDescriptor descriptor)
        {
            propertyDescriptor = descriptor;
        }

        private void SetListSortDirection(ListSortDirection direction)
        {
            reverse = direction == ListSortDirection.Ascending ? 1 : -1;
        }

        /// <summary>
        /// Lets a cached instance be reused for another property. The inner comparer stays the one
        /// built for the constructor's property type.
        /// </summary>
        public void SetPropertyAndDirection(PropertyDescriptor descriptor, ListSortDirection direction)
        {
            SetPropertyDescriptor(descriptor);
            SetListSortDirection(direction);
        }
    }
}
