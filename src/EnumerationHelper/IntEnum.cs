/*
 * Lists a struct type's values and maps each to an index.
 */
namespace EnumerationHelper
{
    public interface IntEnum<T> where T : struct
    {
        T[] getEnums();
        int getIndex(T e);
     }
}
