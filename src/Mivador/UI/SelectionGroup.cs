/*
 * Tracks one selected index from 0 to Max-1 and raises OnChanged when it changes; Move steps the
 * index and either wraps or clamps it, by the mode fixed at construction.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.UI
{
    public class SelectionGroup
    {
        public enum SelectionMode
        {
            Cyclic,
            Clamp,
        }

        public event System.Action<int> OnChanged;
        /// <summary>
        /// -1 means nothing is selected yet, so Move(1) from the start selects 0.
        /// </summary>
        public int Cur { get; private set; } = -1;

        public int Max { get; set; }

        private readonly SelectionMode mode;

        public SelectionGroup(SelectionMode m = SelectionMode.Cyclic)
        {
            this.mode = m;
        }

        ~SelectionGroup()
        {
            this.OnChanged = null;
        }

        /// <summary>
        /// Drops every OnChanged subscriber but keeps Cur, which may now lie outside the new size.
        /// </summary>
        public void Reset(int size)
        {
            this.Max = size;
            this.OnChanged = null;
        }

        public void Move(int delta)
        {
            var index = this.Cur + delta;

            switch (this.mode)
            {
            case SelectionMode.Cyclic:
                // Overshoot jumps to the far end rather than wrapping by remainder: Max 5, Cur 4,
                // Move(3) gives 7 and selects 0.
                if (index >= this.Max)      index = 0;
                else if (index < 0)         index = this.Max - 1;
                break;

            case SelectionMode.Clamp:
                index = Mathf.Clamp(index, 0, this.Max - 1);
                break;
            }

            this.Select(index);
        }

        public void Select(int index)
        {
            if (index < 0 || index >= Max)
            {
                return;
            }

            if (this.Cur != index)
            {
                this.Cur = index;
                this.OnChanged?.Invoke(index);
            }
        }

        public IEnumerator CoSelect(int index = 0)
        {
            // Yields once first, so under a Unity coroutine the selection lands a frame later.
            yield return null;
            this.Select(index);
        }
    }
}
