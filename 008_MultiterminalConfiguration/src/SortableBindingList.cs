/*
 * Adds sorting and searching to a BindingList so a bound grid can sort by column. A sort reorders
 * the inner List in place with a PropertyComparer cached per property type. It then raises a Reset
 * change and calls the optional DisplayConnectionStatuses callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace MultiterminalConfiguration
{
    /// <summary>
    /// Makes the list sortable by click in the datagridview header
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SortableBindingList<T> : BindingList<T>
    {
        public delegate void DisplayStatusColorEvent();

        /// <summary>
        /// One comparer per property type. Properties of the same type share it, and it is pointed
        /// at the requested property before each sort.
        /// </summary>
        private readonly Dictionary<Type, PropertyComparer<T>> comparers;
        private bool isSorted;
        private ListSortDirection listSortDirection;
        private PropertyDescriptor propertyDescriptor;
        private PropertyComparer<T> comparer;

        public DisplayStatusColorEvent DisplayConnectionStatuses = null;

        /// <summary>
        /// Constructor for list binding with sorting features
        /// </summary>
        public SortableBindingList()
            : base(new List<T>())
        {
            comparers = new Dictionary<Type, PropertyComparer<T>>();
        }

        /// <summary>
        /// Constructor for list binding with sorting features
        /// </summary>
        /// <param name="enumeration">List of objects</param>
        public SortableBindingList(IEnumerable<T> enumeration)
            : base(new List<T>(enumeration))
        {
            comparers = new Dictionary<Type, PropertyComparer<T>>();
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return propertyDescriptor; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return listSortDirection; }
        }

        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // The cast holds because both constructors hand the base a List<T>.
            var items = (List<T>) Items;
           

            // A request in the same direction as the last sort is flipped, so repeated requests
            // alternate. The field starts as Ascending, its default value, so a first Ascending
            // request sorts descending.
            if (listSortDirection == direction)
            {
                if (listSortDirection == ListSortDirection.Ascending)
                    direction = ListSortDirection.Descending;
                else
                    direction = ListSortDirection.Ascending;
            }

            Type propertyType = property.PropertyType;

            if (!comparers.TryGetValue(propertyType, out comparer))
            {
                comparer = new PropertyComparer<T>(property, direction);
                comparers.Add(propertyType, comparer);
            }

            comparer.SetPropertyAndDirection(property, direction);
            items.Sort(comparer);

            propertyDescriptor = property;
            listSortDirection = direction;
            isSorted = true;

            // Reset tells bound controls to read every row again, since any item may have moved.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));

            // Called after the Reset, so the callback sees the new row order.
            if(DisplayConnectionStatuses != null)
                DisplayConnectionStatuses();
        }


        /// <summary>
        /// Only the sort state is reset; the items stay in their sorted order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            isSorted = false;
            propertyDescriptor = base.SortPropertyCore;
            listSortDirection = base.SortDirectionCore;

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }


        protected override int FindCore(PropertyDescriptor property, object key)
        {
            // Scans in order and returns the first matching index, or -1 when nothing matches.
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                var element = this[i];
                // A row whose value is null matches only a null key.
                if (object.Equals(property.GetValue(element), key))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Marks the list as sorted without reordering it. The stored direction decides whether the
        /// next ApplySortCore flips the requested direction.
        /// </summary>
        public void SetSortingDirection(ListSortDirection direction)
        {
            isSorted = true;
            listSortDirection = direction;
        }
    }
}
