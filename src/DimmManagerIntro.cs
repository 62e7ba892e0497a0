/// <summary>
/// The intro scene's dimmers.
/// </summary>
public class DimmManagerIntro : DimmManager
{
	public static new DimmManagerIntro Instance;

	protected override void Awake()
	{
		base.Awake();
		Instance = this;
	}
}
