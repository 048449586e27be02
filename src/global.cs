using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersionAttribute("3.0.0.1026")]
