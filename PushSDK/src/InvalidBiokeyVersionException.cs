namespace PushSDK
{
    /// <summary>
    /// Excepción que indica que la versión del biokey es incorrecta.
    /// </summary>
    public class InvalidBiokeyVersionException : System.ApplicationException
    {
        /// <summary>
        /// Only the field matching the constructor used is set; the other two stay null, so callers
        /// must check which of Fingerprint, Face or Biometry is non-null.
        /// </summary>
        private CommonData.PushSDK.Fingerprint m_fingerprint;
        private CommonData.PushSDK.Face m_face;
        private CommonData.PushSDK.BioData.UnifiedBioData m_biometry;

        /// <summary>
        /// Huella que provocó la excepción si la excepción fue disparada desde el método de la Push API AddFingerprint.
        /// </summary>
        /// <value>Fingerprint que contiene la huella</value>
        public CommonData.PushSDK.Fingerprint Fingerprint
        {
            get { return m_fingerprint; }
            set { m_fingerprint = value; }
        }

        /// <summary>
        /// Face that caused the exception, set only by the constructor that takes a Face; null when
        /// the exception carries a fingerprint or a biometry.
        /// </summary>
        public CommonData.PushSDK.Face Face
        {
            get { return m_face; }
            set { m_face = value; }
        }

        /// <summary>
        /// Biometría que provocó la excepción si la excepción fue disparada desde el método de la Push API AddBiometry.
        /// </summary>
        /// <value>UnifiedBioData que contiene la biometría</value>
        public CommonData.PushSDK.BioData.UnifiedBioData Biometry
        {
          get { return m_biometry; }
          set { m_biometry = value; }
        }
        /// <summary>
        /// Constructor de InvalidBiokeyVersionException con el Fingerprint que provocó la excepción.
        /// </summary>
        /// <param name="message">Mensaje de error que explica la excepción</param>
        /// <param name="fingerprint">Fingerprint que provocó la excepción si la excepción se lanzó desde el método de la Push API AddFingerprint</param>
        public InvalidBiokeyVersionException(string message, CommonData.PushSDK.Fingerprint fingerprint) : base(message)
      {
        m_fingerprint = fingerprint;
      }
      /// <summary>
      /// Constructor with the Face that caused the exception; Fingerprint and Biometry remain null.
      /// </summary>
      public InvalidBiokeyVersionException(string message, CommonData.PushSDK.Face face) : base(message)
      {
        m_face = face;
      }
      /// <summary>
      /// Constructor de InvalidBiokeyVersionException con la Biometria que provocó la excepción.
      /// </summary>
      /// <param name="message">Mensaje de error que explica la excepción</param>
      /// <param name="biometry">Biometry que provocó la excepción si la excepción se lanzó desde el método de la Push API AddBiometria</param>
      public InvalidBiokeyVersionException(string message, CommonData.PushSDK.BioData.UnifiedBioData biometry) : base(message)
      {
        m_biometry = biometry;
      }
    }
}
