// Stand-in for the dependency injection of the maker's Pritelio.Rothbury: a container that creates the type asked for.
using System;
using Pritelio.Rothbury.Core.DependencyInjection;

namespace Pritelio.Rothbury.Core.DependencyInjection
{
	public class Container
	{
		public object Resolve(Type type, string name)
		{
			return Activator.CreateInstance(type);
		}
	}
}

namespace Pritelio.Rothbury.Common
{
	public static class DependencyInjector
	{
		public static Container Container { get; } = new Container();
	}
}
