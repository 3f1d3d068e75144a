/*
 * On each GUI pass, shows an ad while GameController.isCallVideo is set, then clears that flag so
 * one request plays once.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour {
    public string zoneId;

    void OnGUI() {
        if (string.IsNullOrEmpty(zoneId))
                {
            // An empty zone id is turned into null before reaching Show.
            zoneId = null;
                }
	ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

	if (GameController.isCallVideo)
		{
		Advertisement.Show (zoneId, options);
		GameController.isCallVideo = false;
		}
    }

    void HandleShowResult (ShowResult result) {
        switch (result) {
        case ShowResult.Finished:
            // Only Finished pays; for example, 100 stored coins become 120.
            PlayerPrefs.SetInt ("coin",PlayerPrefs.GetInt("coin")+20);
            break;
        }
    }
}
