// Stand-in for Android's main Looper (Android.OS.Looper and its MessageQueue): the UI thread.
// One thread runs posted work in order under its own SynchronizationContext, so awaits on it
// come back to it; idle handlers run each time its queue empties, as MessageQueue.IdleHandler.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper
    {
        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<Action> idleHandlers = new List<Action>();
        readonly Thread thread;
        bool busy;
        bool idleDone;
        bool quitting;
        long activity;

        public static Looper MainLooper { get; private set; }

        Looper()
        {
            thread = new Thread(Loop) { Name = "main", IsBackground = true };
        }

        /// <summary>
        /// Starts a new UI thread and makes it the main looper.
        /// </summary>
        public static Looper PrepareMainLooper()
        {
            var looper = new Looper();
            MainLooper = looper;
            looper.thread.Start();
            return looper;
        }

        public bool IsCurrentThread => Thread.CurrentThread == thread;

        /// <summary>
        /// Nothing queued and nothing running.
        /// </summary>
        public bool IsIdle
        {
            get { lock (gate) return queue.Count == 0 && !busy; }
        }

        /// <summary>
        /// Counts every post and every run, so a caller can tell whether the thread did anything.
        /// </summary>
        public long Activity
        {
            get { lock (gate) return activity; }
        }

        public void Post(Action action)
        {
            lock (gate)
            {
                queue.Enqueue(action);
                activity++;
                Monitor.Pulse(gate);
            }
        }

        public void AddIdleHandler(Action handler)
        {
            lock (gate) idleHandlers.Add(handler);
        }

        public void RemoveIdleHandler(Action handler)
        {
            lock (gate) idleHandlers.Remove(handler);
        }

        /// <summary>
        /// Runs the function on the UI thread and waits for its result.
        /// </summary>
        public T Invoke<T>(Func<T> function)
        {
            if (IsCurrentThread)
                return function();

            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = function(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        public void Invoke(Action action)
        {
            Invoke<object>(() => { action(); return null; });
        }

        public void Quit()
        {
            lock (gate)
            {
                quitting = true;
                Monitor.Pulse(gate);
            }
        }

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            while (true)
            {
                Action next = null;
                Action[] idle = null;
                lock (gate)
                {
                    if (quitting)
                        return;
                    if (queue.Count > 0)
                    {
                        next = queue.Dequeue();
                        idleDone = false;
                    }
                    else if (!idleDone)
                    {
                        idleDone = true;
                        idle = idleHandlers.ToArray();
                    }
                    else
                    {
                        Monitor.Wait(gate);
                        continue;
                    }
                    busy = true;
                    activity++;
                }

                if (next != null)
                    Run(next);
                else
                    foreach (var handler in idle)
                        Run(handler);

                lock (gate) busy = false;
            }
        }

        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // An app on a phone would crash here; the device reports it and goes on.
                Console.Error.WriteLine("exception on the UI thread: " + ex);
            }
        }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper looper;

            public LooperSynchronizationContext(Looper looper)
            {
                this.looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                looper.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                looper.Invoke(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
