using UnityEngine;

public static partial class Host
{
	static void RegisterTraffic() { }
	static void BuildLevel(int index)
	{
		BuildLevelHud(index);
		BuildLevelPanels(index);
	}
	/// <summary>Holds the accelerator pedal for the coming frames.</summary>
	public static void HoldAccelerator() { }
}
