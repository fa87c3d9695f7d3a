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
        /// True when the item is in the queue
        /// </summary>
        public bool Exists(T item)
        {
            lock (items)
            {
                return items.Contains(item);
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
