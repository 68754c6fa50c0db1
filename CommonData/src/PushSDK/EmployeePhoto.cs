/*
 * Carries one employee's photo for an update-photo command, keeping the picture text in m_photo.
 * Photo returns that text after passing the field through Scratch with the data-URI prefix, and
 * base64-decodes it when BitmapEncoded is set. PhotoImage returns the stored text with the prefix
 * in front. GetDevicePayload sends the PIN, a file name built from the ID, the length of Photo and
 * Photo itself. Equality and hashing use only the ID, while ordering uses TimeStamp first and then
 * the ID.
 */
using System;
using System.Collections.Generic;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData.PushSDK
{
    public class EmployeePhoto : CommandTransformable<EmployeePhoto>, IEquatable<EmployeePhoto>, IComparable, IComparable<EmployeePhoto>, IDeviceShippable, IHasheable, ISDKValidable<EmployeePhoto>, ISDKParseable<DeletedEmployeePhoto>
    {
        #region Data fields
        /// <summary>
        /// Data-URI header; the comma is added where it is used, giving the prefix
        /// "data:image/jpeg;base64,".
        /// </summary>
        public const string MimeType = "data:image/jpeg;base64";

        private string m_photo;
        #endregion

        #region Constructor

        public EmployeePhoto()
        { }

        #endregion

        /// <summary>
        /// Same key layout as Employee. EmployeeID must be non-null here, because PadLeft is called
        /// on it.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", this.TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", this.TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"EmployeeId", this.EmployeeID.PadLeft(CodeLengths.EmployeeId, '0')}
        };

        public Enum Subject => CommandSubject.UserPhoto;

        public string HashedKey => JoinKeyFieldsValues("EmployeeId");

        #region Properties

        public override CommandTaskType TaskType => CommandTaskType.UpdateEmployeePhoto;

        public string Hash => m_hash;

        public bool BitmapEncoded { get; set; }
        public long TimeStamp { get; set; }
        public string EmployeeID { get; set; }

        public string Photo
        {
            get
            {
                if (!this.ContainsPhoto())
                    return null;

                // m_photo is passed by reference, so this call inside a getter can change the
                // stored value that PhotoImage and ContainsPhoto read later.
                StringExtensions.Scratch(ref m_photo, $"{MimeType},", true);

                return this.BitmapEncoded ? m_photo.Base64Decode() : m_photo;
            }
            set => m_photo = value;
        }

        public string PhotoImage
        {
            get
            {
                if (!this.ContainsPhoto())
                    return null;

                // Built from the raw field, without the Scratch call or the decoding that Photo
                // applies.
                return $"{MimeType},{m_photo}";
            }
        }
        #endregion

        #region Implementation of  IParseable <ISDKDeletable>

        /// <inheritdoc />
        bool ISDKParseable<DeletedEmployeePhoto>.CanParse()
        {
            // PhotoImage is null exactly when ContainsPhoto is false, so an entity with no photo
            // is treated as a deletion.
            return string.IsNullOrEmpty(this.PhotoImage);
        }

        /// <inheritdoc />
        DeletedEmployeePhoto ISDKParseable<DeletedEmployeePhoto>.ParseEntity()
        {
            return new DeletedEmployeePhoto
            {
                EmployeeID = this.EmployeeID
            };
        }

        #endregion

        #region Implementation of ICommandTransformable

        /// <inheritdoc />
        protected override EmployeePhoto InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        #endregion

        /// <summary>
        /// Requires a photo, because Photo is null when ContainsPhoto is false and its Length is
        /// read. Size is the character count of the content string, which is the decoded text when
        /// BitmapEncoded is set. The file name keeps the ID as stored, e.g. "007.jpg". No newline
        /// is appended, so the record ends with a tab.
        /// </summary>
        public string GetDevicePayload()
        {
            string base64Image = this.Photo;

            string dataString =
                  $"{LEmployeePhoto.PINLabel}={EmployeeID.ToIntString()}{LCommon.Tab}" +
                  $"{LEmployeePhoto.FileNameLabel}={this.EmployeeID}.jpg{LCommon.Tab}" +
                  $"{LEmployeePhoto.SizeLabel}={base64Image.Length}{LCommon.Tab}" +
                  $"{LEmployeePhoto.ContentLabel}={base64Image}{LCommon.Tab}";

            return dataString;
        }

        #region  Implementation of ISDKValidable

        /// <inheritdoc />
        public SDKValidationResult<EmployeePhoto> Validate()
        {
            SDKValidationResult<EmployeePhoto> sdkValidationResult = new SDKValidationResult<EmployeePhoto>(this);

            if (string.IsNullOrEmpty(EmployeeID))
                sdkValidationResult.AddError(ImportanceLevel.Mandatory, "EmployeeID is mandatory.");

            return sdkValidationResult;
        }

        #endregion
        public bool ContainsPhoto() => !string.IsNullOrEmpty(this.m_photo);

        #region Equality members

        public bool Equals(EmployeePhoto other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Only the ID matters, compared ordinally and case-sensitively, so "007" and "7" are
            // different photos. Timestamp and content are ignored.
            return this.EmployeeID == other.EmployeeID;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != this.GetType())
                return false;

            return Equals((EmployeePhoto)obj);
        }

        public override int GetHashCode()
        {
            return this.EmployeeID?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// An earlier TimeStamp sorts first, and equal timestamps fall back to ordinal ID order. A
        /// null other sorts first.
        /// </summary>
        public int CompareTo(EmployeePhoto other)
        {
            if (ReferenceEquals(this, other))
                return 0;

            if (ReferenceEquals(null, other))
                return 1;

            int timeStampComparison = this.TimeStamp.CompareTo(other.TimeStamp);
            if (timeStampComparison != 0)
                return timeStampComparison;

            return string.Compare(this.EmployeeID, other.EmployeeID, StringComparison.Ordinal);
        }

        public int CompareTo(object obj)
        {
            if (ReferenceEquals(null, obj))
                return 1;

            if (ReferenceEquals(this, obj))
                return 0;

            var other = obj as EmployeePhoto;
            if (other == null)
                throw new ArgumentException("Object must be of type EmployeePhoto");

            return this.CompareTo(other);
        }

        #endregion

        #region Overrides of Object

        /// <inheritdoc />
        public override string ToString()
        {
            string employeeId = EmployeeID.IfNullAndQuoted("Employee: ", empty: true) ?? "";
            string encoding = this.BitmapEncoded.IfNullAndQuoted("BITMAP","BASE64", empty: true) ?? "";

            // The validation result is converted to string and appended, so a missing ID shows in
            // the text.
            string validate = ((string) this.Validate()).IfNullAndQuoted(empty: true) ?? "";

            return $"{this.Subject.ToString().ToDatabaseField(15)}: {employeeId}{encoding}{validate}";
        }
        #endregion
    }
}
