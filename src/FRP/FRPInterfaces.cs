/*
 * Event-stream interfaces: a disposable sink that fires or holds values, a stream that takes
 * subscribers and merges with another, and a type exposing a stream named destObs.
 */
namespace FRP
{
    public interface IDestroyObservable
    {
        IEventStream<FP.Dummy> destObs { get; }
    }

    public interface IEventStreamSink<T> : System.IDisposable
    {
        void Fire(T arg);

        void Fire();

        void Hold(T arg);

        void Dispose();
    }

    public interface IEventStream<T>
    {
        System.Action Subscribe(System.Action<T, bool> onFire);

        System.Action SubscribeAndFire(System.Action<T, bool> onFire);

        IEventStream<T> Merge(IEventStream<T> other);

        bool isOpen();
    }
}
