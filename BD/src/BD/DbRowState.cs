namespace BD
{
    /// <summary>
    /// State of a row in the *_ESTADO tables (Estado) that is still to be sent to the terminals:
    /// 0 is to be deleted from them, 1 to be loaded onto them, as the device handler clears them.
    /// </summary>
    public enum DbRowState
    {
        Deleted = 0,
        Modified = 1,
        // A terminal saved and in use (the terminals form records it last, beside Modified).
        Active = 2,

        Delete = Deleted,
        DELETED = Deleted,
        ELIMINADO = Deleted,
        SynchronizeToDelete = Deleted,
        Modify = Modified,
        MODIFIED = Modified,
        MODIFICADO = Modified,
        Synchronize = Modified,
    }
}
