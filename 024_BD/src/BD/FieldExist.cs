namespace BD
{

    public enum FieldExist
    {
        /// <summary>
        /// Error is implicitly 2; default(FieldExist) is Exist, not Error.
        /// </summary>
        Exist =0, NotExist = 1,  Error
    }

}
