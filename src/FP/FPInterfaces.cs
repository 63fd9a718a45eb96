/*
 * A deferred value yielding a result or exception, and a combinable type with a unit.
 */
namespace FP
{
    public interface Lazy<T>
    {
        T Value { get; }

        Either<T, System.Exception> eval { get; }

        void WaitForEval(System.Action<Either<T, System.Exception>> onFinished);
    }

    public interface SemiGroup<T>
    {
        T UNIT { get; }

        T Combine(T a, T b);
    }
}
