using System;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyCompany("VelsaFen")]
[assembly: AssemblyCopyright("Copyright © VelsaFen 2022")]
[assembly: AssemblyDescription("VelsaFen y Cubo2")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyProduct("VelsaFen y Cubo2")]
[assembly: AssemblyTitle("VelsaFen")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: Guid("7cb1fc1f-5488-4bfd-8f29-4db32b0a8f99")]
[assembly: ComVisible(false)]
[assembly: CLSCompliant(false)]
