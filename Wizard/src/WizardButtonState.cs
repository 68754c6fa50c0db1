namespace Wizard
{
    /// <summary>
    /// How a page shows one of its navigation buttons.
    /// </summary>
    public enum WizardButtonState
    {
        Enabled,
        Disabled,
        Hidden
    }
}
