using System;

using CommonData.PushSDK;

namespace PushSDK
{
    /// <summary>
    /// Datos asociados al evento de recepción de una foto
    /// </summary>
    public class NewPhotoEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only through Photo.
        /// </summary>
        private Photo m_photo;
        /// <summary>Foto recibida</summary>
        public Photo Photo { get { return m_photo; } }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="photo">Foto recibida</param>
        public NewPhotoEventArgs(Photo photo)
        {
            m_photo = photo;
        }
    }
}
