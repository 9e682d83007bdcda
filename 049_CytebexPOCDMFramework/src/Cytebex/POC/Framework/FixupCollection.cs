/*
 * An observable collection that silently skips inserting an item it already contains.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace Cytebex.POC.Framework
{
    public class FixupCollection<T> : ObservableCollection<T>
    {
        protected override void ClearItems()
        {
            // The loop runs over a copy because Remove alters the collection, and each removal
            // raises its own notification.
            new List<T>(this).ForEach(t => Remove(t));
        }

        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }
}
