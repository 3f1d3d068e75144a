using UnityEngine;

public static partial class Host
{
	/// <summary>The level scene's panels, under the SpeedoMeter (which finds the level-failed panel as its
	/// child): pause, level complete (not in Endless), level failed, gift box, shop and in-app pages; and the
	/// ad, Facebook and store scripts. Each panel's slide tween calls on its finish the handler the scene
	/// wires to it.</summary>
	static void BuildLevelPanels(int index)
	{
		GameObject root = GameObject.Find("SpeedoMeter");
		SpeedoMeter speedo = root.GetComponent<SpeedoMeter>();
		Font font = (Font)Resources.Load("FasterOne-Regular", typeof(Font));

		PauseController pause = Make<PauseController>("PauseController", root);
		pause.myFont = font;
		pause.myColor = Color.white;
		GameObject pauseContainer = Make("PauseContainer", root);
		Slide(pauseContainer, pause, "OnTweenFinish", false);
		Label("PauseTitle", pauseContainer, "Paused");

		// The gift box comes before the result panels: LevelFailed finds it in Awake, LevelComplete in Start.
		GameObject giftBox = Make("GifBoxContainer", root);
		GiftBoxController gift = giftBox.AddComponent<GiftBoxController>();
		Slide(giftBox, gift, "OnTweenFinished", true);
		gift.box = Make("Box", giftBox);
		gift.box.AddComponent<UISprite>().spriteName = "box1";
		gift.box.AddComponent<UIButton>().normalSprite = "box1";
		gift.blast = Make("Blast", giftBox);
		gift.blast.AddComponent<ParticleSystem>();
		gift.totalCoinsLabel = Label("TotalCoinsLabel", giftBox).gameObject;
		GameObject coin = Make("Coin2");
		coin.AddComponent<UISprite>().spriteName = "coin";
		coin.AddComponent<MoveCoin2>();
		gift.coins = Engine.Prefab(coin);

		if (index != 11)
		{
			GameObject complete = Make("LevelCompleteContainer", root);
			LevelComplete lc = complete.AddComponent<LevelComplete>();
			Slide(complete, speedo, "Reload", false);
			ResultPanel(complete, "", lc, null);
			Label("CompleteTitle", Spinning("CompleteContainer", complete), "Level Complete");
		}
		GameObject failed = Make("LevelFailedContainer", root);
		LevelFailed lf = failed.AddComponent<LevelFailed>();
		Slide(failed, speedo, "Reload", false);
		ResultPanel(failed, "2", null, lf);
		Label("FailTitle", Spinning("FailContainer", failed), "Level Failed");

		// The spin panel: the SpeedoMeter hides it in Awake, and nothing in the level shows it again.
		Make("SpinContainer", root);

		GameObject shop = Make("ShopWindowContainer", root);
		ShopController sc = shop.AddComponent<ShopController>();
		Slide(shop, sc, "OnTweenFinished", false);
		sc.magnetBuy = BuyButton("MagnetBuy", shop);
		sc.shieldBuy = BuyButton("ShieldBuy", shop);
		sc.boosterBuy = BuyButton("BoosterBuy", shop);
		sc.spinWheelBuy = BuyButton("SpinWheelBuy", shop);
		sc.magnetCount = Label("MagnetCount", shop).gameObject;
		sc.shieldCount = Label("ShieldCount", shop).gameObject;
		sc.boosterCount = Label("BoosterCount", shop).gameObject;
		sc.spinWheelCount = Label("SpinWheelCount", shop).gameObject;
		sc.coinCount = Label("CoinCount", shop).gameObject;

		GameObject inApp = Make("InAppContainer", root);
		InAppController ic = inApp.AddComponent<InAppController>();
		Slide(inApp, ic, "OnTweenFinished", false);
		ic.coinCount = Label("CoinCount", inApp).gameObject;

		Make<UnityAdsExample>("UnityAdsExample").zoneId = "rewardedVideo";
		Make<AdMobManager>("AdMobManager");
		Make<FbScript>("FbScript");
		Make<Purchaser>("Purchaser");
	}

	/// <summary>A panel's slide in from above the screen; its finish calls target.method.</summary>
	static void Slide(GameObject panel, MonoBehaviour target, string method, bool enabled)
	{
		TweenPosition t = panel.AddComponent<TweenPosition>();
		t.from = new Vector3(0, 720, 0);
		panel.transform.localPosition = t.from;
		t.duration = 0.5f;
		t.onFinished.Add(new EventDelegate(target, method));
		t.enabled = enabled;
	}

	/// <summary>An object with an idle rotation tween, which the panel scripts play.</summary>
	static GameObject Spinning(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<TweenRotation>().enabled = false;
		return go;
	}

	/// <summary>A buy button: its collider is what ShopController turns off while coins are short.</summary>
	static GameObject BuyButton(string name, GameObject shop)
	{
		GameObject button = Make(name, shop);
		button.AddComponent<BoxCollider>().isTrigger = true;
		return button;
	}

	/// <summary>What LevelComplete and LevelFailed look up in their panel: the reason, the best and this
	/// run's cash and coins, the totals, the spin tokens (the wheel sprite is the container's fourth
	/// child) and the position; the containers are named with the given suffix.</summary>
	static void ResultPanel(GameObject panel, string suffix, LevelComplete lc, LevelFailed lf)
	{
		Spinning("Reason", panel).AddComponent<UILabel>();
		GameObject best = Make("BestContainer", panel);
		GameObject bestCash = Label("LevelBestCash", best).gameObject;
		GameObject earned = Label("EarnedCash", best).gameObject;
		GameObject bestCoins = Make("BestCoinContainer", panel);
		GameObject bestCoin = Label("LevelBestCoin", bestCoins).gameObject;
		GameObject collected = Label("CollectedCoin", bestCoins).gameObject;
		Label("TotalCash", Make("TotalCashContainer" + suffix, panel));
		Label("TotalCoin", Make("TotalCoinContainer" + suffix, panel));
		GameObject spins = Make("SpinWheelContainer" + suffix, panel);
		Make<UISprite>("Background", spins);
		Label("SpinTitle", spins, "Spins");
		Label("TotalSpinWheel", spins);
		Spinning("WheelSprite", spins).AddComponent<UISprite>().spriteName = "spinwheel";
		Label("PositionLabel", Make("PositionContainer" + suffix, panel));
		if (lc != null)
		{
			lc.levelBestCah = bestCash;
			lc.earnedCash = earned;
			lc.bestContainer = best;
			lc.bestCoinContainer = bestCoins;
			lc.levelBestCoin = bestCoin;
			lc.collectedCoin = collected;
		}
		else
		{
			lf.levelBestCah = bestCash;
			lf.earnedCash = earned;
			lf.bestContainer = best;
			lf.bestCoinContainer = bestCoins;
			lf.levelBestCoin = bestCoin;
			lf.collectedCoin = collected;
		}
	}
}
