using UnityEngine;

public static partial class Host
{
	static void BuildLevelPanels(int index) { }
}
