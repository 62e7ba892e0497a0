/// <summary>
/// Names the info panels of InformationCont; the panels carry their value in the inspector.
/// </summary>
public enum InfoEnum
{
}
