/*
 * Defines a search that produces a TResult, plus callbacks for error, success and cancellation.
 */
using System;

namespace Extensions.SharedComponents
{
	public interface IEverlastingProgressSearch<TResult>
	{
		TResult DoSearch();
		void ReportError(Exception ex);
		void OnSuccess(TResult results);
		void OnCancel();
	}
}
