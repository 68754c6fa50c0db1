namespace Communication.DeviceClasses
{
    /// <summary>
    /// Selects which parts of an employee LoadEmployees sends. Every part is on by default.
    /// </summary>
    public class EmployeeDeviceLoad
    {
        /// <summary>
        /// Cuando se establece a true, indicamos que solo se debe de cargar la información indicada en EmployeeInfo
        /// En concreto, anulamos Card, Faces, AccessSettings, Fingerprints, Biometries y EmployeePhoto
        /// </summary>
        public bool OnlyEmployeeInfo
        {
            // Setting this to false does not turn the parts back on, and there is no getter.
            // EmployeeInfo is never changed by it.
            set
            {
                if (value)
                {
                    this.Card = false;
                    this.Faces = false;
                    this.AccessSettings = false;
                    this.Fingerprints = false;
                    this.Biometries = false;
                    this.EmployeePhoto = false;
                }
            }
        }

        /// <summary>
        /// Inicializado siempre a true
        /// Se pueden cambiar los parámetros a false si no queremos cargar el sobre
        /// </summary>
        public bool EmployeeInfo { get; set; } = true;

        /// <summary>
        /// Inicializado siempre a true
        /// Se pueden cambiar los parámetros a false si no queremos cargar el sobre
        /// </summary>
        public bool Card { get; set; } = true;

        /// <summary>
        /// Inicializado siempre a true
        /// Se pueden cambiar los parámetros a false si no queremos cargar el sobre
        /// </summary>
        public bool Faces { get; set; } = true;

        /// <summary>
        /// Inicializado siempre a true
        /// Se pueden cambiar los parámetros a false si no queremos cargar el sobre
        /// </summary>
        public bool AccessSettings { get; set; } = true;

        /// <summary>
        /// Inicializado siempre a true
        /// Se pueden cambiar los parámetros a false si no queremos cargar el sobre
        /// </summary>
        public bool Fingerprints { get; set; } = true;

        /// <summary>
        /// Inicializado siempre a true
        /// Se pueden cambiar los parámetros a false si no queremos cargar el sobre
        /// </summary>
        public bool Biometries { get; set; } = true;

        /// <summary>
        /// Inicializado siempre a true
        /// Se pueden cambiar los parámetros a false si no queremos cargar el sobre
        /// </summary>
        public bool EmployeePhoto { get; set; } = true;
    }
}
