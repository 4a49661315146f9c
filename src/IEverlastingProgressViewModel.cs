/*
 * Contract for a cancellable progress view model: starting and stopping a process, titles, a
 * cancel command, a Finished event and a UI dispatcher.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace Extensions.SharedComponents
{
	public interface IEverlastingProgressViewModel
	{
		ICommand CancelProcess { get; }
		void StopProcess();
		string Title { get; set; }
		string OperationName { get; set; }
		void StartProcess();
		event EventHandler Finished;
		Dispatcher UiDispatcher { get; set; }
	}
}
