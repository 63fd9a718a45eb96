using System;

namespace EnumerationHelper
{
    /// <summary>
    /// An enum's values as Enum.GetValues lists them (by value); the index of a value is its place in that list.
    /// </summary>
    public class DefaultIntEnum<E> : IntEnum<E> where E : struct
    {
        public static readonly DefaultIntEnum<E> instance = new DefaultIntEnum<E>();

        private readonly E[] enums = (E[])Enum.GetValues(typeof(E));

        public E[] getEnums()
        {
            return enums;
        }

        public int getIndex(E e)
        {
            return Array.IndexOf(enums, e);
        }
    }
}
