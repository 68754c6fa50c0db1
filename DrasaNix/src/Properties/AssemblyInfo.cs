using System.Runtime.CompilerServices;

// DateUpDown.cs is built by the main program (it needs the main program's Utils.Conversor) and
// reads this library's internal Resources.
[assembly: InternalsVisibleTo("ZallaTec")]
