namespace Valvobex.geom.hash
{
    public abstract class IIterator
    {
        /// <summary>
        /// 当前Key
        /// </summary>
        public object Key;

        /// <summary>
        /// 当前Value
        /// </summary>
        public object Value;

        /// <summary>
        /// 移动到下一个，成功能够返回true，否则返回false
        /// </summary>
        /// <returns>是否还有下一个</returns>
        public abstract bool MoveNext();
    }
}
