/*
 * Runs delegates synchronously on the given WPF Dispatcher's thread and blocks the caller until
 * they finish.
 */
using System;
using System.Windows.Threading;

namespace Extensions.SharedComponents
{
    public class InvokeOnDispatcher : IInvokeOnDispatcher
    {
        private readonly Dispatcher dispatcher;

        public InvokeOnDispatcher(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public void Invoke(Action action)
        {
            dispatcher.Invoke(action);
        }

        public T Invoke<T>(Func<T> func)
        {
            var result = default(T);
            // Invoke(Action) returns nothing, so the closure captures the result. Exceptions
            // thrown by func propagate out of Invoke.
            dispatcher.Invoke(new Action(() => result = func()));
            return result;
        }
    }
}
