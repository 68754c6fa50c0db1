/*
 * Defines exceptions for talking to devices. They are built on ApplicationException rather than
 * WatchdogException, so they carry no error code or importance level. CommunicationException holds
 * the device IP, serial number, device id, petition and command; its subclasses differ only in
 * type and in which of these they fill. Every subclass passes string.Empty for the command, and
 * many do so for the device id as well. DeviceNotFoundException sits outside this hierarchy.
 */
namespace Shared.Exceptions
{
    using System;

    #region CommunicationException

    /// <summary>
    /// Signals unusable data received from a device; the parameterless constructor leaves every
    /// field null.
    /// </summary>
    public class BadDataReceivedException : CommunicationException
    {
        public BadDataReceivedException()
        {
        }

        /// <summary>
        /// Keeps only the IP and the petition; the message, serial and device id become empty
        /// strings.
        /// </summary>
        public BadDataReceivedException(string ip, string petition)
            : base(string.Empty, ip, string.Empty, string.Empty, petition, string.Empty)
        {
        }
        
        public BadDataReceivedException(string msg, string ip, string serial, string deviceId, string petition)
            : base(msg, ip, serial, deviceId, petition, string.Empty)
        {
        }

        public BadDataReceivedException(string msg, string ip, string serial, string deviceId, string petition, Exception inner)
            : base(msg, ip, serial, deviceId, petition, string.Empty, inner)
        {
        }
    }

    /// <summary>
    /// Carries only a message, so DeviceIP and the other device fields read null.
    /// </summary>
    public class BadIpException : CommunicationException
    {
        public BadIpException(string msg)
            : base(msg)
        {
        }

        public BadIpException(string msg, Exception inner)
            : base(msg, inner)
        {
        }
    }

    /// <summary>
    /// Same shape as BadIpException: a message and an optional inner exception, with no device
    /// fields set.
    /// </summary>
    public class BadPortException : CommunicationException
    {
        public BadPortException(string msg)
            : base(msg)
        {
        }

        public BadPortException(string msg, Exception inner)
            : base(msg, inner)
        {
        }
    }

    /// <summary>
    /// Common base for device errors; a single catch of this type handles every subclass in this
    /// file except DeviceNotFoundException.
    /// </summary>
    public class CommunicationException : ApplicationException
    {
        /// <summary>
        /// These fields are set only by the two detailed constructors; afterwards only Petition and
        /// Command can be changed through their setters.
        /// </summary>
        private string m_ip;
        private string m_serial;
        private string m_deviceId;
        private string m_petition;
        private string m_command;

        public string DeviceIP
        {
            get { return m_ip; }
        }

        public string DeviceSN
        {
            get { return m_serial; }
        }

        public string DeviceID
        {
            get { return m_deviceId; }
        }

        public string Petition
        {
            get { return m_petition; }
            set { m_petition = value; }
        }

        public string Command
        {
            get { return m_command; }
            set { m_command = value; }
        }

        /// <summary>
        /// The empty and message-only constructors leave all five fields null, not empty.
        /// </summary>
        public CommunicationException()
        { }

        public CommunicationException(string msg)
            : base(msg)
        { }

        public CommunicationException(string msg, Exception inner)
            : base(msg, inner)
        { }

        /// <summary>
        /// Stores every argument unchanged, with the same assignments repeated in the overload that
        /// also keeps an inner exception.
        /// </summary>
        public CommunicationException(string msg, string ip, string serial, string deviceId, string petition, string command)
            : base(msg)
        {
            m_ip = ip;
            m_serial = serial;
            m_deviceId = deviceId;
            m_petition = petition;
            m_command = command;
        }

        public CommunicationException(string msg, string ip, string serial, string deviceId, string petition, string command, Exception inner)
            : base(msg, inner)
        {
            m_ip = ip;
            m_serial = serial;
            m_deviceId = deviceId;
            m_petition = petition;
            m_command = command;
        }
    }

    /// <summary>
    /// Derives directly from ApplicationException, so a catch of CommunicationException misses it.
    /// The serial is embedded in the message, so "ABC" gives "Device with Serial Number ABC was not
    /// found".
    /// </summary>
    public class DeviceNotFoundException : ApplicationException
    {
        public DeviceNotFoundException(string deviceSN)
            : base(string.Format("Device with Serial Number {0} was not found", deviceSN))
        { }
    }

    /// <summary>
    /// The employee, face, fingerprint and unified bio-data exceptions share one shape: the IP,
    /// serial and petition are kept, while the device id and command are empty.
    /// </summary>
    public class EmployeeException : CommunicationException
    {
        public EmployeeException()
        { }

        public EmployeeException(string msg, string ip, string serial, string petition)
            : base(msg, ip, serial, string.Empty, petition, string.Empty)
        { }

        public EmployeeException(string msg, string ip, string serial, string petition, Exception inner)
            : base(msg, ip, serial, string.Empty, petition, string.Empty, inner)
        { }
    }
   
    public class FaceException : CommunicationException
    {
        public FaceException()
        { }

        public FaceException(string msg, string ip, string serial, string petition)
            : base(msg, ip, serial, string.Empty, petition, string.Empty)
        { }

        public FaceException(string msg, string ip, string serial, string petition, Exception inner)
            : base(msg, ip, serial, string.Empty, petition, string.Empty, inner)
        { }
    }

    public class FingerprintException : CommunicationException
    {
        public FingerprintException()
        { }

        public FingerprintException(string msg, string ip, string serial, string petition)
            : base(msg, ip, serial, string.Empty, petition, string.Empty)
        { }

        public FingerprintException(string msg, string ip, string serial, string petition, Exception inner)
            : base(msg, ip, serial, string.Empty, petition, string.Empty, inner)
        { }
    }

    public class NoHandlerImplementedException : CommunicationException
    {
        public NoHandlerImplementedException() { }

        public NoHandlerImplementedException(string msg, string ip, string serial, string deviceId, string petition)
            : base(msg, ip, serial, deviceId, petition, string.Empty)
        { }

        public NoHandlerImplementedException(string msg, string ip, string serial, string deviceId, string petition, Exception inner)
            : base(msg, ip, serial, deviceId, petition, string.Empty, inner)
        { }
    }

    /// <summary>
    /// The operation and photo exceptions require an inner exception; their SN argument fills
    /// DeviceSN.
    /// </summary>
    public class OperationException : CommunicationException
    {
        public OperationException(string msg, string ip, string SN, string petition, Exception inner)
            : base(msg, ip, SN, string.Empty, petition, string.Empty, inner)
        {
        }
    }

    public class PhotoException : CommunicationException
    {
        public PhotoException(string msg, string ip, string SN, string petition, Exception inner)
            : base(msg, ip, SN, string.Empty, petition, string.Empty, inner)
        {
        }
    }

    /// <summary>
    /// Unlike the employee-style types, the punch and no-handler exceptions keep the device id as
    /// given.
    /// </summary>
    public class PunchException : CommunicationException
    {
        public PunchException()
        { }

        public PunchException(string msg, string ip, string serial, string deviceId, string petition)
            : base(msg, ip, serial, deviceId, petition, string.Empty)
        { }

        public PunchException(string msg, string ip, string serial, string deviceId, string petition, Exception inner)
            : base(msg, ip, serial, deviceId, petition, string.Empty, inner)
        { }
    }

    public class UnifiedBioDataException : CommunicationException
    {
        public UnifiedBioDataException()
        { }

        public UnifiedBioDataException(string msg, string ip, string serial, string petition)
            : base(msg, ip, serial, string.Empty, petition, string.Empty)
        { }

        public UnifiedBioDataException(string msg, string ip, string serial, string petition, Exception inner)
            : base(msg, ip, serial, string.Empty, petition, string.Empty, inner)
        { }
    }

    /// <summary>
    /// The message-only overload leaves the IP, serial and petition null.
    /// </summary>
    public class UnknownPetitionFromHost : CommunicationException
    {
        public UnknownPetitionFromHost(string msg, string ip, string serial, string petition)
            : base(msg, ip, serial, string.Empty, petition, string.Empty)
        {
        }

        public UnknownPetitionFromHost(string msg) : base(msg)
        {
        }
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal and cannot be caught by its own type
    /// outside this assembly.
    /// </summary>
    class UnknownTerminalConnectionException : CommunicationException
    {
        public UnknownTerminalConnectionException(string msg, string ip, string serial, string petition)
            : base(msg, ip, serial, string.Empty, petition, string.Empty)
        {
        }

        public UnknownTerminalConnectionException(string msg) : base(msg)
        {
        }
    }



    #endregion
}
