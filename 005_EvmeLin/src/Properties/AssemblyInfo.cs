using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Application.ProductName and ProductVersion in the caption come from these.
[assembly: AssemblyTitle("EvmeLin")]
[assembly: AssemblyDescription("Scope measurement viewer")]
[assembly: AssemblyProduct("EvmeLin")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("PSD.Tests")]
