/*
 * Keeps two lists: completeList holds every item ever added, while the ArrayList base holds only
 * the items the filter lets through. The filter hides an item when the value of ExcludeByProperty
 * on it equals one of the excluded items. Changing the property or the excluded set rebuilds the
 * visible list from completeList and raises ListChanged events for the difference. The add,
 * remove, clear and indexer members update both lists and report changes by visible index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace PelmeRa
{
public class FilteringList : ArrayList, IBindingList
{
       /// <summary>
       /// Enumerates completeList, so hidden items are included.
       /// </summary>
       public IEnumerable<Object> Unfiltered => completeList.Cast<Object>();

       private PropertyDescriptor excludeByProperty;
       private Object[] excludedItems;

       public PropertyDescriptor ExcludeByProperty
       {
           get { return excludeByProperty; }
           set { excludeByProperty = value; ExcludeChanged(); }
       }

       public void ExcludeItems(object[] items)
       {
           // Copies the caller's array, so later changes to it do not change the filter; a null
           // argument throws.
           excludedItems = items.ToArray();
           ExcludeChanged();
       }

       private void ExcludeChanged()
       {
           // The old visible list is kept so the rebuilt list can be compared with it to decide
           // which events to raise.
           List<Object> oldList = this.Cast<Object>().ToList();

           // base.Clear and base.AddRange are used so completeList is left intact and no Reset
           // event is raised.
           base.Clear();

           base.AddRange(completeList.Cast<Object>().Where(isValidItem).ToArray());

           // Deletions are reported from the highest old index down, so each reported index is
           // still valid when a listener removes rows in order. Example: old [A,B,C], new [A,C]
           // gives ItemDeleted at 1.
           for (int i = oldList.Count - 1; i >= 0; i--)
           {
               if (this.IndexOf(oldList[i]) == -1)
                   ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, i));
           }
           // Only items absent from the old list count as added. Example: old [A,C], new [A,C,D]
           // gives ItemAdded at 2.
           for (int i = 0; i < Count; i++)
           {
               var idx = oldList.IndexOf(this[i]);
               if (idx != i && idx == -1)
                   ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, i));
           }
       }

       private bool matchKey(PropertyDescriptor property, object o, object key)
       {
           // Object.Equals treats two nulls as equal, so a null excluded item hides items whose
           // property value is null.
           return Object.Equals(property.GetValue(o), key);
       }

       private bool isValidItem(Object o)
       {
           // With no excluded items set, no item matches, so every item is visible.
           if (excludedItems == null)
           excludedItems = new Object[0];

           // With no property chosen, nothing is filtered out.
           if (excludeByProperty == null)
           return true;

           return ! excludedItems.Any(ex => matchKey(excludeByProperty, o, ex));
       }

       #region IBindingList
       public bool AllowEdit => false;
       public bool AllowNew => false;
       public bool AllowRemove => false;
       public bool IsSorted => false;

       public ListSortDirection SortDirection => throw new NotSupportedException();
       public PropertyDescriptor SortProperty => throw new NotSupportedException();

       public bool SupportsChangeNotification => true;

       public bool SupportsSearching => true;

       public bool SupportsSorting => false;

       public event ListChangedEventHandler ListChanged;

       public void AddIndex(PropertyDescriptor property)
       {
       }

       public object AddNew()
       {
              throw new NotSupportedException();
       }

       public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
       {
              throw new NotSupportedException();
       }

       /// <summary>
       /// Searches only visible items, and the result is an index into the visible list.
       /// </summary>
       public int Find(PropertyDescriptor property, object key)
       {
              for (int i = 0; i < this.Count; i++)
              {
                     if (matchKey(property, this[i], key))
                            return i;
              }
              return -1;
       }

       public void RemoveIndex(PropertyDescriptor property)
       {
       }

       public void RemoveSort()
       {
       }

       /// <summary>
       /// Each item goes through Add so that it also enters completeList and raises its own event.
       /// </summary>
       public void AddRange(ICollection c)
       {
              foreach (Object o in c)
              {
                     Add(o);
              }
       }

       private ArrayList completeList = new ArrayList();

       /// <summary>
       /// Returns -1 when the filter hides the item. The item is still kept in completeList and
       /// appears once the filter allows it.
       /// </summary>
       public new int Add(Object o)
       {
              int index = -1;
              completeList.Add(o);

              if (isValidItem(o) == true)
              {
                     index = base.Add(o);
              ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
              }

              return index;
       }

       public new void Remove(Object obj)
       {
              // The visible index is taken before removal so the event can report it. A hidden
              // item is removed from completeList only, and no event is raised.
              int index = IndexOf(obj);

              base.Remove(obj);
              completeList.Remove(obj);

              if (index >= 0)
              ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
       }

       public override void Clear()
       {
              base.Clear();
              completeList.Clear();
              // A single Reset event replaces per-item deletions.
              ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
       }

       public override void RemoveAt(int index)
       {
              // The index refers to the visible list. completeList.Remove drops the first equal
              // entry in that list.
              Object obj = this[index];

              completeList.Remove(obj);
              base.RemoveAt(index);

              ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
       }

       public override object this[int i]
       {
              get => base[i];
              set
              {
                     // Both lists are written, and a new value hidden by the filter leaves the
                     // visible list.
                     int ci = completeList.IndexOf(base[i]);
                     // If the old item is not found in completeList, only the visible list is
                     // changed.
                     if (ci >= 0)
                            completeList[ci] = value;
                     if (isValidItem(value))
                     {
                            base[i] = value;
                            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemChanged, i));
                     }
                     else
                     {
                            base.RemoveAt(i);
                            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, i));
                     }
              }
       }
       #endregion
}
}
