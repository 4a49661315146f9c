// Stand-in for Pritelio.Atlanta.MVVM.BindableObject of the maker's framework: property change notification for view models.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Pritelio.Atlanta.MVVM
{
	public abstract class BindableObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			var name = ((MemberExpression)property.Body).Member.Name;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}
