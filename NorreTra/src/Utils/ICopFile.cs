/*
 * Base for copy-file readers, holding the header that marks the newer format.
 */
using System;

namespace Utils
{
    public abstract class ICopFile
    {
        protected ICopFile()
        {
        }

        protected static String versionHeader = "<PSD Copy File v.2.0>";
    }
}
