namespace CommonData.Communications
{
    /// <summary>
    /// This enum define all the error code meaning. 
    /// </summary>
    public enum DeviceError
    {
        #region Error codes definition
        /// <summary>
        /// Operation successed.
        /// </summary>
        SUCCESSED = 1,
        /// <summary>
        /// Invalid Parameter
        /// </summary> 
        ERR_INVALID_PARAM = 4,
        /// <summary>
        ///No Data
        /// </summary>
        ERR_NO_DATA = 0,
        /// <summary>
        /// Error status, device driver is not initialized.
        /// </summary>
        ERROR_NOT_INIT = -1,
        /// <summary>
        /// Error status, invalid or unsupported I/O.
        /// </summary>
        ERROR_IO = -2,
        /// <summary>
        /// Error status, incorrect size.
        /// </summary>
        ERROR_SIZE = -3,
        /// <summary>
        /// Error status, no space left on device or memory.
        /// </summary>
        ERROR_NO_SPACE = -4,
        /// <summary>
        /// Error status, not connected.
        /// </summary>
        NOT_CONNECTED = -7,
        /// <summary>
        /// Error status, unsupported.
        /// </summary>
        ERROR_UNSUPPORT = -100,
        /// <summary>
        /// Incorrect data length.
        /// </summary>
        INCORRECT_DATA_LENGTH = -10,
        /// <summary>
        /// Already exists.
        /// </summary>
        DATA_ALREADY_EXISTS = -5,
        /// <summary>
        /// Error allocating a buffer.
        /// </summary>
        ERROR_ALOCATING_BUFFER = 101,
        /// <summary>
        /// No error value.
        /// </summary>
        NONE = 1024,
        #endregion

        #region Additional codes
        /// <summary>
        /// Trying to choose a status key with the same status that other.
        /// </summary>
        SHORTKEYSTATUSREPEATED = -15001,
        /// <summary>
        /// Trying to insert a shortkey description repeated in the device.
        /// </summary>
        SHORTKEYDESCRIPTIONREPEATED = -15002,
        /// <summary>
        /// Codes returned for missing data, a bad parameter and a failed command.
        /// </summary>
        DATA_NOT_FOUND = -4991,
        BAD_PARAMETER_SENT_TO_DEVICE = -4996,
        FAIL_TO_EXECUTE_COMMAND = -2001,
        #endregion

        /// <summary>
        /// The same codes under the names that the function keys' handlers give them.
        /// </summary>
        DataOfExec = FAIL_TO_EXECUTE_COMMAND,
        ShortkeyStateCodeRepeated = SHORTKEYSTATUSREPEATED,

        /// <summary>
        /// The failed photo list of a ZMM terminal and clock list of a ZAM terminal, which their
        /// handlers let pass; no file gives their codes.
        /// </summary>
        DeviceError_UploadPhotoListNG = -20001,
        DeviceError_ListClockNG = -20002
    }
}
