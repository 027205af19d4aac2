using System.Collections.Generic;

namespace Mivador {
    /// <summary>
    /// Extensions for LinkedList<T> type
    /// </summary>
    public static class LinkedListExtensions {
        /// <summary>
        /// <para>Remove specified node and all of its successor nodes</para>
        /// <para>Return true if remove successful; false if list does not contain the specified node or error appears</para>
        /// </summary>
        public static bool RemoveNodeAndAllSuccessor<T>(this LinkedList<T> list, T valueDeleted) {
            // Find returns the first node holding the value, so trimming starts at its first
            // occurrence; a null list yields a null node and false.
            return Internal_RemoveNodeAndAllSuccessor(
                list, list?.Find(valueDeleted));
        }

        /// <summary>
        /// <para>Remove specified node and all of its successor nodes</para>
        /// <para>Return true if remove successful; false if list does not contain the specified node or error appears</para>
        /// </summary>
        public static bool RemoveNodeAndAllSuccessor<T>(this LinkedList<T> list, LinkedListNode<T> nodeDeleted) {
            return Internal_RemoveNodeAndAllSuccessor(
                list, nodeDeleted);
        }

        private static bool Internal_RemoveNodeAndAllSuccessor<T>(LinkedList<T> list, LinkedListNode<T> nodeDeleted) {
            // A node belonging to another list is rejected, since removing from this list would
            // never reach it and would empty the list.
            if (null == nodeDeleted || null == list || list != nodeDeleted.List) {
                return false;
            }
            LinkedListNode<T> nodeLast = null;
            // Removes from the tail backwards until the target node itself has been removed; the
            // Count check stops the loop once the list is empty.
            do {
                nodeLast = list.Last;
                list.RemoveLast();
            } while (list.Count > 0 && nodeDeleted != nodeLast);
            return true;
        }
    }
}
