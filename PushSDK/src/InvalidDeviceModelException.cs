namespace PushSDK
{
    /// <summary>
    /// Excepción se lanza al intentar Abrir una comunicación con un terminal, pero este pertenece a un modelo no soportado.
    /// </summary>
    public class InvalidDeviceModelException : System.ApplicationException
    {
        /// <summary>
        /// Constructor de la clase InvalidDeviceModelException
        /// </summary>
        /// <param name="message">Mensaje con información relacionada con la excepción</param>
        public InvalidDeviceModelException(string message) : base(message){}
    }
}
