using System;

namespace JetBrains.Annotations {
  #region Annotations
  /// <summary>
  /// Indicates that marked element should be localized or not
  /// </summary>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
  public sealed class LocalizationRequiredAttribute:Attribute {
    /// <summary>
    /// Initializes new instance of <see cref="LocalizationRequiredAttribute"/> with <see cref="Required"/> set to <see langword="true"/>
    /// </summary>
    public LocalizationRequiredAttribute():this(true) {}
    /// <summary>
    /// Initializes new instance of <see cref="LocalizationRequiredAttribute"/> with <see cref="Required"/> set to specified value
    /// </summary>
    /// <param name="required"><c>true</c> if element should be localized, otherwise <c>false</c></param>
    public LocalizationRequiredAttribute(bool required) {
      Required = required;
    }

    /// <summary>
    /// <c>true</c> if element should be localized, otherwise <c>false</c>
    /// </summary>
    [UsedImplicitly]
    public bool Required {get;private set;}


    /// <summary>
    /// Indicates whether the value of this instance is equal to the value of the specified <see cref="LocalizationRequiredAttribute" /> instance
    /// </summary>
    /// <param name="obj">The object to compare</param>
    /// <returns>
    /// <c>true</c> if the <see cref="Required"/> members of two instances are equal; otherwise <c>false</c>
    /// </returns>
    public override bool Equals(object obj) {
      // Equality depends only on Required.
      LocalizationRequiredAttribute other = obj as LocalizationRequiredAttribute;
      // Null or an object of another type compares unequal.
      return other != null && other.Required == Required;
    }

    /// <summary>
    /// Returns the hash code for this instance
    /// </summary>
    /// <returns>A 32-bit signed integer that is the hash code for this instance</returns>
    public override int GetHashCode() {
      // ReSharper disable once BaseObjectGetHashCodeCallInGetHashCode
      return base.GetHashCode();
    }
  }

  /// <summary>
  /// Indicates that the marked method builds string by format pattern and (optional) arguments.
  /// Parameter, which contains format string, should be given in constructor.
  /// </summary>
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
  public sealed class StringFormatMethodAttribute : Attribute {
    /// <summary>
    /// Initializes new instance of StringFormatMethodAttribute
    /// </summary>
    /// <param name="formatParameterName">Specifies which parameter of an annotated method should be treated as format-string</param>
    public StringFormatMethodAttribute(string formatParameterName) {
      // The name of the parameter that tools treat as the format string.
      FormatParameterName = formatParameterName;
    }

    /// <summary>
    /// Only tools read this property, so UsedImplicitly keeps it from being flagged as unused.
    /// </summary>
    [UsedImplicitly]
    public string FormatParameterName { get; private set; }
  }

  /// <summary>
  /// Annotates the value which should be propagated from caller. 
  /// This is the way how annotation attributes can be passed through checked method boundaries.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
  public sealed class InvokerParameterNameAttribute : Attribute { }

  /// <summary>
  /// Prevents from using equality operator on given type. Should be used on structs with lots of equatable fields.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
  public sealed class CannotApplyEqualityOperatorAttribute : Attribute { }

  /// <summary>
  /// Indicates that marked type is designed to be base class. For inherited classes, can be used as attribute argument.
  /// <remarks>Abstract classes automatically get this annotation.</remarks>
  /// </summary>
  /// <example>
  /// <code>
  /// [AttributeUsage(typeof(Attribute), AllowMultiple = true)]
  /// <b>[BaseTypeRequired(typeof(Attribute))]</b>
  /// public sealed class DebugAttribute : Attribute { }
  /// </code>
  /// </example>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
  [BaseTypeRequired(typeof(Attribute))]
  public sealed class BaseTypeRequiredAttribute : Attribute {
    public BaseTypeRequiredAttribute(Type baseType) {
      // The single base type is kept as a one-element array.
      BaseTypes = new[]{baseType};
    }
    public Type[] BaseTypes { get; private set; }
  }

  /// <summary>
  /// Indicates that the marked symbol is part of the public API and is considered used.
  /// </summary>
  [MeansImplicitUse]
  public sealed class PublicAPIAttribute : Attribute {
    /// <summary>
    /// Initializes new instance of <see cref="PublicAPIAttribute" /> class
    /// </summary>
    public PublicAPIAttribute() {}

    /// <summary>Initializes new instance of <see cref="PublicAPIAttribute" /> class</summary>
    /// <param name="comment">
    /// Additional information, for example, the name of the library that reference all used members
    /// </param>
    public PublicAPIAttribute(string comment) {}
  }

  /// <summary>
  /// Indicates that marked parameter should be evaluated immediately and not at the end of processing
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
  public sealed class InstantHandleAttribute : Attribute { }

  /// <summary>
  /// Indicates that the method is pure and does not any side effects. 
  /// For instance, useful to guarantee that URL part encoding methods do not encode something else
  /// </summary>
  [AttributeUsage(AttributeTargets.Method, Inherited = true)]
  public sealed class PureAttribute : Attribute { }

  /// ASP.NET MVC attributes

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that parameter is MVC master
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcMasterAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that parameter is MVC model type
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcModelTypeAttribute : Attribute { }

  /// <summary>
  /// Deriving from PathReferenceAttribute makes the marked value also count as a path within a web
  /// project.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute { }

  /// <summary>
  /// Carries no data. Only its presence on a class or method counts.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
  public sealed class AspMvcSupressViewErrorAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that parameter is MVC display template
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcDisplayTemplateAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that parameter is MVC editor template
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcEditorTemplateAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that parameter is MVC view
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class AspMvcViewAttribute : PathReferenceAttribute { }

  /// <summary>
  /// Carries no data. Only its presence on a property or parameter counts.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
  public sealed class AspMvcActionSelectorAttribute : Attribute { }

  /// <summary>
  /// Carries no data. With Inherited set, overrides of a marked method are also treated as marked.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
  public sealed class RazorSectionAttribute : Attribute { }

  /// <summary>
  /// Indicates that the marked symbol is used implicitly (e.g. via reflection, in external library)
  /// </summary>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
  public sealed class UsedImplicitlyAttribute : Attribute { }

  /// <summary>
  /// Should be used on attributes and causes ReSharper to not mark symbols marked with such attributes as unused
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
  public sealed class MeansImplicitUseAttribute : Attribute { }

  /// <summary>
  /// Indicates that a parameter is a path to a file or a folder within a web project
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public class PathReferenceAttribute : Attribute { }
}
#endregion
