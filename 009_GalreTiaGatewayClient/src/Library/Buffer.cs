/*
 * Coalesces items passed to Enqueue so that only the newest waiting item reaches the delegate and
 * older waiting items are dropped. Work runs on the thread that called Enqueue. An Enqueue that
 * arrives while a pass is running only adds its item and returns. After each pass, the private
 * ItemProcessed event checks the list again and starts another pass if items arrived in the
 * meantime.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client.Library
{
    internal class Buffer<T> where T : ICloneable
    {
        private object _bufferlock = new object();
        private Action<T> _del;
        /// <summary>
        /// Holds items not yet processed. It is cleared on every pass, so it only grows by the
        /// Enqueue calls that land while one delegate call is running.
        /// </summary>
        private List<T> _buffereditems;
        private bool _processing;

        public Buffer(Action<T> del)
        {
            _del = del; // del gets called to process the last item buffered
            _buffereditems = new List<T>();
            ItemProcessed += Buffer_ItemProcessed;
        }

        public void Enqueue(T item)
        {
            lock (_bufferlock)
            {
                _buffereditems.Add(item);
            }

                TryProcessWork();
        }

        private void ProcessWork(object o)
        {
        }

        private void TryProcessWork()
        {
            // The _processing flag is read and set under the lock, so only one pass runs at a time.
            bool start;
            lock (_bufferlock)
            {
                start = !_processing;
                _processing = true;
            }

            if (start)
            {
                try
                {

                    T itm = default(T);
                    lock (_bufferlock)
                    {
                        if (_buffereditems.Count > 0)
                        {
                            // Example: if A, B and C are waiting, the delegate gets C once, and A
                            // and B are discarded.
                            itm = _buffereditems[_buffereditems.Count - 1];
                            _buffereditems.Clear();
                        }
                    }

                    if (itm != null)
                    {
                        _del(itm);
                    }

                }
                catch
                {
                    throw;
                }
                finally
                {
                    lock (_bufferlock)
                    {
                        _processing = false;
                    }
                }

                // Reached only when the delegate returned normally. After an exception, waiting
                // items stay in the list until the next Enqueue. Each follow-up pass runs nested
                // inside this call.
                OnItemProcessed();
            }
        }

        private event EventHandler ItemProcessed;

        protected void OnItemProcessed()
        {
            ItemProcessed?.Invoke(null, null);
        }

        private void Buffer_ItemProcessed(object sender, EventArgs e)
        {
            bool itemsleft = false;
            lock (_bufferlock)
            {
                itemsleft = _buffereditems.Count > 0;
            }

            if (itemsleft)
            {
                TryProcessWork();
            }
        }


    }
}
