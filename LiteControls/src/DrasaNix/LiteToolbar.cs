namespace DrasaNix
{
    /// <summary>
    /// The forms' toolbar: the form templates give it the shared bar and button styles.
    /// </summary>
    public class LiteToolbar : Toolbar
    {
    }
}
