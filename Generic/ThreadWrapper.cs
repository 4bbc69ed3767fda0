using System.Threading;
using QuaveLix.Generic.Enums;

namespace QuaveLix.Generic
{
    /// <summary>
    /// Runs a derived class's task on a background thread and keeps its status.
    /// </summary>
    public abstract class ThreadWrapper
    {
        protected int _progress = 0;

        private volatile ThreadStatusState _status = ThreadStatusState.NotInitialized;
        public ThreadStatusState Status
        {
            protected set { _status = value; }
            get { return _status; }
        }


        protected abstract void DoTask();

        protected abstract void OnCompleted();


        /// <summary>
        /// Sets the status to Running before it returns, so that a caller waiting for Completed waits for
        /// this run, then runs DoTask and OnCompleted on a new background thread.
        /// </summary>
        public void StartTask()
        {
            Status = ThreadStatusState.Running;

            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();

            return;
        }


        private void Run()
        {
            DoTask();
            OnCompleted();

            return;
        }
    }
}
