using System;
using WComp.Beans;

namespace Context.Eval {

/// <summary>
/// A class to evaluate the coordinated notion of double precision floating point
/// value. If the input equals a given reference value the output is "true",
/// otherwise the output is "false". Several operators besides equal are possible
/// ("!=", ">" and "<").
/// </summary>
[Bean(Category="Context")]
public class Double {
  private string oper;
  private bool inverted;
  private double ref_val;

  /// <summary>
  /// The default constructor.
  /// </summary>
  public Double() {
    oper = "=";
  }

  /// <summary>
  /// Used to specify the reference double value.
  /// </summary>
  public double ref_CI {
    set {
      ref_val = value;
    }
    get {
      return ref_val;
    }
  }

  /// <summary>
  /// Used to invert the returned value.
  /// </summary>
  public bool Inverted {
    set {
      inverted = value;
    }
    get {
      return inverted;
    }
  }

  /// <summary>
  /// Used to specify the operator used to evaluate.
  /// </summary>
  public string Oper {
    set {
      // Unknown operators are silently ignored and the previous operator is kept, so oper always
      // holds one of the four handled values.
      if(value != "=" && value != "!=" && value != ">" && value != "<")
        return;
      oper = value;
    }
    get {
      return oper;
    }
  }

  /// <summary>
  /// Method to evaluate the input according to the operator and the reference
  /// value.
  /// </summary>
  /// <param name="inp">
  /// A <see cref="System.String"/>
  /// The input double precision floating point number is given as a string
  /// that uses either "." or "," as decimal separator.
  /// </param>
  public void eval_CI(string inp) {
    double dbl_inp;
    try {
      // A bit complicated here but we want to accept both "." and "," as
      // decimal seperators in the input string
      inp = inp.Replace(",",
                        System.Globalization.NumberFormatInfo.CurrentInfo.
                        NumberDecimalSeparator);
      inp = inp.Replace(".",
                        System.Globalization.NumberFormatInfo.CurrentInfo.
                        NumberDecimalSeparator);
      // Both separators are first mapped to the current culture's decimal separator, so "3.5" and
      // "3,5" parse the same on any culture. Thousands grouping is therefore lost: "1,234.5"
      // becomes two separators and fails to parse.
      dbl_inp = double.Parse(inp);
    }
    catch (Exception e) {
      // Unparseable or null input is only logged; no Coord event fires, so listeners keep the
      // previous state rather than receiving false.
      Console.Error.WriteLine("Could not parse input in Context.Double: " +
                              e.Message);
      return;
    }
    eval_CI(dbl_inp);
  }

  /// <summary>
  /// Method to evaluate the input according to the operator and the reference
  /// value. 
  /// </summary>
  /// <param name="inp">
  /// A <see cref="System.Double"/>
  /// The input double precision floating point number.
  /// </param>
  public void eval_CI(double inp) {
    bool b;
    // Exact floating point comparison: 0.1+0.2 does not equal 0.3. A NaN input makes "=", ">" and
    // "<" false and "!=" true.
    if(oper == "=") {
      if(inp == ref_val)
        b = true;
      else
        b = false;
    }
    else if(oper == "!=") {
      if(inp != ref_val)
        b = true;
      else
        b = false;
    }
    else if(oper == ">") {
      if(inp > ref_val)
        b = true;
      else
        b = false;
    }
    else if(oper == "<") {
      if(inp < ref_val)
        b = true;
      else
        b = false;
    }
    else
      b = false;
    // Inversion is applied after the operator, so inverting "=" behaves like "!=" and inverting
    // ">" means "less than or equal".
    if(inverted)
      b = !b;
    // An event is raised on every evaluation, even if the result did not change.
    FireCoord(b);
  }

  /// <summary>
  /// Event Handler for Coord event.
  /// </summary>
  public event BoolValueEventHandler Coord;

  /// <summary>
  /// Fires up Coord event.
  /// </summary>
  private void FireCoord(bool to_send) {
    // With no subscribers the result is discarded.
    if(Coord != null)
      Coord(to_send);
  }
}


/// <summary>
/// A class to evaluate the coordinated notion of integer value. If the
/// input equals a given reference value the output is "true", otherwise the
/// output is "false". Several operators besides equal are possible ("!=", "..",
/// ">" and "<").
/// </summary>
[Bean(Category="Context")]
public class Integer {
  private string oper;
  private bool inverted;
  private int ref_val;
  private int min;
  private int max;

  /// <summary>
  /// The default constructor.
  /// </summary>
  public Integer() {
    oper = "=";
    min = 0;
    // Default range for ".." is 0 to 100 inclusive.
    max = 100;
  }

  /// <summary>
  /// Used to specify the reference value.
  /// </summary>
  public int ref_CI {
    set {
      ref_val = value;
    }
    get {
      return ref_val;
    }
  }

  /// <summary>
  /// Used to invert the returned value.
  /// </summary>
  public bool Inverted {
    set {
      inverted = value;
    }
    get {
      return inverted;
    }
  }

  /// <summary>
  /// Used to specify the operator to the evaluation function
  /// </summary>
  public string Oper {
    set {
      // Rejected values leave the current operator in place.
      if(value != "=" && value != "!=" && value != ".." &&
         value != ">" && value != "<")
        return;
      oper = value;
    }
    get {
      return oper;
    }
  }

  /// <summary>
  /// Used to specify the minimum reference value.
  /// </summary>
  public int Min {
    set {
      min = value;
    }
    get {
      return min;
    }
  }

  /// <summary>
  /// Used to specify the maximum reference value.
  /// </summary>
  public int Max {
    set {
      max = value;
    }
    get {
      return max;
    }
  }

  /// <summary>
  /// Method to evaluate the input according to the operator and the reference
  /// values.
  /// </summary>
  /// <param name="inp">
  /// A <see cref="System.Int32"/>
  /// The input integer value.
  /// </param>
  public void eval_CI(int inp) {
    bool b;
    if(oper == "=") {
      if(inp == ref_val)
        b = true;
      else
        b = false;
    }
    else if(oper == "!=") {
      if(inp != ref_val)
        b = true;
      else
        b = false;
    }
    else if(oper == "..") {
      // Both bounds are inclusive: with min 0 and max 100, inputs 0 and 100 give true and 101
      // gives false. If min exceeds max, every input gives false.
      if((inp >= min) && (inp <= max))
        b = true;
      else
        b = false;
    }
    else if(oper == ">") {
      if(inp > ref_val)
        b = true;
      else
        b = false;
    }
    else if(oper == "<") {
      if(inp < ref_val)
        b = true;
      else
        b = false;
    }
    else
      b = false;
    if(inverted)
      b = !b;
    FireCoord(b);
  }

  /// <summary>
  /// Event Handler for Coord event.
  /// </summary>
  public event BoolValueEventHandler Coord;

  /// <summary>
  /// Fires up Coord event.
  /// </summary>
  private void FireCoord(bool to_send) {
    if(Coord != null)
      Coord(to_send);
  }
}


/// <summary>
/// A class to evaluate the coordinated notion of two integer value. If the
/// input equals a given reference value the output is "true", otherwise the
/// output is "false". Several operators besides equal are possible ("!=").
/// </summary>
[Bean(Category="Context")]
public class IntInt {
  private string oper;
  private bool inverted;
  private int ref_val1;
  private int ref_val2;

  /// <summary>
  /// The default constructor.
  /// </summary>
  public IntInt() {
    // This class exposes no operator property, so it always compares with "=" unless oper is
    // changed internally.
    oper = "=";
  }

  /// <summary>
  /// Used to specify the first reference value.
  /// </summary>
  public int ref_CI1 {
    set {
      ref_val1 = value;
    }
    get {
      return ref_val1;
    }
  }

  /// <summary>
  /// Used to specify the second reference value.
  /// </summary>
  public int ref_CI2 {
    set {
      ref_val2 = value;
    }
    get {
      return ref_val2;
    }
  }

  /// <summary>
  /// Used to invert the returned value.
  /// </summary>
  public bool Inverted {
    set {
      inverted = value;
    }
    get {
      return inverted;
    }
  }

  /// <summary>
  /// Method to evaluate the input according to the operator and the reference
  /// values.
  /// </summary>
  /// <param name="inp1">
  /// A <see cref="System.Int32"/>
  /// The first input integer value.
  /// </param>
  /// <param name="inp2">
  /// A <see cref="System.Int32"/>
  /// The second input integer value.
  /// </param>
  public void eval_CI(int inp1, int inp2) {
    bool b;
    if(oper == "=") {
      // True only when both inputs match their references: (3, 4) against (3, 5) gives false.
      if((inp1 == ref_val1) && (inp2 == ref_val2))
        b = true;
      else
        b = false;
    }
    else if(oper == "!=") {
      // True only when both inputs differ from their references, so (3, 4) against (3, 5) gives
      // false for "!=" as well as for "=".
      if((inp1 != ref_val1) && (inp2 != ref_val2))
        b = true;
      else
        b = false;
    }
    else
      b = false;
    if(inverted)
      b = !b;
    FireCoord(b);
  }

  /// <summary>
  /// Event Handler for Coord event.
  /// </summary>
  public event BoolValueEventHandler Coord;

  /// <summary>
  /// Fires up Coord event.
  /// </summary>
  private void FireCoord(bool to_send) {
    if(Coord != null)
      Coord(to_send);
  }
}


/// <summary>
/// A class to evaluate the coordinated notion of two double precision floating
/// point value. If the input equals a given reference value the output is
/// "true", otherwise the output is "false". Several operators besides equal
/// are possible ("!=").
/// </summary>
[Bean(Category="Context")]
public class RealReal {
  private string oper;
  private bool inverted;
  private double ref_val1;
  private double ref_val2;

  /// <summary>
  /// The default constructor.
  /// </summary>
  public RealReal() {
    // No operator property exists here, so "=" stays in effect.
    oper = "=";
  }

  /// <summary>
  /// Used to specify the first reference value.
  /// </summary>
  public double ref_CI1 {
    set {
      ref_val1 = value;
    }
    get {
      return ref_val1;
    }
  }

  /// <summary>
  /// Used to specify the second reference value.
  /// </summary>
  public double ref_CI2 {
    set {
      ref_val2 = value;
    }
    get {
      return ref_val2;
    }
  }

  /// <summary>
  /// Used to invert the returned value.
  /// </summary>
  public bool Inverted {
    set {
      inverted = value;
    }
    get {
      return inverted;
    }
  }

  /// <summary>
  /// Method to evaluate the input according to the operator and the reference
  /// values.
  /// </summary>
  /// <param name="inp1">
  /// A <see cref="System.Double"/>
  /// The first input double precision floating point value.
  /// </param>
  /// <param name="inp2">
  /// A <see cref="System.Double"/>
  /// The second input double precision floating point value.
  /// </param>
  public void eval_CI(double inp1, double inp2) {
    bool b;
    if(oper == "=") {
      // Exact comparison of both doubles; any rounding difference in either one makes the result
      // false.
      if((inp1 == ref_val1) && (inp2 == ref_val2))
        b = true;
      else
        b = false;
    }
    else if(oper == "!=") {
      // Requires both values to differ, not just one.
      if((inp1 != ref_val1) && (inp2 != ref_val2))
        b = true;
      else
        b = false;
    }
    else
      b = false;
    if(inverted)
      b = !b;
    FireCoord(b);
  }

  /// <summary>
  /// Event Handler for Coord event.
  /// </summary>
  public event BoolValueEventHandler Coord;

  /// <summary>
  /// Fires up Coord event.
  /// </summary>
  private void FireCoord(bool to_send) {
    if(Coord != null)
      Coord(to_send);
  }
}


/// <summary>
/// A class to evaluate the coordinated notion of string. If the input equals
/// a given reference value the output is "true", otherwise the output is
/// "false". Several operators besides equal to are possible ("!=").
/// </summary>
[Bean(Category="Context")]
public class String {
  private string oper;
  private bool inverted;
  private string ref_val;

  /// <summary>
  /// The default constructor.
  /// </summary>
  public String() {
    // ref_val starts as null, so until a reference is set only a null input matches under "=".
    oper = "=";
  }

  /// <summary>
  /// Used to specify the reference string value.
  /// </summary>
  public string ref_CI {
    set {
      ref_val = value;
    }
    get {
      return ref_val;
    }
  }

  /// <summary>
  /// Used to invert the returned value.
  /// </summary>
  public bool Inverted {
    set {
      inverted = value;
    }
    get {
      return inverted;
    }
  }

  /// <summary>
  /// Used to specify the operator used to compare the input with the reference.
  /// </summary>
  public string Oper {
    set {
      // Only equality and inequality apply to text; other operators are ignored.
      if(value != "=" && value != "!=")
        return;
      oper = value;
    }
    get {
      return oper;
    }
  }

  /// <summary>
  /// Method to evaluate the input according to the operator and the reference
  /// value.
  /// </summary>
  /// <param name="inp">
  /// A <see cref="System.String"/>
  /// The input string.
  /// </param>
  public void eval_CI(string inp) {
    bool b;
    if(oper == "=") {
      // String equality here is ordinal and case sensitive: "Home" does not equal "home".
      if(inp == ref_val)
        b = true;
      else
        b = false;
    }
    else if(oper == "!=") {
      if(inp != ref_val)
        b = true;
      else
        b = false;
    }
    else
      b = false;
    if(inverted)
      b = !b;
    FireCoord(b);
  }

  /// <summary>
  /// Event Handler for Coord event.
  /// </summary>
  public event BoolValueEventHandler Coord;

  /// <summary>
  /// Fires up Coord event.
  /// </summary>
  private void FireCoord(bool to_send) {
    if(Coord != null)
      Coord(to_send);
  }
}
} // namespace
