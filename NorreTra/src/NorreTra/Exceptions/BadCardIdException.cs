using System;
using System.Collections.Generic;

namespace NorreTra.Exceptions
{
    /// <summary>
    /// Cards of an import file that are no positive number, or that are repeated in the file
    /// (<see cref="DuplicatedCards"/>) or held by another employee of the database (<see cref="ExistingCards"/>).
    /// </summary>
    public class BadCardIdException : Exception
    {
        public List<string> DuplicatedCards { get; } = new List<string>();

        public List<string> ExistingCards { get; } = new List<string>();

        public BadCardIdException(Exception innerException, string message)
            : base(message, innerException)
        {
        }

        public BadCardIdException(Exception innerException, List<string> duplicatedCards, List<string> existingCards)
            : base(string.Empty, innerException)
        {
            DuplicatedCards = duplicatedCards;
            ExistingCards = existingCards;
        }
    }
}
