/*
 * Wraps a private ArrayList and forwards most of its members, adding change notification to the
 * ones that modify it. Add-type calls raise Event_ADD and remove-type calls raise Event_Remove,
 * and both then raise Event_Change. Reordering calls and index assignment raise only Event_Change.
 * Every event fires after the inner list has been changed, so handlers already see the new
 * contents. Read-only members such as searches, copies and enumeration pass straight through
 * without events.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace GaltaVan
{
    public class DRAVOVIKListe
    {
        #region new

        #region ereignisse

        /// <summary>
        /// The only storage; all members below delegate to it.
        /// </summary>
        private ArrayList list = new ArrayList();

        #region delegates

        /// <summary>
        /// Signature shared by Event_ADD and Event_Remove. The item is the affected element, the
        /// whole collection for AddRange and InsertRange, or null for Clear and RemoveRange.
        /// </summary>
        public delegate void ADD_REMOVE(object sender, object item);

        public delegate void Change1(object sender);

        #endregion delegates

        #endregion ereignisse

        #region Externe Ereignisse

        public event ADD_REMOVE Event_ADD;

        public event Change1 Event_Change;

        public event ADD_REMOVE Event_Remove;
        #endregion externe Ereignisse

        #region interne Ereignisse

        /// <summary>
        /// Raises Event_ADD first and Event_Change second, so change handlers run after the
        /// add-specific handlers.
        /// </summary>
        private void InvokeAdd(object obj)
        {
            if (Event_ADD != null)
            {
                Event_ADD(this, obj);
            }
            InvokeChange();
        }

        private void InvokeChange()
        {
            if (Event_Change != null)
                Event_Change(this);
        }

        /// <summary>
        /// Uses the same order as InvokeAdd: Event_Remove before Event_Change.
        /// </summary>
        private void InvokeRemove(object obj)
        {
            if (Event_Remove != null)
            {
                Event_Remove(this, obj);
            }
            InvokeChange();
        }
        #endregion interne Ereignisse

        #endregion new

        #region Implementationen

        #region IList Member

        public virtual void Add(object value)
        {
            this.list.Add(value);
            // The event is raised after the element is stored, so a handler calling Count or
            // IndexOf already sees it.
            InvokeAdd(value);
        }

        public virtual void Clear()
        {
            this.list.Clear();
            // Clear reports null instead of the removed elements, so a handler cannot tell which
            // items left and must treat the list as rebuilt.
            InvokeRemove(null);
        }

        public virtual bool Contains(object item)
        {
            return this.list.Contains(item);
        }

        public virtual int IndexOf(object value)
        {
            return this.list.IndexOf(value);
        }

        public virtual void Insert(int index, object value)
        {
            this.list.Insert(index, value);
            InvokeAdd(value);
        }

        public bool IsFixedSize
        {
            get { return this.list.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return this.list.IsReadOnly; }
        }

        public virtual void Remove(object obj)
        {
            this.list.Remove(obj);
            // Event_Remove is raised after the call whether or not obj was in the list.
            InvokeRemove(obj);
        }

        public virtual void RemoveAt(int index)
        {
            // The element is read before removal so the event can carry it. An invalid index
            // throws here, before anything is removed or raised.
            object wert = this.list[index];
            this.list.RemoveAt(index);
            InvokeRemove(wert);
        }

        public virtual object this[int index]
        {
            get
            {
                return this.list[index];
            }
            // Replacing an element raises only Event_Change; neither Event_Remove for the old
            // value nor Event_ADD for the new one fires.
            set
            {
                this.list[index] = value;
                InvokeChange();
            }
        }

        #endregion

        #region ICollection Member

        public int Count
        {
            get { return this.list.Count; }
        }

        public bool IsSynchronized
        {
            get { return this.list.IsSynchronized; }
        }

        public virtual void CopyTo(System.Array array)
        {
            this.list.CopyTo(array);
        }

        public object SyncRoot
        {
            get { return this.list.SyncRoot; }
        }

        #endregion

        #region IEnumerable Member

        /// <summary>
        /// The enumerator comes from the inner ArrayList, which throws on MoveNext if any modifying
        /// member above changes the list during enumeration.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        #endregion

        #region IList (nicht in IList enthalten, nur in ArrayList)

        /// <summary>
        /// ArrayList.BinarySearch gives a meaningful index only if the list is sorted under the
        /// same ordering, for example after Sort(). A value that is not found returns a negative
        /// number.
        /// </summary>
        public virtual int BinarySearch(object value)
        {
            return this.list.BinarySearch(value);
        }

        public virtual int BinarySearch(object value, System.Collections.IComparer comparer)
        {
            return this.list.BinarySearch(value, comparer);
        }

        public virtual int BinarySearch(int index, int count, object value, System.Collections.IComparer comparer)
        {
            return this.list.BinarySearch(index, count, value, comparer);
        }

        /// <summary>
        /// ArrayList.GetRange returns a view onto the inner list, not a copy. Changes made through
        /// the returned list therefore raise none of this class's events.
        /// </summary>
        public virtual System.Collections.ArrayList GetRange(int index, int count)
        {
            return this.list.GetRange(index, count);
        }

        public virtual int IndexOf(object value, int startIndex)
        {
            return this.list.IndexOf(value, startIndex);
        }

        public virtual int IndexOf(object value, int startIndex, int count)
        {
            return this.list.IndexOf(value, startIndex, count);
        }

        public virtual int LastIndexOf(object value)
        {
            return this.list.LastIndexOf(value);
        }

        public virtual int LastIndexOf(object value, int startIndex)
        {
            return this.list.LastIndexOf(value, startIndex);
        }

        public virtual int LastIndexOf(object value, int startIndex, int count)
        {
            return this.list.LastIndexOf(value, startIndex, count);
        }

        public virtual object[] ToArray()
        {
            return this.list.ToArray();
        }

        public virtual System.Array ToArray(Type type)
        {
            return this.list.ToArray(type);
        }
        #endregion IList (nicht in IList enthalten, nur in ArrayList)

        #region Object
        /// <summary>
        /// ArrayList does not override ToString, so this returns its type name rather than the
        /// elements.
        /// </summary>
        public override string ToString()
        {
            return this.list.ToString();
        }
        #endregion Object

        #region ICollection (nicht in ICollection enthalten)

        public virtual void CopyTo(System.Array array, int arrayIndex)
        {
            this.list.CopyTo(array, arrayIndex);
        }

        public virtual void CopyTo(int index, System.Array array, int arrayIndex, int count)
        {
            this.list.CopyTo(index, array, arrayIndex, count);
        }

        #endregion ICollection (nicht in ICollection enthalten)

        #region ArrayList

        #region Reserv (nicht in ArrayList enthalten)

        public virtual void AddRange(System.Collections.ICollection c)
        {
            this.list.AddRange(c);
            // Event_ADD receives the whole collection c as its item, not each element, so a
            // handler expecting single elements must check for ICollection.
            InvokeAdd(c);
        }

        public int Capacity
        {
            get { return this.list.Capacity; }
            set { this.list.Capacity = value; }
        }

        public virtual System.Collections.IEnumerator GetEnumerator(int index, int count)
        {
            return this.list.GetEnumerator(index, count);
        }

        public virtual void InsertRange(int index, System.Collections.ICollection c)
        {
            this.list.InsertRange(index, c);
            InvokeAdd(c);
        }

        public virtual void RemoveRange(int index, int count)
        {
            this.list.RemoveRange(index, count);
            // Like Clear, this reports null as the removed item.
            InvokeRemove(null);
        }

        public virtual void Reverse()
        {
            this.list.Reverse();
            InvokeChange();
        }

        public virtual void Reverse(int index, int count)
        {
            this.list.Reverse(index, count);
            InvokeChange();
        }

        public virtual void SetRange(int index, System.Collections.ICollection c)
        {
            this.list.SetRange(index, c);
        }

        public virtual void Sort()
        {
            this.list.Sort();
            // Sorting and reversing only reorder the elements, so only Event_Change is raised.
            InvokeChange();
        }

        public virtual void Sort(System.Collections.IComparer comparer)
        {
            this.list.Sort(comparer);
            InvokeChange();
        }

        public virtual void Sort(int index, int count, System.Collections.IComparer comparer)
        {
            this.list.Sort(index, count, comparer);
            InvokeChange();
        }

        public virtual void TrimToSize()
        {
            this.list.TrimToSize();
        }
        #endregion Reserv (nicht in ArrayList enthalten)

        #endregion ArrayList

        #endregion Implementationen
  }

}
