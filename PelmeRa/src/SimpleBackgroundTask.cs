using System;
using System.ComponentModel;

namespace PelmeRa
{
    /// <summary>
    /// Runs work on a worker thread as soon as it is made, then calls done with the result and the
    /// exception the work threw (or null) on the thread that made it (the UI thread of a form).
    /// </summary>
    public class SimpleBackgroundTask<T>
    {
        public SimpleBackgroundTask(Func<T> work, Action<T, Exception> done)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (s, e) => e.Result = work();
            worker.RunWorkerCompleted += (s, e) => done(e.Error == null ? (T)e.Result : default(T), e.Error);
            worker.RunWorkerAsync();
        }
    }

    public class SimpleBackgroundTask
    {
        public SimpleBackgroundTask(Action work, Action<Exception> done)
        {
            new SimpleBackgroundTask<bool>(() => { work(); return true; }, (r, ex) => done(ex));
        }
    }
}
