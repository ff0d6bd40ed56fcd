/*
 * Doubly linked node that pairs a key with a value; Hash iterators read its deletion flag to skip
 * removed entries.
 */
namespace Valvobex.geom.hash
{
    public class KeyValueVO<T1, T2>
    {
        public bool isDelete;
        public T1 key;
        public T2 value;

        public KeyValueVO<T1, T2> prev;
        public KeyValueVO<T1, T2> next;

        public KeyValueVO(T1 key, T2 value)
        {
            this.key = key;
            this.value = value;
        }
    }
}
