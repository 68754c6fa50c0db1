using Shared.Tasks.Core;

namespace Communications.Kernel
{
    /// <summary>
    /// Representa a un procesador de comandos OTO
    /// </summary>
    public interface ICommandProcessor
    {
        /// <summary>
        /// Procesa el comando OTO que maneja una tarea determinada
        /// </summary>
        /// <param name="task">Tarea de comunicaciones que maneja un comando OTO</param>
        void ProcessCommand(MortalTask task);
    }
}
