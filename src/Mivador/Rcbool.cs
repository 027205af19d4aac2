/*
 * Integer counter read as a boolean: true while the count is above zero. Setting Value to true
 * adds one and setting it to false subtracts one, so true, true, false reads true (2, then 1).
 */
namespace Mivador
{
    public class Rcbool
    {
        public int Counter { get; protected set; }

        public bool Value
        {
            get
            {
                return Counter > 0;
            }
            set
            {
                Counter = Counter + (value ? 1 : -1);
            }
        }

        public Rcbool()
        {
        }

        public Rcbool(int initialCount)
        {
            Counter = initialCount;
        }

        static public implicit operator bool(Rcbool obj)
        {
            return obj.Value;
        }

        public void Reset()
        {
            Counter = 0;
        }

        public int IncreaseCount()
        {
            return ++Counter;
        }

        public int DecreaseCount()
        {
            return --Counter;
        }
    }
}
