// Stand-in for Firebase.Extensions: ContinueWithOnMainThread, which runs a task's continuation on
// Unity's main thread. Here that is the next frame of the engine loop (UnityEngine.EngineLoop.Post).
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            return OnMainThread(task, continuation);
        }

        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            return OnMainThread(task, continuation);
        }

        // When the task ends (at once for an already finished one), the continuation is posted to
        // the next frame. The returned task ends after it; an exception it throws is logged and
        // faults the returned task.
        static Task OnMainThread<TTask>(TTask task, Action<TTask> continuation) where TTask : Task
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            task.ContinueWith(finished => EngineLoop.Post(() =>
            {
                try
                {
                    continuation(task);
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    done.SetException(e);
                }
            }), CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            return done.Task;
        }
    }
}
