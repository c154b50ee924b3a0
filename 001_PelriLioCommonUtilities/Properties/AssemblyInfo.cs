using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("PelriLio.Common.Utilities")]
[assembly: AssemblyDescription("INI file reader, shell icon helpers and resource strings")]
[assembly: AssemblyProduct("PelriLio.Common")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
