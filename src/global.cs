using System.Reflection;

[assembly: AssemblyVersionAttribute("3.0.0.1026")]
