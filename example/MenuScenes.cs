using UnityEngine;

public static partial class Host
{
	static void BuildMainMenu() { }
	static void BuildGarage() { }
	static void BuildCharacterSelect() { }
}
