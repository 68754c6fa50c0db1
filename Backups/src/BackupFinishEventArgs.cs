/*
 * Bundles the outcome of a backup run: a failed map and a backed-up map, each keyed by string,
 * then by DbGroup, down to a list of strings, plus an error flag. The constructor keeps the
 * caller's dictionaries by reference, so later changes to them show through Failed and Backuped.
 */
using System.Collections.Generic;



namespace Backups

{
    public sealed class BackupFinishEventArgs

    {

        #region Attributes

        private Dictionary<string, Dictionary<BD.DbGroup, List<string>>> m_listFailed;

        private Dictionary<string, Dictionary<BD.DbGroup, List<string>>> m_listBackuped;

        private bool m_withErrors;

        #endregion



        #region Constructors

        public BackupFinishEventArgs(Dictionary<string, Dictionary<BD.DbGroup, List<string>>> listFailed, Dictionary<string, Dictionary<BD.DbGroup, List<string>>> listBackuped, bool errors)

        {

            // The flag is passed in, not derived from listFailed, so it can disagree with what
            // Failed holds.
            this.m_withErrors = errors;

            this.m_listFailed = listFailed;

            this.m_listBackuped = listBackuped;

        }

        #endregion



        #region Properties

        public bool Errors

        {

            get { return this.m_withErrors; }

        }



        public Dictionary<string, Dictionary<BD.DbGroup, List<string>>> Failed

        {

            get { return this.m_listFailed; }

        }



        public Dictionary<string, Dictionary<BD.DbGroup, List<string>>> Backuped

        {

            get { return this.m_listBackuped; }

        }

        #endregion

    }

}
