/*
 * Base for progress view models. StartProcess runs DoProcess on a background task, while the
 * property setters raise change notifications on UiDispatcher. Finished is raised on the UI thread
 * after success, cancellation or failure; OnSuccess runs after it, and OnFailed receives unhandled
 * exceptions. After a cancel, the next PercentComplete set throws OperationCanceledException
 * inside DoProcess, which ends the run. UiDispatcher must be set before StartProcess or any
 * property set.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Pritelio.Atlanta.MVVM;

namespace Extensions.SharedComponents
{
    public abstract class ProgressViewModel : BindableObject, IProgress
    {
        private double percentComplete;
        protected string title;
        protected bool isIndeterminate;

        public event EventHandler Finished;

        protected abstract void OnFailed(Exception exception);
        protected abstract void DoProcess(Dispatcher uiDispatcher);
        protected abstract void OnSuccess(Dispatcher uiDispatcher);
        protected virtual void OnCancel() 
        {
            ProcessCanceled = true;
        }

        public Dispatcher UiDispatcher { get; set; }

        public void StartProcess()
        {
            // The continuation runs only on a fault and passes the task's AggregateException to
            // OnFailed; it is not marshalled to the UI thread.
            Task.Factory.StartNew(RunProcess).ContinueWith(t => OnFailed(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        private void RunProcess()
        {
            try
            {
                DoProcess(UiDispatcher);
                // Subscribers see Finished before OnSuccess runs. An exception from OnSuccess
                // still faults the task and reaches OnFailed.
                UiDispatcher.Invoke(new Action(() => Finished(this, new EventArgs())));
                OnSuccess(UiDispatcher);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is not treated as a failure: Finished is raised, but neither
                // OnSuccess nor OnFailed is called.
                UiDispatcher.Invoke(new Action(() => Finished(this, new EventArgs()))); 
            }
            catch (Exception)
            {
                UiDispatcher.Invoke(new Action(() => Finished(this, new EventArgs()))); 
                // Rethrowing faults the task, so the continuation calls OnFailed.
                throw;
            }
        }

        public ICommand CancelProcess
        {
            get
            {
                // Each read returns a new command, whose CanExecute turns false once
                // ProcessCanceled is set.
                return new RelayCommand(param =>
                {
                    try
                    {
                        // An override of OnCancel may throw cancellation directly or wrapped.
                        // Either raises Finished, but an AggregateException holding any other
                        // inner exception is rethrown.
                        OnCancel();
                    }
                    catch (OperationCanceledException)
                    {
                        UiDispatcher.Invoke(new Action(() => Finished(this, new EventArgs())));
                    }
                    catch (AggregateException e)
                    {
                        if (e.InnerExceptions.Any(ie => !(ie is OperationCanceledException))) throw;

                        UiDispatcher.Invoke(new Action(() => Finished(this, new EventArgs())));
                    }
                }, _ => !ProcessCanceled);
            }
        }

        public bool ProcessCanceled { get; set; }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                // The setter blocks until the UI thread has raised the notification.
                UiDispatcher.Invoke(new Action(() => RaisePropertyChanged(() => Title)));
            }
        }

        public bool IsIndeterminate
        {
            get { return isIndeterminate; }
            set
            {
                isIndeterminate = value;
                UiDispatcher.Invoke(new Action(() => RaisePropertyChanged(() => IsIndeterminate)));
            }
        }

        /// <summary>
        /// In case PercentComplete is set from non UI thread
        /// </summary>
        public double PercentComplete
        {
            get
            {
                return percentComplete;
            }
            set
            {
                // This check runs before the equality test, so even an unchanged value aborts a
                // cancelled process.
                if(ProcessCanceled)throw new OperationCanceledException();
                // An unchanged value skips the blocking dispatcher call.
                if (value == percentComplete) return;
                UiDispatcher.Invoke(new Action(() =>
                                                   {
                                                       // The field is written on the UI thread together
                                                       // with its notification.
                                                       percentComplete = value;
                                                       RaisePropertyChanged(() => PercentComplete);
                                                   }));
            }
        }
    }
}
