using System;

namespace DBTransfer.Classes.Transfer
{
    /// <summary>
    /// Delegado para informar a quien utilice los transfers de un error desconocido en la transferencia async
    /// </summary>
    /// <param name="e">Excepción producida</param>
    public delegate void ErrorDelegate( object sender, Exception e );
}
