/*
 * Base for a log entry bound to a file. Subclasses supply the folder, name and extension that form
 * FilePath. GetContent builds the line from the local time stamp, an optional elapsed time, a
 * start or end marker, and the content. Equality and hashing use only FilePath, so entries for the
 * same file are equal whatever their stamp or content; the object overload also requires the same
 * runtime type.
 */
using System;
using System.IO;
using Shared.Common.Extensions;

namespace CommonData.Log
{
    public abstract class LogFile : IEquatable<LogFile>
    {
        protected LogFile(DateTime stamp, bool isStart, string content)
        {
            Stamp = stamp;
            IsStart = isStart;
            Content = content;
        }

        #region Properties

        public DateTime Stamp { get; }
        public TimeSpan? Elapsed { get; protected set; }

        protected bool IsStart { get; }
        protected virtual string StartString => "START";
        protected virtual string EndString => "END";
        protected string Content { get; }

        public abstract string FolderPath { get; }
        protected abstract string FileName { get; }
        protected abstract string Extension { get; }
        public string FilePath => Path.Combine(FolderPath, FileName + "." + Extension); 

        #endregion Properties

        /// <summary>
        /// Elapsed is formatted as minutes, seconds and milliseconds, so hours are dropped: 1:02:03
        /// prints as 02:03.000. When Elapsed is unset, the middle part is whatever IfNullAndQuoted
        /// yields for null.
        /// </summary>
        public virtual string GetContent() => $"{Stamp.ToLocalTime():dd/MM/yyyy HH:mm:ss.fff}{(Elapsed.HasValue ? $" {Elapsed.Value:mm\\:ss\\.fff}" : null).IfNullAndQuoted()} {(IsStart ? StartString : EndString)} {Content}";
        
        public virtual void SetElapsed(DateTime stamp)
        {
            // Stores the absolute gap whichever stamp is earlier. For example, Stamp 10:00:00 and
            // stamp 10:00:02.5 give 2.5 s, and the reverse order gives the same result.
            Elapsed = System.Collections.Generic.Comparer<DateTime>.Default.Compare(Stamp, stamp) == -1 ? stamp - Stamp : Stamp - stamp;
        }

        #region IEquatable<LogFile> Implementation

        public bool Equals(LogFile other)
        {
            if (other == null) { return false; }
            return FilePath == other.FilePath;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            if (obj.GetType() != GetType()) { return false; }
            return Equals((LogFile)obj);
        }

        public override int GetHashCode() => FilePath.GetHashCode(); 

        #endregion IEquatable<LogFile> Implementation
    }
}
