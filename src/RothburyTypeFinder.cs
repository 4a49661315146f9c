/*
 * Finds an already loaded assembly by simple name and resolves types from it, plus the static
 * Container property of its dependency injector, by reflection. The assembly and container are
 * each looked up once, on first use, and that result is kept. If the assembly is not loaded at
 * that moment, the type lookups return null.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Extensions.SharedComponents {
	public static class RothburyTypeFinder {
		readonly static Lazy<Assembly> rothbury = new Lazy<Assembly>(() => {
			return GetAssembly("Pritelio.Rothbury");
		});

		readonly static Lazy<object> dependencyInjectionContainer = new Lazy<object>(() => {
			var typeInfo = rothbury.Value?.GetType("Pritelio.Rothbury.Common.DependencyInjector");
			return typeInfo?.GetProperty("Container").GetValue(null);
		});

		public static Assembly Rothbury { get { return rothbury.Value; } }

		public static object DependencyInjectorContainer { get { return dependencyInjectionContainer.Value; } }

		public static Type GetType(string typeName) {
			return GetType(Rothbury, typeName);
		}

		public static Type GetType(Assembly assembly, string typeName) {
			return assembly?.GetType(typeName);
		}

		public static Assembly GetAssembly(string assemblyName) {
			// Only assemblies already loaded in the current AppDomain are compared by simple name;
			// nothing is loaded, and null is returned when none match.
			return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.GetName().Name == assemblyName);
		}
	}
}
