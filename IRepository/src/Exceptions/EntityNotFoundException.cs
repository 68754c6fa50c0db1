/*
 * Exception for a requested entity that could not be found, with an optional inner cause.
 */
using System;

namespace IRepository.Exceptions
{
    public class EntityNotFoundException : RepositoryException
    {
        public EntityNotFoundException(string msg, Exception inner = null) : base(msg, inner)
        {
        }
    }
}
