using UnityEngine;

public static partial class Host
{
	static void BuildModePage() { }
	static void BuildLeaguesPage() { }
	static void BuildEndlessPage() { }
	static void BuildLeagueList(int index) { }
	static void BuildSpinWheel() { }
	static void BuildSpinAfterLevel() { }
}
