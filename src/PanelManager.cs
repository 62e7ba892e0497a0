using System.Collections.Generic;

/// <summary>
/// Keeps the panels of the screen; each Panel registers itself when it wakes.
/// </summary>
public static class PanelManager
{
	public static List<Panel> panels = new List<Panel>();

	public static void RegisterPanel(Panel panel)
	{
		panels.RemoveAll(p => p == null);
		if (!panels.Contains(panel)) panels.Add(panel);
	}
}
