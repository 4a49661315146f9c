/*
 * Runs an action, or a function returning its value, through a dispatcher.
 */
using System;

namespace Extensions.SharedComponents
{
	public interface IInvokeOnDispatcher
	{
		void Invoke(Action action);
		T Invoke<T>(Func<T> action);
	}
}
