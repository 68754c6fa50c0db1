/*
 * An exception type with only default and message constructors, both passed to Exception.
 */
using System;

namespace BrabeTro
{
    public class TestDbConnectionException: Exception
    {
        public TestDbConnectionException()
            : base()
        {
        }

        public TestDbConnectionException(string szMsg)
            : base(szMsg)
        {
        }
    }
}
