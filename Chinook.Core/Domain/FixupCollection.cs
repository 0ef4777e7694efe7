using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace Chinook.Core.Domain
{
    /// <summary>
    /// The class is used for relationship fix-up--to take care of identity resolution as well as add and remove tasks. 
    /// </summary>
    /// <remarks>
    /// This class is infrastructure, and not intended to be used directly from your code.
    /// </remarks>
    public class FixupCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Removes items one at a time instead of a single Reset, so handlers receive OldItems and
        /// can clear inverse references. A copy is iterated because the collection shrinks during
        /// the loop.
        /// </summary>
        protected override void ClearItems()
        {
            new List<T>(this).ForEach(t => this.Remove(t));
        }

        /// <summary>
        /// Duplicates are ignored silently, which lets both sides of a relationship call Add
        /// without adding the same item twice.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }
}
