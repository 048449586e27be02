/*
 * Checks the Context.Eval beans the way a host would use them. Each test builds a bean with an
 * object initializer, adds the shared got list's Add to Coord, calls eval_CI, then compares every
 * value Coord delivered, in order, with the expected sequence. xUnit creates a new instance for
 * each test, so got starts empty every time. Tests that use several beans wire all of them to the
 * same list, so one assertion covers their results in call order.
 */
using System.Collections.Generic;
using System.Reflection;
using Context.Eval;
using WComp.Beans;
using Xunit;

/// <summary>
/// Uses each bean as its host does: create it, set its properties, subscribe to Coord, call
/// eval_CI and look at what Coord delivered.
/// </summary>
public class BeanTests {
  /// <summary>
  /// The assertions expect values appended in the order of the eval_CI calls that raised them.
  /// </summary>
  private readonly List<bool> got = new List<bool>();

  [Fact]
  public void Double_compares_input_text_with_reference() {
    var bean = new Context.Eval.Double { Oper = ">", ref_CI = 3 };
    bean.Coord += got.Add;
    bean.eval_CI("4");
    bean.eval_CI("2");
    // Changing the reference between calls applies to later inputs: 2.7 > 2.5 gives true, and 2.4
    // gives false.
    bean.ref_CI = 2.5;
    bean.eval_CI("2.7");
    bean.eval_CI("2.4");
    Assert.Equal(new[] { true, false, true, false }, got);
  }

  [Fact]
  public void Integer_compares_input_with_reference() {
    var bean = new Integer { ref_CI = 5 };
    bean.Coord += got.Add;
    bean.eval_CI(5);
    bean.eval_CI(6);
    Assert.Equal(new[] { true, false }, got);
  }

  [Fact]
  public void IntInt_matches_pair_of_references() {
    var bean = new IntInt { ref_CI1 = 3, ref_CI2 = 5 };
    bean.Coord += got.Add;
    bean.eval_CI(3, 5);
    Assert.Equal(new[] { true }, got);
  }

  [Fact]
  public void RealReal_matches_pair_of_references() {
    var bean = new RealReal { ref_CI1 = 1.5, ref_CI2 = -2.25 };
    bean.Coord += got.Add;
    bean.eval_CI(1.5, -2.25);
    Assert.Equal(new[] { true }, got);
  }

  [Fact]
  public void String_compares_input_with_reference() {
    var bean = new Context.Eval.String { Oper = "!=", ref_CI = "Home" };
    bean.Coord += got.Add;
    bean.eval_CI("Away");
    bean.eval_CI("Home");
    Assert.Equal(new[] { true, false }, got);
  }

  [Fact]
  public void Double_reads_comma_and_dot_alike_and_ignores_unparseable_text() {
    var bean = new Context.Eval.Double { Oper = "<", ref_CI = 4 };
    bean.Coord += got.Add;
    // With "<" and reference 4, both "3,5" and "3.5" must read as 3.5 and give true. "abc" must
    // raise no Coord at all, which is why only two values are expected.
    bean.eval_CI("3,5");
    bean.eval_CI("3.5");
    bean.eval_CI("abc");
    Assert.Equal(new[] { true, true }, got);
  }

  [Fact]
  public void Integer_range_includes_Min_and_Max_only() {
    // Both bounds count as inside: 9 and 21 give false, while 10 and 20 give true.
    var bean = new Integer { Oper = "..", Min = 10, Max = 20 };
    bean.Coord += got.Add;
    foreach(int inp in new[] { 9, 10, 20, 21 })
      bean.eval_CI(inp);
    Assert.Equal(new[] { false, true, true, false }, got);
  }

  [Fact]
  public void Unknown_operator_leaves_previous_one_in_force() {
    // Each bean is then given an operator it must reject. Every expected true comes from the first
    // operator: 2 != 1, 2 > 1, and "b" != "a".
    var dbl = new Context.Eval.Double { Oper = "!=", ref_CI = 1 };
    dbl.Oper = "..";
    dbl.Coord += got.Add;
    dbl.eval_CI(2.0);
    var integer = new Integer { Oper = ">", ref_CI = 1 };
    integer.Oper = ">=";
    integer.Coord += got.Add;
    integer.eval_CI(2);
    var str = new Context.Eval.String { Oper = "!=", ref_CI = "a" };
    str.Oper = ">";
    str.Coord += got.Add;
    str.eval_CI("b");
    Assert.Equal(new[] { true, true, true }, got);
  }

  [Fact]
  public void Inverted_flips_the_result_of_every_bean() {
    // One value is expected per bean, in creation order, and Inverted must make each of the five
    // false.
    var dbl = new Context.Eval.Double { Inverted = true };
    dbl.Coord += got.Add;
    dbl.eval_CI(0.0);
    var integer = new Integer { Inverted = true };
    integer.Coord += got.Add;
    integer.eval_CI(0);
    var intInt = new IntInt { Inverted = true };
    intInt.Coord += got.Add;
    intInt.eval_CI(0, 0);
    var realReal = new RealReal { Inverted = true };
    realReal.Coord += got.Add;
    realReal.eval_CI(0.0, 0.0);
    var str = new Context.Eval.String { ref_CI = "a", Inverted = true };
    str.Coord += got.Add;
    str.eval_CI("a");
    Assert.Equal(new[] { false, false, false, false, false }, got);
  }

  [Fact]
  public void String_compares_case_sensitively() {
    var bean = new Context.Eval.String { ref_CI = "Home" };
    bean.Coord += got.Add;
    bean.eval_CI("home");
    Assert.Equal(new[] { false }, got);
  }

  [Fact]
  public void Pairs_are_true_only_when_both_values_match() {
    var intInt = new IntInt { ref_CI1 = 3, ref_CI2 = 5 };
    intInt.Coord += got.Add;
    // Each call matches only one of the two references, so all four results must be false.
    intInt.eval_CI(3, 4);
    intInt.eval_CI(2, 5);
    var realReal = new RealReal { ref_CI1 = 1.5, ref_CI2 = 2.5 };
    realReal.Coord += got.Add;
    realReal.eval_CI(1.5, 2.0);
    realReal.eval_CI(1.0, 2.5);
    Assert.Equal(new[] { false, false, false, false }, got);
  }

  [Fact]
  public void Every_bean_carries_Bean_with_category_Context() {
    var beans = new[] { typeof(Context.Eval.Double), typeof(Integer), typeof(IntInt),
                        typeof(RealReal), typeof(Context.Eval.String) };
    foreach(var type in beans)
      Assert.Equal("Context", type.GetCustomAttribute<BeanAttribute>().Category);
  }
}
