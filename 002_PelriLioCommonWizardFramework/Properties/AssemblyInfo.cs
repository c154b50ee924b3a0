using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("PelriLio.Common.WizardFramework")]
[assembly: AssemblyDescription("Windows Forms wizard dialog with pages, sub pages, branches and an orientation panel")]
[assembly: AssemblyProduct("PelriLio.Common")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
