namespace Wizard
{
    /// <summary>
    /// Role of a page in the wizard: Begin has no Previous, End has neither Next nor Previous, and
    /// an Action page must be allowed (State) by its handlers before Next moves on.
    /// </summary>
    public enum WizardPageType
    {
        Begin,
        Intermediate,
        Action,
        End
    }
}
