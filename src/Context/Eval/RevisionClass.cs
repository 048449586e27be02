/// <summary>
/// Holds the version parts as string constants; the combined versions are separate literals, so
/// they must be changed together.
/// </summary>
internal static class RevisionClass {
  public const string Major = "3";
  public const string Minor = "0";
  public const string Build = "0";
  public const string Revision = "1026";
  public const string MainVersion = "3.0";
  public const string FullVersion = "3.0.0.1026";
}

namespace Context.Eval {
  /// <summary>
  /// Signature of every evaluator's Coord event, which carries the comparison result after any
  /// inversion.
  /// </summary>
  public delegate void BoolValueEventHandler(bool val);
} // namespace
