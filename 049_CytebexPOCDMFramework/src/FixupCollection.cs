/*
 * An ObservableCollection that refuses duplicates and clears one item at a time.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cytebex.POC.DM.Framework
{
    public class FixupCollection<T>: ObservableCollection<T>
    {
        protected override void ClearItems()
        {
            // Removing items from a copy avoids changing the list while enumerating it. It also
            // raises one Remove event per item with OldItems set, whereas a base Clear raises a
            // single Reset with no OldItems, so ReportTemplateDO could not detach each filter.
            new List<T>(this).ForEach(t =>
            {
                base.Remove(t);
            });
        }

        protected override void InsertItem(int index, T item)
        {
            // Add also goes through here, so an item that is already present by Equals is skipped
            // and no event is raised.
            if (!Contains(item))
                base.InsertItem(index, item);
        }
    }
}
