/*
 * Interleaved hands back tasks that complete in the order the inputs finish, not the order they
 * were given, by letting each input's continuation fill the next free completion source. PumpAsync
 * copies data through caller-supplied read and write delegates, switching between two buffers so
 * that each read overlaps the previous write.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SynoVex.Utility.Async
{
    public static class AsyncUtils
    {
        /// <summary>
        /// Based on http://blogs.msdn.com/b/pfxteam/archive/2012/08/02/processing-tasks-as-they-complete.aspx, question raised.
        /// </summary>
        public static IEnumerable<Task<T>> Interleaved<T>(IEnumerable<Task<T>> tasks)
        {
            var inputTasks = tasks.ToList();

            // There is one completion source per input. Starting the index at -1 makes the first
            // Interlocked.Increment return 0, so the first input to finish fills slot 0, the
            // second fills slot 1, and so on.
            var newTaskCompletionSources = Enumerable.Range(0, inputTasks.Count).Select(_ => new TaskCompletionSource<T>()).ToList();
            var nextTaskIndex = -1;
            
            foreach (var completed in inputTasks)
            {
                completed.ContinueWith((Task<T> completed_) =>
                {
                    var ncts = newTaskCompletionSources[Interlocked.Increment(ref nextTaskIndex)];
                    // A fault passes on every inner exception, so awaiting the returned task shows
                    // the same exceptions as the source task.
                    if (completed_.IsFaulted) ncts.TrySetException(completed_.Exception.InnerExceptions);
                    else if (completed_.IsCanceled) ncts.TrySetCanceled();
                    else ncts.TrySetResult(completed_.Result);
                },
                CancellationToken.None,
                TaskContinuationOptions.ExecuteSynchronously,
                TaskScheduler.Default);
            }
            // The sources already exist, so enumerating this sequence more than once yields the
            // same tasks each time.
            return newTaskCompletionSources.Select(source => source.Task);
        }

        /// <summary>
        /// Based on http://www.nullskull.com/articles/20121009.asp.
        /// </summary>
        public static Task PumpAsync(System.Func<byte[], Task<int>> readAsyncFunc, System.Func<byte[], int, Task> writeAsyncFunc, int bufferSize = 1024*1024)
        {
            // Both buffers are allocated once per call and reused for the whole copy. The default
            // size is 1 MiB each.
            var buffer1 = new byte[bufferSize];
            var buffer2 = new byte[bufferSize];
            return PumpAsync(readAsyncFunc, writeAsyncFunc, buffer1, buffer2);
        }

        public static async Task PumpAsync(System.Func<byte[], Task<int>> readAsyncFunc, 
            System.Func<byte[], int, Task> writeAsyncFunc, byte[] buffer1, byte[] buffer2)
        {
            var buffers = new byte[][] { buffer1, buffer2 };
            var iReading = 0;
            Task writeTask = null;
            while (true)
            {
                // The next read starts before the previous write is awaited, so reading into one
                // buffer overlaps writing from the other. That write is awaited before its buffer
                // can be read into again.
                var readTask = readAsyncFunc(buffers[iReading]);

                if( writeTask != null ) await writeTask;

                var count = await readTask;
                // When a read returns zero, the last write has already been awaited just above, so
                // nothing is left running.
                if (count == 0) break; // end of stream

                if (count < 0) throw new System.InvalidOperationException(string.Format("{0} returned {1}", "readAsyncFunc", count));

                writeTask = writeAsyncFunc( buffers[iReading], count);

                // Switches between buffer 0 and buffer 1.
                iReading = 1 - iReading;
            }
        }
    }
}
