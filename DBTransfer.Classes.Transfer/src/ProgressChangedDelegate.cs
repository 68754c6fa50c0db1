using Language = DBTransfer.Language;

namespace DBTransfer.Classes.Transfer
{
    /// <summary>
    /// Delegado de progreso de transferencia
    /// </summary>
    /// <param name="percentage">porcentaje realizado</param>
    /// <param name="message">mensaje a mostrar</param>
    public delegate void ProgressChangedDelegate( double percentage, string message );
}
