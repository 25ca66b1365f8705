/// <summary>
/// Option buttons whose arrow buttons use the Orphan highlight family instead of ArrowFamily.
/// </summary>
public class PopulateOptionArrows : PopulateOptionButtons
{
    protected override void InstanciateComponent()
    {
        base.InstanciateComponent();
        ArrowFamily = UiFamilyEnum.Orphan;
    }
}
