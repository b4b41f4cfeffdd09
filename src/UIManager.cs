using UnityEngine;
using System.Collections;
using Stores;
using UnityEngine.Advertisements;

public class UIManager : MonoBehaviour {

	public static bool IsEnableReviewReward = false;
	public string configUrl = string.Empty;
	IEnumerator DownloadJsonDescriptor(){
		//download the remote configuration
		WWW www = new WWW(configUrl);
		yield return www;
		if (www.error != null){
			Debug.LogError("CrossPromo: WWW error: " + www.error);
		}else{
			//parse the result
			SimpleJSON.JSONNode rootNode = SimpleJSON.JSON.Parse(www.text);
			//process it
			IsEnableReviewReward = rootNode["EnableReviewReward"].AsBool;

			Debug.Log("Enable Reward " + IsEnableReviewReward);
		}
	}
	public enum eGameStage
	{
		MainMenu = 0,
		GamePlay = 1,
		Pause = 2,
	}

	public enum eMainMenu
	{
		CTMainMenu = 0,
		CTSetting = 1,
		CTShop = 2,
		CTPlayer = 3,
	}

	public enum eShop
	{
		Coins = 0,
		Revives = 1,
		Items = 2,
		Upgrades = 3,
	}

	public eGameStage GameStage = eGameStage.MainMenu;
	eMainMenu		  mainMenu  = eMainMenu.CTMainMenu;
	eShop			  shop		= eShop.Coins;

	Vector3 mainCamPos;
	Vector3 playerCamPos;
	public Camera cam;
	int camPos;

	GameData gameData; 

	[Header("Game Center")]
	public string leaderboardID;

	#region MainMenu

	[Header("MainMenu")]

	public UILabel lblMainCoin;
	
	public UILabel lblMainLevel;
	public UISprite spMainExp;

	public GameObject UIDiscount;
	public GameObject UIRate;
	public GameObject UIThanksCoin;

	public GameObject UIMainMenu;

	public GameObject CTMainMenu;
	public GameObject CTSetting;
	public GameObject CTShop;
	public GameObject Shop_Coins;
	public GameObject Shop_Revives;
	public GameObject Shop_Items;
	public GameObject Shop_Upgrades;
	public GameObject CTPlayer;

	public GameObject UIGamePlay;

	public GameObject CTGamePlay;
	public GameObject CTEnd;
	public GameObject End_Revive;
	public GameObject ShopInGame_Revive;
	public UILabel	  lblCoolDown;
	public GameObject End_Summary;

	public GameObject UIPause;

	// Setting
	public UILabel lblSound;
	public UILabel lblMusic;
	public UILabel lblBlood;

	// Player
	public UILabel	lblBuySkin;
	public UILabel 	lblNameSkin;
	public UILabel	lblPriceSkin;
	public UIButton	btnPlayerBack;
	public UILabel	lblBuyWeapon;
	public UILabel 	lblNameWeapon;
	public UILabel	lblPriceWeapon;
	public UISprite	spAttSpeed;
	public UISprite	spMag;
	public UISprite	spReloadSpeed;
	public UISprite	spDamage;

	int skinBack;
	int weaponBack;

	// Shop
	public UILabel lblAdrenalines;
	public UILabel lblGrenade;
	public UILabel lblRocket;
	public UILabel lblPriceGrenade;
	public UILabel lblPriceRocket;
	public UILabel lblPriceLifeLevel;
	public UILabel lblPriceGrenadeLevel;
	public UILabel lblPriceRocketLevel;
	public UILabel lblPriceShieldLevel;
	public UILabel lblLifeLevel;
	public UILabel lblGrenadeLevel;
	public UILabel lblRocketLevel;
	public UILabel lblShieldLevel;

	#endregion

	#region GamePlay

	[Header("GamePlay")]

	public GameObject lblMessage;
	public UILabel	  lblText;

	public GameObject spBlood;
	public GameObject spBloodSub;
	bool bReloading;

	Animator anim;

	bool bInRevive;
	public bool ctComp;
	public bool buyFromGamePlay = false;

	public float maxRevive = 5f;
	float   ctRevive = 5f;

	// Revive
	bool 	bShopInGame;
	public UILabel	lblAdrenalinesInGame;

	// Summary
	int hiScore;

	GK_Leaderboard loadedLeaderboard;

	public UILabel lblLevel;
	public UISprite spExp;

	public UILabel lblRevive;
	public UISprite spProg;
	#endregion

	void Awake()
	{
		// You MUST call this method before
		// using any Game Center features.

		if(GameCenterManager.IsInitialized == false)
		{
			GameCenterManager.Init();
			GlobalVals.GC_LB = leaderboardID;
		}



		if (!gameData) {
			gameData = SingletonBehaviour<GameData>.instance;
		}
	}

	// Use this for initialization
	void Start () {
		StartCoroutine (DownloadJsonDescriptor ());
		string advID = null;
		#if UNITY_ANDROID
		advID = "YOUR_ANDROID_GAME_ID";
		#endif

		#if UNITY_IPHONE
		advID = "YOUR_IOS_GAME_ID";
		#endif

		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize(advID, 
				false);
		}


			
		MusicController.get.PlayMusic (0);
		InitHiScore ();

		lblMessage.SetActive (false);
		spBlood.GetComponent<UISprite> ().alpha = 0;

		GameStage = eGameStage.MainMenu;

		ShowUIMainMenu ();
		OnMainMenu();

		mainCamPos 	 = new Vector3 (0, 2, -3.5f);
		playerCamPos = new Vector3 (0.4f, 2, -3.5f);

		ctRevive = maxRevive;

		lblMainLevel.text = "Level " + gameData.playerExp/1000;
		spMainExp.fillAmount = (gameData.playerExp % 1000) * 0.001f;

		UIDiscount.SetActive(false);

		RefreshUI ();
		Time.timeScale = 1;
	}

	void FixedUpdate()
	{
		if (GameStage == eGameStage.MainMenu) {
			if (camPos == 0) {
				cam.transform.position = Vector3.Lerp (cam.transform.position, mainCamPos, 0.1f);
			} else {
				cam.transform.position = Vector3.Lerp (cam.transform.position, playerCamPos, 0.1f);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		switch (GameStage)
		{
		case eGameStage.MainMenu:
			if(GameData.bComeFromGamePlay)
			{
				GameData.bComeFromGamePlay = false;
				OnPlay();
			}
			else if(GameData.bComeFromRevive)
			{
				GameData.bComeFromRevive = false;
				OnShopAdrenalines();
			}
			break;

		case eGameStage.GamePlay:

			if(!bReloading)
			{
				if(WeaponLauncher.get.reloading)
				{
					bReloading = true;
					lblMessage.SetActive(true);
					lblText.text = "Reloading Bullets";
				}
			}
			else
			{
				if(!WeaponLauncher.get.reloading)
				{
					bReloading = false;
					lblMessage.SetActive(false);
					lblText.text = string.Empty;
				}
			}

			if(PlayerInfo.get.isHit)
			{
				PlayerInfo.get.isHit = false;

				spBlood.GetComponent<TweenAlpha>().enabled = true;
				spBlood.GetComponent<UISprite>().alpha = 1;
				spBlood.GetComponent<TweenAlpha>().ResetToBeginning();
				spBlood.GetComponent<TweenAlpha>().PlayForward();

				spBloodSub.GetComponent<TweenPosition>().ResetToBeginning();
				spBloodSub.GetComponent<TweenPosition>().PlayForward();
			}

			if(!ctComp)
			{
				if(!bInRevive)
				{
					if(PlayerInfo.get.die)
					{
						ShowCTEnd(); 
						bInRevive = true;
					}
				}
				else
				{
					if(!bShopInGame)
						ctRevive -= Time.deltaTime;
					if(ctRevive <= 1)
					{
						ctComp = true;
						OnSummary();
					}
					else
					{
						lblCoolDown.text = ((int)Mathf.Floor(ctRevive)).ToString();
						CalRevive();
					}
				}
			}
			break;
		}
	}

	void RefreshUI()
	{
		// Player Tab
		lblNameSkin.text = gameData.Game_Player.Skin[gameData.Game_Player.Skin_Cur].name;
		lblPriceSkin.text = "Price : " + gameData.Game_Player.Skin[gameData.Game_Player.Skin_Cur].price;

		if(gameData.Game_Player.Skin[gameData.Game_Player.Skin_Cur].unlock)
		{
			lblBuySkin.text = "Owned";
		}
		else
		{
			lblBuySkin.text = "Buy";
		}

		lblNameWeapon.text = gameData.Game_Player.Weapon[gameData.Game_Player.Weapon_Cur].name;
		lblPriceWeapon.text = "Price : " + gameData.Game_Player.Weapon[gameData.Game_Player.Weapon_Cur].price;
		spAttSpeed.fillAmount = gameData.Game_Player.Weapon[gameData.Game_Player.Weapon_Cur].attSpeed / 100f;
		spMag.fillAmount = gameData.Game_Player.Weapon[gameData.Game_Player.Weapon_Cur].mag / 100f;
		spReloadSpeed.fillAmount = gameData.Game_Player.Weapon[gameData.Game_Player.Weapon_Cur].reloadSpeed / 100f;
		spDamage.fillAmount = gameData.Game_Player.Weapon[gameData.Game_Player.Weapon_Cur].damage / 100f;
		if(gameData.Game_Player.Weapon[gameData.Game_Player.Weapon_Cur].unlock)
		{
			lblBuyWeapon.text = "Owned";
		}
		else
		{
			lblBuyWeapon.text = "Buy";
		}

		RefreshSetting ();
		RefreshGenaral ();
		RefreshPurchase ();
	}

	void ShowUIMainMenu()
	{
		UIMainMenu.SetActive (true);
		ShowCTMainMenu ();
	}

	void HideUIMainMenu()
	{
		UIMainMenu.SetActive (false);
	}

	void ShowCTMainMenu()
	{
		CTMainMenu.SetActive (true);
	}

	void HideCTMainMenu()
	{
		CTMainMenu.SetActive (false);
	}

	void ShowCTSetting()
	{
		CTSetting.SetActive (true);
	}

	void HideCTSetting()
	{
		CTSetting.SetActive (false);
	}

	void ShowCTShop()
	{
		CTShop.SetActive (true);
	}

	void HideCTShop()
	{
		CTShop.SetActive (false);
	}

	void ShowShop_Coins()
	{
		Shop_Coins.SetActive (true);
		Shop_Revives.SetActive (false);
		Shop_Items.SetActive (false);
		Shop_Upgrades.SetActive (false);
	}

	void ShowShop_Revives()
	{
		Shop_Coins.SetActive (false);
		Shop_Revives.SetActive (true);
		Shop_Items.SetActive (false);
		Shop_Upgrades.SetActive (false);
	}

	void ShowShop_Items()
	{
		Shop_Coins.SetActive (false);
		Shop_Revives.SetActive (false);
		Shop_Items.SetActive (true);
		Shop_Upgrades.SetActive (false);
	}

	void ShowShop_Upgrades()
	{
		Shop_Coins.SetActive (false);
		Shop_Revives.SetActive (false);
		Shop_Items.SetActive (false);
		Shop_Upgrades.SetActive (true);
	}

	void ShowCTPlayer()
	{
		CTPlayer.SetActive (true);
	}

	void HideCTPlayer()
	{
		CTPlayer.SetActive (false);
	}

	void RefreshGenaral()
	{
		// Genaral
		lblMainCoin.text = gameData.coins.ToString();

		lblGrenade.text = gameData.grenade.ToString();
		lblRocket.text = gameData.rocket.ToString();

		lblPriceGrenade.text = gameData.Game_Shop.price_grenade.ToString();
		lblPriceRocket.text = gameData.Game_Shop.price_rocket.ToString();

		lblPriceLifeLevel.text = gameData.Game_Shop.price_life_level.ToString();
		lblPriceGrenadeLevel.text = gameData.Game_Shop.price_grenade_level.ToString();
		lblPriceRocketLevel.text = gameData.Game_Shop.price_rocket_level.ToString();
		lblPriceShieldLevel.text = gameData.Game_Shop.price_shield_level.ToString();

		lblLifeLevel.text = "lv." + gameData.levelLife;
		lblGrenadeLevel.text = "lv." + gameData.levelGrenade;
		lblRocketLevel.text = "lv." + gameData.levelRocket;
		lblShieldLevel.text = "lv." + gameData.levelShield;

		if (gameData.levelLife > 1)
		{
			gameData.Game_Shop.price_life_level = gameData.levelLife * 2500;
			lblPriceLifeLevel.text = gameData.Game_Shop.price_life_level.ToString();
		}

		if (gameData.levelGrenade > 1)
		{
			gameData.Game_Shop.price_grenade_level = gameData.levelGrenade * 2500;
			lblPriceGrenadeLevel.text = gameData.Game_Shop.price_grenade_level.ToString();
		}

		if (gameData.levelRocket > 1)
		{
			gameData.Game_Shop.price_rocket_level = gameData.levelRocket * 2500;
			lblPriceRocketLevel.text = gameData.Game_Shop.price_rocket_level.ToString();
		}

		if (gameData.levelShield > 1)
		{
			gameData.Game_Shop.price_shield_level = gameData.levelShield * 2500;
			lblPriceShieldLevel.text = gameData.Game_Shop.price_shield_level.ToString();
		}

		if(gameData.unlockAll)
		{
			gameData.UnlockAll();
		}

		if (PlayerInfo.get != null) {
			PlayerInfo.get.numGrenade = gameData.grenade;
			PlayerInfo.get.numRocket = gameData.rocket;
		}
	}

	void RefreshSetting()
	{
		// Setting Tab
		if(gameData.Game_Setting.bSound)
		{
			lblSound.text = "YES";
			NGUITools.soundVolume = 1;
		}
		else
		{
			lblSound.text = "NO";
			NGUITools.soundVolume = 0;
		}

		if(SingletonBehaviour<GameData>.instance.Game_Setting.bMusic)
		{
			lblMusic.text = "YES";
			MusicController.get.mute = false;
		}
		else
		{
			lblMusic.text = "NO";
			MusicController.get.mute = true;
		}

		if(SingletonBehaviour<GameData>.instance.Game_Setting.bBlood)
		{
			lblBlood.text = "YES";
		}
		else
		{
			lblBlood.text = "NO";
		}
	}

	public void ShowUIGamePlay()
	{
		UIGamePlay.SetActive (true);
	}

	public void HideUIGamePlay()
	{
		UIGamePlay.SetActive (false);
	}

	public void ShowCTEnd()
	{
		CTEnd.SetActive (true);
		ShowEndRevive ();
	}

	public void HideCTEnd()
	{
		CTEnd.SetActive (false);
		End_Revive.SetActive (false);
		End_Summary.SetActive (false);
	}

	public void ShowCTGamePlay()
	{
		CTGamePlay.SetActive (true);
	}

	public void HideCTGamePlay()
	{
		CTGamePlay.SetActive (false);
	}

	public void ShowEndRevive()
	{
		End_Revive.SetActive (true);
		End_Summary.SetActive (false);

		SetRevive ();
	}

	public void ShowCTShopInGame()
	{
		ShopInGame_Revive.SetActive (true);
	}

	public void HideCTShopInGame()
	{
		ShopInGame_Revive.SetActive (false);
	}

	public void OnCloseThanksCoins()
	{
		UIThanksCoin.SetActive (false);
	}

	public void OnCloseShopInGame()
	{
		if (buyFromGamePlay) {
			buyFromGamePlay = false;
			bInRevive = true;
			ctRevive = 5;
			HideCTShopInGame ();
			bShopInGame = false;
			ShowCTEnd ();
			OnRevive ();
		} else {
			bInRevive = true;
			ctRevive = 5;
			HideCTShopInGame ();
			bShopInGame = false;
			ShowCTEnd (); 
		}
	}

	void SetRevive()
	{
		if (gameData.adrenalines > 0) {
			lblRevive.text = "Available Shots : " + gameData.adrenalines;
		} else {
			lblRevive.text = "Get Adrenaline To Revive!";
		}
	}

	void CalRevive()
	{
		float per = 100f / maxRevive * ctRevive / 100f;
		spProg.fillAmount = per;
	}

	public void ShowEndSummary()
	{
		End_Revive.SetActive (false);
		End_Summary.SetActive (true);

		CalSummary ();
	}

	void CalSummary()
	{
		gameData.playerExp += PlayerInfo.get.numScore;
		lblLevel.text = "Level " + gameData.playerExp/1000;
		spExp.fillAmount = (gameData.playerExp % 1000) * 0.001f;
		gameData.SaveData ();
	}

	public void OnShootRocket()
	{
		if (UserController.get) {
			UserController.get.ShootRocket();
		}
	}

	public void OnThrowGrenade()
	{
		if (UserController.get) {
			UserController.get.ThrowGrenade();
		}
	}

	public void OnReload()
	{
		Debug.Log("OnReload");
		WeaponLauncher.get.ForceReload();
	}

	void ShowUIPause()
	{
		UIPause.SetActive (true);
	}

	void HideUIPause()
	{
		UIPause.SetActive (false);
	}
		

	public void OnCloseDiscount(){
		UIDiscount.SetActive (false);
	}

	public void OnCloseRate(){
		UIRate.SetActive (false);
	}

	public void OnGotoProduct(){
		UIDiscount.SetActive (false);
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.unlockall");
		RefreshUI ();
	}

	public void OnFreeCoinsReview(){
		Debug.Log("Thanks for Rated User rewarded  +  credits.");
		UniRate.Instance.OpenRatePage ();
		UIRate.SetActive (false);

		gameData.coins += 300;
		gameData.SaveData();
		RefreshUI ();
		UniRate.Instance.ratedThisVersion = true;
		UIThanksCoin.SetActive(true);
	}


	public void OnMainMenu()
	{
		if (!gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].unlock) {
			if (PlayerInfo.get != null) {
				PlayerInfo.get.PutSkin (skinBack);
			}
		}

		if (!gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].unlock) {
			if (PlayerInfo.get != null) {
				PlayerInfo.get.PutWeapon (weaponBack);
			}
		}

		RefreshUI ();
		gameData.SaveData ();

		ShowUIMainMenu ();

		HideCTSetting ();
		HideCTShop ();
		HideCTPlayer ();
		camPos = 0;
	}

	public void OnSetting()
	{
		HideCTMainMenu ();
		ShowCTSetting ();
	}

	public void OnSetSound()
	{
		gameData.Game_Setting.bSound = !gameData.Game_Setting.bSound;
		if(gameData.Game_Setting.bSound)
		{
			lblSound.text = "YES";
			NGUITools.soundVolume = 1;
		}
		else
		{
			lblSound.text = "NO";
			NGUITools.soundVolume = 0;
		}
		gameData.SaveData ();
	}

	public void OnSetMusic()
	{
		SingletonBehaviour<GameData>.instance.Game_Setting.bMusic = !SingletonBehaviour<GameData>.instance.Game_Setting.bMusic;
		if(SingletonBehaviour<GameData>.instance.Game_Setting.bMusic)
		{
			lblMusic.text = "YES";
			MusicController.get.mute = false;
		}
		else
		{
			lblMusic.text = "NO";
			MusicController.get.mute = true;
		}
		gameData.SaveData ();
	}

	public void OnSetBlood()
	{
		SingletonBehaviour<GameData>.instance.Game_Setting.bBlood = !SingletonBehaviour<GameData>.instance.Game_Setting.bBlood;
		if(SingletonBehaviour<GameData>.instance.Game_Setting.bBlood)
		{
			lblBlood.text = "YES";
		}
		else
		{
			lblBlood.text = "NO";
		}
		gameData.SaveData ();
	}

	void InitHiScore()
	{
		hiScore = 0;
	}

	public void OnLeaderboard()
	{
		GameCenterManager.ShowLeaderboard (GlobalVals.GC_LB);
	}

	public void OnShop()
	{
		HideCTMainMenu ();
		ShowCTShop ();
	}

	public void OnShop_Coin()
	{
		ShowShop_Coins ();
	}

	public void OnShop_Revives()
	{
		ShowShop_Revives ();
	}

	public void OnShop_Items()
	{
		ShowShop_Items ();
	}

	public void OnShop_Upgrades()
	{
		ShowShop_Upgrades ();
	}

	public void OnBuyGrenade()
	{
		if (gameData.coins >= gameData.Game_Shop.price_grenade) {
			gameData.coins -= gameData.Game_Shop.price_grenade;
			gameData.grenade++;
			gameData.SaveData ();
			RefreshUI ();
		}
	}

	public void OnBuyRocket()
	{
		if (gameData.coins >= gameData.Game_Shop.price_rocket) {
			gameData.coins -= gameData.Game_Shop.price_rocket;
			gameData.rocket++;
			gameData.SaveData ();
			RefreshUI ();
		}
	}

	public void OnUpgradeLife()
	{
		if (gameData.levelLife < 5) {
			if (gameData.coins >= gameData.Game_Shop.price_life_level) {
				gameData.coins -= gameData.Game_Shop.price_life_level;
				gameData.levelLife++;
				gameData.Game_Shop.price_life_level = gameData.levelLife * 2500;
				gameData.SaveData ();
				RefreshUI ();
			}
		}
	}

	public void OnUpgradeGrenade()
	{
		if (gameData.levelGrenade < 5) {
			if (gameData.coins >= gameData.Game_Shop.price_grenade_level) {
				gameData.coins -= gameData.Game_Shop.price_grenade_level;
				gameData.levelGrenade++;
				gameData.Game_Shop.price_grenade_level = gameData.levelGrenade * 2500;
				gameData.SaveData ();
				RefreshUI ();
			}
		}
	}

	public void OnUpgradeRocket()
	{
		if (gameData.levelRocket < 5) {
			if (gameData.coins >= gameData.Game_Shop.price_rocket_level) {
				gameData.coins -= gameData.Game_Shop.price_rocket_level;
				gameData.levelRocket++;
				gameData.Game_Shop.price_rocket_level = gameData.levelRocket * 2500;
				gameData.SaveData ();
				RefreshUI ();
			}
		}
	}

	public void OnUpgradeShield()
	{
		if (gameData.levelShield < 5) {
			if (gameData.coins >= gameData.Game_Shop.price_shield_level) {
				gameData.coins -= gameData.Game_Shop.price_shield_level;
				gameData.levelShield++;
				gameData.Game_Shop.price_shield_level = gameData.levelShield * 2500;
				gameData.SaveData ();
				RefreshUI ();
			}
		}
	}

	public void OnShopCoin()
	{
		OnPause ();
		OnMainMenu ();
		OnShop ();
		OnShop_Coin ();
	}

	public void OnShopAdrenalines()
	{
		OnMainMenu ();
		OnShop ();
		OnShop_Revives ();
	}

	public void OnPlayer()
	{
		skinBack 	= gameData.Game_Player.Skin_Cur;
		weaponBack	= gameData.Game_Player.Weapon_Cur;

		HideCTMainMenu ();
		ShowCTPlayer ();
		camPos = 1;
	}

	public void OnFreeCoins()
	{
		Debug.Log ("OnFreeCoins");
		if (IsEnableReviewReward && !UniRate.Instance.ratedThisVersion) {
			Debug.Log("Show Dialog");
			OnPause();
			UIRate.SetActive (true);
		} else {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;

			if (Advertisement.IsReady ("rewardedVideo")) {
				OnPause ();
				Advertisement.Show ("rewardedVideo", options);
			}
		}
	}

	void onRateReviveClose(MNDialogResult result) {
		switch (result) {
		case MNDialogResult.RATED:
			Debug.Log("Thanks for Rated User rewarded  +  credits.");
			
			gameData.coins += 300;
			gameData.SaveData();
			UIThanksCoin.SetActive(true);
			RefreshUI();
			UniRate.Instance.ratedThisVersion = true;
			break;
			
		case MNDialogResult.REMIND:
			Debug.Log("Remind button pressed");
			break;
			
		case MNDialogResult.DECLINED:
			Debug.Log("Remind button pressed");
			
			UniRate.Instance.ratedThisVersion = true;
			break;
		}
	}

	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			gameData.coins += 300;
			gameData.SaveData ();
			UniRate.Instance.ratedThisVersion = true;
			UIThanksCoin.SetActive (true);
			RefreshUI ();
			break;	
		case ShowResult.Skipped:

			break;
		case ShowResult.Failed:
			break;
		}
	}
	public void OnPrevSkin()
	{
		PlayerInfo.get.PrevSkin ();
		RefreshUI ();
	}

	public void OnNextSkin()
	{
		PlayerInfo.get.NextSkin ();
		RefreshUI ();
	}

	public void OnBuySkin()
	{
		if (!gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].unlock) {
			if (gameData.coins >= gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].price) {
				gameData.coins -= gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].price;
				gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].unlock = true;
				gameData.SaveData ();
				RefreshUI ();
				btnPlayerBack.isEnabled = true;
			} else {
				OnShopCoin ();
			}
		}
	}

	public void OnPrevWeapon()
	{
		PlayerInfo.get.PrevWeapon ();
		RefreshUI ();
	}

	public void OnNextWeapon()
	{
		PlayerInfo.get.NextWeapon ();
		RefreshUI ();
	}

	public void OnBuyWeapon()
	{
		if (!gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].unlock) {
			if (gameData.coins >= gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].price) {
				gameData.coins -= gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].price;
				gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].unlock = true;
				gameData.SaveData ();
				RefreshUI ();
				btnPlayerBack.isEnabled = true;
			} else {
				OnShopCoin ();
			}
		}
	}

	public void OnPlay()
	{
		RefreshGenaral ();

		HideUIMainMenu ();
		ShowUIGamePlay ();

		PlayerInfo.get.playGame = true;
		PlayerInfo.get.speed = 10;
		anim = PlayerInfo.get.transform.GetChild (0).GetComponent<Animator> ();
		anim.SetBool ("Run", true);

		GameStage = eGameStage.GamePlay;
	}

	public void OnRevive()
	{	
		if (gameData.adrenalines > 0) {
			PlayerInfo.get.SetToRevive ();
			gameData.adrenalines--;
			gameData.SaveData ();
			ShowCTGamePlay ();
			HideCTEnd ();
			ctRevive = maxRevive;
			bInRevive = false;
		} else {
			bShopInGame = true;
			ShowCTShopInGame ();
			HideCTEnd ();
			ctRevive = 6000;
		}
	}

	public void OnSummary()
	{
		if (IsEnableReviewReward && !UniRate.Instance.ratedThisVersion) {
			UIRate.SetActive (true);
			OnPause();
		}else{
			UIDiscount.SetActive (true);
			OnPause ();
		}

		HideCTGamePlay ();
		ShowEndSummary ();
	}

	public void OnGotoMainMenu()
	{
		Application.LoadLevel ("GamePlay");
	}

	public void OnPlayAgain()
	{
		GameData.bComeFromGamePlay = true;
		Application.LoadLevel ("GamePlay");
	}

	public void OnPause()
	{
		if(GameStage != eGameStage.GamePlay)
			return;
		if (!PlayerInfo.get.die) {
			ShowUIPause ();
			Time.timeScale = 0;
		}
	}

	public void OnResume()
	{
		Time.timeScale = 1;
		HideUIPause ();
	}

	public void RefreshPurchase()
	{
		lblAdrenalines.text = gameData.adrenalines.ToString ();
		lblAdrenalinesInGame.text = gameData.adrenalines.ToString ();
		RefreshGenaral (); 
	}

	public void OnRestorePurchase()
	{
		RefreshUI ();
	}

	public void OnBuyCoinTiny()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.tinycoins");
		RefreshUI ();
	}

	public void OnBuyCoinSmall()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.smallcoins");
		RefreshUI ();
	}

	public void OnBuyCoinNormal()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.normalcoins");
		RefreshUI ();
	}

	public void OnBuyCoinBig()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.bigcoins");
		RefreshUI ();
	}

	public void OnBuyCoinHuge()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.hugecoins");
		RefreshUI ();
	}

	public void OnBuyAdreS()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.sadrenaline");
		RefreshUI ();
	}

	public void OnBuyAdreM()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.madrenaline");
		RefreshUI ();
	}

	public void OnBuyAdreL()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.ladrenaline");
		RefreshUI ();
	}

	public void OnBuyAdreXL()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.xladrenaline");
		RefreshUI ();
	}
		

	public void OnRemoveAds()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.removeads");
		RefreshUI ();
	}

	public void OnUnlockAll()
	{
		PaymentManager.buyItem("com.ixverio.zombie.dead.target.unlockall");
		RefreshUI ();
	}
}
