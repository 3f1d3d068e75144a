using System.Globalization;
using UnityEngine;

/// <summary>
/// Frames-per-second readout: while enabled it writes the frame rate, averaged over each interval,
/// into the GUIText on its object as "NN.NN FPS".
/// </summary>
public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;

	float elapsed;
	int frames;

	void Update ()
	{
		elapsed += Time.deltaTime;
		frames++;
		if (elapsed >= updateInterval)
		{
			GetComponent<GUIText>().text = (frames / elapsed).ToString("F2", CultureInfo.InvariantCulture) + " FPS";
			elapsed = 0;
			frames = 0;
		}
	}
}
