// Stands in for the bean host program: loads the bean assembly, lists its beans, or creates one,
// sets its properties, wires its Coord event and feeds it the lines of standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Context.Eval;
using WComp.Beans;

/// <summary>
/// The example host.
/// </summary>
public static class Program {
  /// <summary>
  /// With no arguments lists the beans; else creates bean args[0] with the properties
  /// "Name=value" of the other arguments and evaluates each input line.
  /// </summary>
  public static void Main(string[] args) {
    Assembly beans = Assembly.Load("ContextEval");
    if(args.Length == 0) {
      foreach(Type type in beans.GetTypes()) {
        BeanAttribute bean_attr = type.GetCustomAttribute<BeanAttribute>();
        if(bean_attr != null)
          Console.WriteLine(bean_attr.Category + "/" + type.Name);
      }
      return;
    }
    Type bean_type = beans.GetType("Context.Eval." + args[0]);
    object bean = Activator.CreateInstance(bean_type);
    foreach(string arg in args.Skip(1)) {
      int eq = arg.IndexOf('=');
      PropertyInfo prop = bean_type.GetProperty(arg.Substring(0, eq));
      prop.SetValue(bean, Convert(arg.Substring(eq + 1), prop.PropertyType));
    }
    bean_type.GetEvent("Coord").AddEventHandler(bean, new BoolValueEventHandler(
      val => Console.WriteLine("Coord: " + val)));
    string line;
    while((line = Console.ReadLine()) != null) {
      string[] words = line.Split(' ');
      // Where two eval_CI take as many arguments, the string one is called.
      MethodInfo eval = bean_type.GetMethods()
        .Where(m => m.Name == "eval_CI" && m.GetParameters().Length == words.Length)
        .OrderBy(m => m.GetParameters()[0].ParameterType != typeof(string))
        .FirstOrDefault();
      if(eval == null)
        continue;
      ParameterInfo[] pars = eval.GetParameters();
      eval.Invoke(bean, words.Select((w, i) => Convert(w, pars[i].ParameterType)).ToArray());
    }
  }

  /// <summary>
  /// Converts text to the given type with the invariant culture.
  /// </summary>
  private static object Convert(string text, Type type) {
    return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
  }
}
