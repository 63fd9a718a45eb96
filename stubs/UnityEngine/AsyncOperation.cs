// Stand-in for Unity's AsyncOperation: an operation that is already done when returned.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        public AsyncOperation()
        {
            isDone = true;
        }
    }
}
