using System;
using System.Collections;
using System.Collections.Generic;

namespace DRAVOVIK.Controls.Listen
{
    /// <summary>
    /// Klasse einer nutzdefinierbaren Liste.
    /// </summary>
    public class DRAVOVIKListe
    {
        #region Events

        /// <summary>
        /// Delegatendeklaration eines Events auf Objekteebene.
        /// </summary>
        public delegate void ADD_REMOVE(object sender, object item);

        /// <summary>
        /// Delegatendeklaration eines Events auf Listeebene.
        /// </summary>
        public delegate void Change1(object sender);

        /// <summary>
        /// Event der beim Hinzufügen eines/mehrerer Objekte aufgerufen wird.
        /// </summary>
        public event ADD_REMOVE Event_ADD;

        /// <summary>
        /// Event bei jeder änderung der Liste.
        /// </summary>
        public event Change1 Event_Change;

        /// <summary>
        /// Event das beim Entfernen eines Objekte aufgerufen wird.
        /// </summary>
        public event ADD_REMOVE Event_Remove;

        #endregion


        #region Listenmethoden

        /// <summary>
        /// Listeninterestierung.
        /// </summary>
        private System.Collections.ArrayList list = new System.Collections.ArrayList();


        /// <summary>
        /// Fügt dieser Liste ein Element hinzu.
        /// </summary>
        /// <param name="value">Neues Element.</param>
        public virtual void Add(object value)
        {
            list.Add(value);
            // The list changes first, so Event_ADD and Event_Change handlers already see the new
            // element and the new Count.
            InvokeAdd(value);
        }

        /// <summary>
        /// Fügt eine Sammlung von Elementen zu dieser Liste hinzu.
        /// </summary>
        /// <param name="c">Sammlung von Elementen.</param>
        public virtual void AddRange(ICollection c)
        {
            list.AddRange(c);
            // The whole collection is passed as one item, not each element, so Event_ADD handlers
            // must expect either a single element or an ICollection.
            InvokeAdd(c);
        }

        /// <summary>
        /// Sucht intern nach einem Element.
        /// Die Suche gibt länge, wozu das Element hinzugefügt wird.
        /// </summary>
        /// <param name="value">Das Element.</param>
        /// <returns>Länge im Array, an der das Element hinzugefügt wird.</returns>
        public virtual int BinarySearch(Object value)
        {
            // The list must already be sorted. If the value is missing, the result is the bitwise
            // complement of the insertion index: searching 4 in [1, 3, 5] returns ~2 = -3.
            return list.BinarySearch(value);
        }

        /// <summary>
        /// Sucht intern nach einem Element.
        /// Die Suche gibt länge, wozu das Element hinzugefügt wird.
        /// </summary>
        /// <param name="value">Das Element.</param>
        /// <param name="comparer">Implementation einer bestimmten IComparer-Schnittstelle.</param>
        /// <returns>Länge im Array, an der das Element hinzugefügt wird.</returns>
        public virtual int BinarySearch(Object value, IComparer comparer)
        {
            return list.BinarySearch(value, comparer);
        }

        /// <summary>
        /// Sucht intern nach einem Element.
        /// Die Suche gibt länge, wozu das Element hinzugefügt wird.
        /// </summary>
        /// <param name="index">Länge im DRAVOVIKListe, worab die Suche beginnt.</param>
        /// <param name="count">Anzahl an elementen, die durchsucht werden sollen.</param>
        /// <param name="value">Das Element.</param>
        /// <param name="comparer">Implementation einer bestimmten IComparer-Schnittstelle.</param>
        /// <returns>Länge im Array, an der das Element hinzugefügt wird.</returns>
        public virtual int BinarySearch(int index, int count, object value, IComparer comparer)
        {
            return list.BinarySearch(index, count, value, comparer);
        }

        /// <summary>
        /// Löscht die ganze Liste.
        /// </summary>
        public virtual void Clear()
        {
            list.Clear();
            // Event_Remove gets null here, so handlers cannot tell which elements were removed.
            InvokeRemove(null);
        }

        /// <summary>
        /// Prüft ob ein bestimmtes Objekt in dieser Liste vorhanden ist.
        /// </summary>
        /// <param name="item">Das zu suchende Objekt.</param>
        /// <returns>Wenn true, dann besitzt diese Liste das gesuchte Objekt, wenn false besitzt diese Liste kein passendes Objekt.</returns>
        public virtual bool Contains(object item)
        {
            return list.Contains(item);
        }

        /// <summary>
        /// Kopiert alle Elemente dieser Liste in ein einfaches array.
        /// </summary>
        /// <param name="array">Kopiere in das array.</param>
        public virtual void CopyTo(Array array)
        {
            list.CopyTo(array);
        }

        /// <summary>
        /// Kopiert alle Elemente dieser Liste in ein einfaches array.
        /// </summary>
        /// <param name="array">Kopiere in das array.</param>
        /// <param name="arrayIndex">Kopiere ab der Länge im array.</param>
        public virtual void CopyTo(Array array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Kopiert alle Elemente dieser Liste in ein einfaches array.
        /// </summary>
        /// <param name="index">Kopiert ab der Länge von dieser Liste</param>
        /// <param name="array">Kopiert in das array.</param>
        /// <param name="arrayIndex">Kopiert ab der Länge im array.</param>
        /// <param name="count">Anzahl an Elemente, die kopiert werden sollen.</param>
        public virtual void CopyTo(int index, Array array, int arrayIndex, int count)
        {
            list.CopyTo(index, array, arrayIndex, count);
        }


        public virtual IEnumerator GetEnumerator()
        {
            // Changing the list while this enumerator is in use makes the next MoveNext throw
            // InvalidOperationException.
            return list.GetEnumerator();
        }

        public virtual IEnumerator GetEnumerator(int index, int count)
        {
            return list.GetEnumerator(index, count);
        }

        /// <summary>
        /// ArrayList.GetRange returns a view onto the same storage, so changes made through it
        /// raise none of this list's events.
        /// </summary>
        public virtual ArrayList GetRange(int index, int count)
        {
            return list.GetRange(index, count);
        }

        public virtual int IndexOf(object value)
        {
            return list.IndexOf(value);
        }

        public virtual int IndexOf(object value, int startIndex)
        {
            return list.IndexOf(value, startIndex);
        }

        public virtual int IndexOf(object value, int startIndex, int count)
        {
            return list.IndexOf(value, startIndex, count);
        }

        public virtual void Insert(int index, object value)
        {
            list.Insert(index, value);
            // Unlike AddRange, a single insert passes the element itself to Event_ADD.
            InvokeAdd(value);
        }
        #endregion

        public virtual void InsertRange(int index, System.Collections.ICollection c)
        {
            list.InsertRange(index, c);
            // As with AddRange, the whole collection goes to Event_ADD as one item.
            InvokeAdd(c);
        }

        #region Event aufruf

        /// <summary>
        /// Every add path ends here, so Event_ADD always fires before a single Event_Change.
        /// </summary>
        private void InvokeAdd(object obj)
        {
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException.
            if (Event_ADD != null)
            {
                Event_ADD(this, obj);
            }
            InvokeChange();
        }

        private void InvokeChange()
        {
            if (Event_Change != null)
            {
                Event_Change(this);
            }
        }

        /// <summary>
        /// Every remove path ends here, so Event_Remove always fires before a single Event_Change.
        /// </summary>
        private void InvokeRemove(object obj)
        {
            if (Event_Remove != null)
            {
                Event_Remove(this, obj);
            }
            InvokeChange();
        }

        #endregion

        public virtual int LastIndexOf(object value)
        {
            return list.LastIndexOf(value);
        }

        public virtual int LastIndexOf(object value, int startIndex)
        {
            return list.LastIndexOf(value, startIndex);
        }

        public virtual int LastIndexOf(object value, int startIndex, int count)
        {
            return list.LastIndexOf(value, startIndex, count);
        }

        public virtual void Remove(object obj)
        {
            list.Remove(obj);
            InvokeRemove(obj);
        }

        public virtual void RemoveAt(int index)
        {
            // The element is read before removal because afterwards the index points to the next
            // element. An out-of-range index throws here, before anything changes.
            object obj = list[index];
            list.RemoveAt(index);
            InvokeRemove(obj);
        }

        public virtual void RemoveRange(int index, int count)
        {
            list.RemoveRange(index, count);
            // As with Clear, null stands for several elements at once.
            InvokeRemove(null);
        }

        public virtual void Reverse()
        {
            list.Reverse();
            // Reordering keeps the same elements, so only Event_Change is raised.
            InvokeChange();
        }

        public virtual void Reverse(int index, int count)
        {
            list.Reverse(index, count);
            InvokeChange();
        }

        public virtual void SetRange(int index, ICollection c)
        {
            list.SetRange(index, c);
            InvokeChange();
        }

        public virtual void Sort()
        {
            list.Sort();
            InvokeChange();
        }

        public virtual void Sort(IComparer comparer)
        {
            list.Sort(comparer);
            InvokeChange();
        }

        public virtual void Sort(int index, int count, IComparer comparer)
        {
            list.Sort(index, count, comparer);
            InvokeChange();
        }

        public virtual object[] ToArray()
        {
            // This is a shallow copy: the array is new, but the elements are the same references.
            return list.ToArray();
        }

        public virtual Array ToArray(Type type)
        {
            return list.ToArray(type);
        }

        public override string ToString()
        {
            // ArrayList does not override ToString, so this yields the type name, not the
            // contents.
            return list.ToString();
        }

        public virtual void TrimToSize()
        {
            list.TrimToSize();
        }

        /// <summary>
        /// Setting a value below Count throws ArgumentOutOfRangeException.
        /// </summary>
        public int Capacity
        {
            get
            {
                return list.Capacity;
            }
            set
            {
                list.Capacity = value;
            }
        }

        public int Count
        {
            get
            {
                return list.Count;
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return list.IsFixedSize;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return list.IsReadOnly;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return list.IsSynchronized;
            }
        }

        public virtual object this[int index]
        {
            get
            {
                return list[index];
            }
            set
            {
                list[index] = value;
                // Replacing an element raises only Event_Change. Neither the old nor the new
                // element is reported through Event_Remove or Event_ADD.
                InvokeChange();
            }
        }

        public object SyncRoot
        {
            get
            {
                return list.SyncRoot;
            }
        }

    }
}
