namespace MelroRen.ZaprPanels.ShareWizard
{
    /// <summary>
    /// The basic share wizard's personal-message step (its layout is in the designer file).
    /// </summary>
    public partial class ShareWizardPanel5
    {
    }
}
