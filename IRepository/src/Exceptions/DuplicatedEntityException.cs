/*
 * Exception for an entity that already exists, with an optional inner cause.
 */
using System;

namespace IRepository.Exceptions
{
    public class DuplicatedEntityException : RepositoryException
    {
        public DuplicatedEntityException(string msg, Exception inner = null) : base(msg, inner)
        {
        }
    }
}
