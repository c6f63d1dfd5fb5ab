namespace SynoVex.Utility {

    using System;
    using System.Threading;

    /// <summary>
    /// A producer/consumer queue based on an internal circular array. Never uses memory beyond
    /// the intial capacity.
    /// </summary>
    public sealed class ArrayBlockingQueue<T> : IBlockingQueue<T>, IDisposable {

        #region instance fields

        private readonly T[] items;
        /// <summary>
        /// Manual-reset events mirror the state: notFull is set while count &lt; capacity, notEmpty
        /// while count &gt; 0. Both are changed only under the lock on items.
        /// </summary>
        private readonly EventWaitHandle notFullEvent;
        private readonly EventWaitHandle notEmptyEvent;

        private int enqueueIndex;
        private int dequeueIndex;
        /// <summary>
        /// volatile so Count can be read without taking the lock.
        /// </summary>
        private volatile int count;
        private volatile bool aborted;

        #endregion


        #region instance methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayBlockingQueue&lt;T&gt;"/> class with the specified capacity.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        public ArrayBlockingQueue(int capacity) {
            if (capacity <= 0) {
                throw new ArgumentOutOfRangeException("capacity", "must be >0");
            }
            this.items = new T[capacity];
            this.enqueueIndex = this.dequeueIndex = this.count = 0;
            this.notFullEvent = new ManualResetEvent(true);
            this.notEmptyEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// Adds an item to the queue. Blocks if the queue is full.
        /// </summary>
        /// <param name="t">The item.</param>
        /// <exception cref="QueueAbortedException">if the queue has been aborted.</exception>
        public void Enqueue(T t) {
            if (t == null) {
                throw new ArgumentNullException("t");
            }
            while (true) {
                // The wait happens outside the lock. One Set can wake several producers, so space
                // is rechecked under the lock and the losers loop back to wait.
                this.notFullEvent.WaitOne();
                // serialize access
                lock (this.items) {
                    // is the queue aborted?
                    if (this.aborted) {
                        // After Abort, Enqueue and Dequeue both throw, even while items remain.
                        throw new QueueAbortedException();
                    }
                    // is there space in the queue?
                    if (this.count < this.items.Length) {
                        // The index wraps at capacity, e.g. with capacity 3 it runs 0, 1, 2, 0.
                        this.items[this.enqueueIndex++] = t;
                        if (this.enqueueIndex == this.items.Length) {
                            this.enqueueIndex = 0;
                        }
                        // did we just fill the last space in the queue?
                        if (++this.count == this.items.Length) {
                            this.notFullEvent.Reset();
                        }
                        this.notEmptyEvent.Set();
                        break; // done
                    }
                }
            }
        }

        /// <summary>
        /// Gets the next item from the queue. Blocks if the queue is empty.
        /// </summary>
        /// <returns>The next item.</returns>
        /// <exception cref="QueueAbortedException">if the queue has been aborted.</exception>
        public T Dequeue() {
            while (true) {
                // note: WaitOne() will return instantly forever if aborted
                this.notEmptyEvent.WaitOne();
                lock (this.items) {
                    // is the queue aborted?
                    if (this.aborted) {
                        throw new QueueAbortedException();
                    }
                    // is there at least one item available?
                    if (this.count > 0) {

                        T result = this.items[this.dequeueIndex];
                        // Clearing the slot drops the queue's reference to the dequeued item.
                        this.items[this.dequeueIndex++] = default(T); // release item

                        if (this.dequeueIndex == this.items.Length) {
                            this.dequeueIndex = 0;
                        }
                        // did we just take the last item?
                        if (--this.count == 0) {
                            this.notEmptyEvent.Reset();
                        }
                        this.notFullEvent.Set();
                        return result; // done
                    }
                }
            }
        }

        /// <summary>
        /// Gets the number of items in the queue. This might change immediately.
        /// </summary>
        public int Count {
            get { return this.count; }
        }

        /// <summary>
        /// Aborts the queue by signaling all awaiting threads using events. Items are not released by this method.
        /// </summary>
        public void Abort() {
            // aborted is set before the events, so every waiter woken by them sees it under the
            // lock. The events stay set, so later waits return at once.
            lock (this.items) {
                this.aborted = true;
                this.notEmptyEvent.Set();
                this.notFullEvent.Set();
            }
        }

        #region IDisposable Members

        public void Dispose() {
            // All producers and consumers must be finished first; waiting on a closed event throws
            // ObjectDisposedException.
            this.notFullEvent.Close();
            this.notEmptyEvent.Close();
        }

        #endregion

        #endregion
    }

}
