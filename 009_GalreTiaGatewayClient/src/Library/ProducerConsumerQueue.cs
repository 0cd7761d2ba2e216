/*
 * Runs queued actions on a fixed set of worker threads that are started in the constructor. Each
 * worker loops in Consume, waiting on the shared lock until Enqueue adds an item and pulses, then
 * runs that item outside the lock. A null item tells one worker to return. Close sends one null
 * per worker, and Dispose calls Close(true).
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client.Library
{
    class ProducerConsumerQueue : IDisposable
    {
        Thread[] _consumers;
        private readonly object _locker = new object();
        Queue<Action> _q = new Queue<Action>();

        public ProducerConsumerQueue(int maxnumberofthreads)
        {
            _consumers = new Thread[maxnumberofthreads];
            for (int i = 0; i < maxnumberofthreads; i++)
            {
                (_consumers[i] = new Thread(Consume)).Start();
            }
        }
        public void Close(bool waitforworkers)
        {
            // Each null ends exactly one worker, so one null per thread stops them all. Items
            // queued before these nulls still run first, because the queue is first-in first-out.
            foreach (Thread worker in _consumers) Enqueue(null);
            if (waitforworkers)
                foreach(Thread worker in _consumers)
                    worker.Join();
        }
        public void Enqueue(Action item)
        {
            lock(_locker)
            {
                _q.Enqueue(item);
                // Pulse wakes a single waiting worker, which is enough because only one item was
                // added.
                Monitor.Pulse(_locker);
            }
        }

        void Consume()
        {
            while(true)
            {
                Action item;
                // The wait sits in a while loop because a woken worker must check the count again:
                // another worker may already have taken the item.
                lock(_locker)
                {
                    while (_q.Count == 0) Monitor.Wait (_locker);
                    item = _q.Dequeue ();
                }

                // A null item also ends the worker if it was passed to Enqueue directly, and not
                // only when it comes from Close.
                if (item == null) return;
                item ();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Close(true);
        }
    }
}
