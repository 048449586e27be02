// Stand-in for the bean host program's assembly, which can't be had here: only the attribute
// that marks the beans, so that the library builds and a host can find its beans.
using System;

namespace WComp.Beans {

/// <summary>
/// Marks a class as a bean that a host program can create and wire.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class BeanAttribute : Attribute {
  /// <summary>
  /// The category the host lists the bean under.
  /// </summary>
  public string Category { get; set; }
}
} // namespace
