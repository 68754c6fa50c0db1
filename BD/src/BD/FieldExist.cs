namespace BD
{

    public enum FieldExists
    {
        /// <summary>
        /// Error is implicitly 2; default(FieldExists) is Exist, not Error.
        /// </summary>
        Exist =0, NotExist = 1,  Error
    }

}
