/*
 * Runs a search of unknown length on a background task and reports its end through a UI
 * dispatcher. StartProcess launches RunProcess, which calls DoSearch, raises Finished on the
 * dispatcher and then passes the results to the search's OnSuccess, unless StopProcess set the
 * cancelled flag in the meantime. Errors reach the search's ReportError.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Pritelio.Atlanta.MVVM;

namespace Extensions.SharedComponents
{
    public static class EverlastingProgressViewModel
    {
        /// <summary>
        /// This lets callers have TResult inferred from the search argument.
        /// </summary>
        public static EverlastingProgressViewModel<TResult> Create<TResult>(string title, string operationName,
                                                                            IEverlastingProgressSearch<TResult> search)
        {
            return new EverlastingProgressViewModel<TResult>(title, operationName, search);
        }
    }

    public class EverlastingProgressViewModel<TResult>: BindableObject, IEverlastingProgressViewModel
    {
        public EverlastingProgressViewModel(string title, string operationName, IEverlastingProgressSearch<TResult> search)
        {
            Title = title;
            OperationName = operationName;
            this.search = search;
        }

        private readonly IEverlastingProgressSearch<TResult> search;

        /// <summary>
        /// StopProcess sets this, RunProcess reads it after DoSearch returns, and each StartProcess
        /// resets it.
        /// </summary>
        private bool cancelled;

        public event EventHandler Finished;

        /// <summary>
        /// RunProcess invokes through this for every outcome, so it has to be set before
        /// StartProcess.
        /// </summary>
        public Dispatcher UiDispatcher { get; set; }

        public void StartProcess()
        {
            cancelled = false;
            Task.Factory.StartNew(RunProcess)
                .ContinueWith(task => OnFailed(task.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        private void OnFailed(Exception exception)
        {
            // The search receives the base exception, so an error thrown inside DoSearch arrives
            // unwrapped.
            var aggregate = exception as AggregateException;
            if (aggregate != null)
                exception = aggregate.GetBaseException();
            search.ReportError(exception);
        }

        private TResult DoProcess()
        {
            return search.DoSearch();
        }

        private void OnSuccess(Dispatcher uiDispatcher, TResult results)
        {
            uiDispatcher.Invoke(() =>
                                    {
                                        search.OnSuccess(results);
                                    });
        }

        private void RunProcess()
        {
            try
            {
                var results = DoProcess();
                // Finished is raised even after a cancel, and before the results are handled; a
                // cancel that lands before the check below still drops the results.
                UiDispatcher.Invoke(() => Finished(this, new EventArgs()));
                if (!cancelled)
                    OnSuccess(UiDispatcher, results);
            }
            catch (OperationCanceledException)
            {
                UiDispatcher.Invoke(() => Finished(this, new EventArgs()));
            }
            catch (Exception ex)
            {
                UiDispatcher.Invoke(() =>
                                        {
                                            Finished(this, new EventArgs());
                                            OnFailed(ex);
                                        });
            }
        }

        public ICommand CancelProcess
        {
            get
            {
                // Each read builds a new command that calls StopProcess.
                return new RelayCommand(param => StopProcess());
            }
        }

        public void StopProcess()
        {
            // The flag is set before the search is notified, so once DoSearch returns, RunProcess
            // skips OnSuccess.
            cancelled = true;
            search.OnCancel();
        }

        #region Properties

        private string title;
        private string operationName;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string OperationName
        {
            get { return operationName; }
            set
            {
                operationName = value;
                RaisePropertyChanged(() => OperationName);
            }
        }

        #endregion
    }
}
