/*
 * Declares a generic queue contract with enqueue, dequeue, count and abort operations.
 */
namespace SynoVex.Utility
{
    public interface IBlockingQueue<T>
    {
        void Enqueue(T t);
        T Dequeue();
        int Count { get; }
        void Abort();
    }
}
