namespace PrintControl.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// A list of items shared between threads
    /// </summary>
    public class SafeQueue<T>
    {
        private readonly List<T> items = new List<T>();

        /// <summary>
        /// Puts the item in the queue; false when it is there already
        /// </summary>
        public bool TryAdd(T item)
        {
            lock (items)
            {
                if (items.Contains(item))
                {
                    return false;
                }
                items.Add(item);
                return true;
            }
        }

        /// <summary>
        /// Takes the item out of the queue
        /// </summary>
        public void Remove(T item)
        {
            lock (items)
            {
                items.Remove(item);
            }
        }
    }
}
