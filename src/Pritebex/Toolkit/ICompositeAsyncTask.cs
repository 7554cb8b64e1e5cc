using System;

namespace Pritebex.Toolkit
{
    /// <summary>
    /// A set of asynchronous tasks that calls Callback once all of them have completed.
    /// </summary>
    public interface ICompositeAsyncTask
    {
        Action Callback { get; }

        void AddAsyncTask(Action<Action> task);

        bool Execute();

        Action Take(Action callback);

        void Append(Action callback);
    }

    /// <summary>
    /// Same as ICompositeAsyncTask, with a context object handed to each task and to the callback.
    /// </summary>
    public interface ICompositeAsyncTask<T>
    {
        Action<T> Callback { get; }

        void AddAsyncTask(Action<T, Action> task);

        bool Execute();

        Action<T> Take(Action<T> callback);

        void Append(Action<T> callback);
    }
}
