
/*
 * Describes one restore step: a DbGroup moved from a source to a destination, each with an
 * optional description. Both constructors are private, so instances come only from Create. After
 * creation only the destination and its description can change, through SetDestination. Equality
 * and hashing use source, destination and group, and ignore both descriptions.
 */
using BD;

namespace Backups
{
    public class BackupRestoreInfo
    {
        public DbGroup Group { get; private set; }

        public string Source { get; private set; }

        public string Destination { get; private set; }

        public string SourceDescription { get; private set; }

        public string DestinationDescription { get; private set; }


        private BackupRestoreInfo(string source, string sourceDescription, string destination, string destinationDescription, DbGroup group)
        {

            this.Source = source;
            this.SourceDescription = sourceDescription;
            this.Destination = destination;
            this.DestinationDescription = destinationDescription;
            this.Group = group;

        }

        private BackupRestoreInfo(string source, string destination, DbGroup group)
        : this(source, null, destination, null, group)
        {

        }


        public static BackupRestoreInfo Create(string source, string destination, DbGroup group, string sourceDescription = null, string destinationDescription = null)
        {
            return new BackupRestoreInfo(source, sourceDescription, destination, destinationDescription, group);
        }


        /// <summary>
        /// Changing the destination also changes Equals and GetHashCode, so an instance already
        /// held in a HashSet or used as a dictionary key can no longer be found after this call.
        /// </summary>
        public void SetDestination(string destination, string destinationDescription = null)
        {
            this.Destination = destination;
            this.DestinationDescription = destinationDescription;
        }

        /// <summary>
        /// A step is the same step when its source, destination and group are: the restore window
        /// finds a queued step again by those of its row.
        /// </summary>
        public override bool Equals(object obj) => obj is BackupRestoreInfo info && info.Source == Source && info.Destination == Destination && info.Group == Group;

        /// <summary>
        /// Hashes the same three fields Equals compares, so equal steps always get equal hashes; a
        /// null Source or Destination joins as an empty string.
        /// </summary>
        public override int GetHashCode() => (Source + ";" + Destination + ";" + Group).GetHashCode();

    }


}
