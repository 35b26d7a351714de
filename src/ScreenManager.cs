/*
 * Central menu controller, kept as a singleton. On Start it loads ads, the house, saved money and
 * food, quests and tutorial resources, then starts the music. Buttons call its show and hide
 * methods to toggle the main, upgrade, work and shop panels, and call the purchase methods, which
 * check GameValues.Money, deduct the cost and update the money display. current_cat, set by
 * showCatUpgrade, is the cat that addStats and feedCat change, so showCatUpgrade must run before
 * them. current_shop, set by ShopSetTab, indexes the furniture and upgrade prices.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UI;

public class ScreenManager : MonoBehaviour {
    /// <summary>
    /// Set by the first instance to run Start; later instances destroy their GameObject.
    /// </summary>
    private static ScreenManager instance = null;

    public static ScreenManager Instance {
        get { return instance; }
    }

    //sound
    public AudioClip main;
    public AudioClip game;
    //all screens
    public GameObject MainScreen;
    public GameObject Upgrade;
    public GameObject Shop;
    public GameObject Work;
    public GameObject Fade;
    //Shop Screens
    public GameObject Shop_Cat;
    public GameObject Shop_Food;
    public GameObject Shop_Furniture;
    //Work Screens
    public GameObject Work_Quest;

    //Controllers
    private TextController textController;
    private ImageController imageController;
    private CatManager catManager;
    public Tutorial tutorial;
    // book icons
    public Image[] BookIcons = new Image[3];
    // what is active boook icon
    public Sprite activeBook;
    // what is inactive book icon
    public Sprite grayBook;
    //current cat changed by showCatUpgrade()
    private Cat current_cat = null;
    public Reward reward;

    /// <summary>
    /// Static, so the count carries across instances; showAd shows an ad on every second call.
    /// </summary>
    private static int adCount = 0;
    /// <summary>
    /// The shop tab index from ShopSetTab; BuyFurniture and BuyUpgrade use it as the item index.
    /// </summary>
    private int current_shop;
    
	//as soon as we get here
	void Start () {
		//we don't want to have two game managers
        if (instance != null && instance != this) {
            // Returning here keeps the duplicate from loading state or starting a second music
            // track.
            Destroy(gameObject);

            return;
		} else {
            instance = this;
        }

        AdValues.LoadInterstitial();
        Controllers.Instance.House.LoadHouse();

        // On the first run only the marker is written and Money and Food keep their defaults;
        // later runs read the saved values.
        if (!PlayerPrefs.HasKey("FirstRun")) {
            PlayerPrefs.SetInt("FirstRun", 1);
        } else {
            GameValues.Money = PlayerPrefs.GetInt("Money");
            GameValues.Food = PlayerPrefs.GetInt("Food");
        }
        // Written on every launch, so Reward.Hide's tutorial check finds the key.
        PlayerPrefs.SetInt("Tutorial", 1);
        //initialize controlles
        textController = GetComponent<TextController>();
        imageController = GetComponent<ImageController>();
        catManager = GetComponent<CatManager>();
        //update info after collecting money
        TextController.updateMoney();
        //load all quests 
        catManager.LoadQuests();
        //start the tutorial
        tutorial.LoadResources();
        //play music
        GameObject.Find("StaticMusic").GetComponent<MusicPlayer>().PlaySingle(game);
        GameObject.Find("Static").GetComponent<SoundPlayer>().checkButtons();
	}

    // shows upgrade screen and show you cat you going to upgrade
    public void showCatUpgrade(Cat cat)
    {
        Upgrade.SetActive(true);
        textController.UpgradeTextName.text = cat.getName;
        this.current_cat = cat;
        updateBooks();
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tapcat);
    }

    private void showAd() {
        adCount++;
        // Call 1 skips, call 2 shows, call 3 skips, so only even counts reach an ad. When
        // DordevelAds.isAdReady is false, AdValues.ShowInterstitial is used instead.
        if (adCount % 2 != 0)
        {
            return;
        }
        if (Dordevel.DordevelAds.isAdReady) {
            Dordevel.DordevelAds.ShowAd();
        }
        else
        {
            AdValues.ShowInterstitial();   
        }
    }

    //Refresh information about selected cat after upgrades or see another cat
    private void updateBooks()
    {                
        // Stats display out of 100, and each bar's width is the stat over 100, e.g. Smartness 40 →
        // x scale 0.4.
        textController.upgrade_text_cute.text = current_cat.Cuteness + "/100";
        textController.upgrade_text_frisk.text = current_cat.Playfulness + "/100";
        textController.upgrade_text_smart.text = current_cat.Smartness + "/100";
        // updating experience bars
        imageController.progressBars[0].transform.localScale = new Vector3(current_cat.Smartness / 100.0f, 1);
        imageController.progressBars[1].transform.localScale = new Vector3(current_cat.Cuteness / 100.0f, 1);
        imageController.progressBars[2].transform.localScale = new Vector3(current_cat.Playfulness / 100.0f, 1);
        // cat hunger
        catManager.setFeed(current_cat.Hunger);
    }

    public void URL() {
        Application.OpenURL("market://search?q=Example+Games+Studio");
    }

    //mute or unmute the sounds, called from button
    public void mute() {
        GameObject.Find("StaticMusic").GetComponent<MusicPlayer>().mute();
        GameObject.Find("Static").GetComponent<SoundPlayer>().mute();
    }

    // add stats to the cat when you pump it up
    public void addStats(int i) {
        // Each point costs 400, and i picks 0 smart, 1 cute or 2 playful. Without enough money
        // nothing is charged, but the books still refresh and the tap sound still plays.
        if (GameValues.Money >= 400) {
            GameValues.Money -= 400;
            TextController.updateMoney();
            if (i == 0)
                this.current_cat.Smartness++;
            if (i == 1)
                this.current_cat.Cuteness++;
            if (i == 2)
                this.current_cat.Playfulness++;

            this.current_cat.Save();                
        }        
        updateBooks();
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
    }
    
    public void feedCat() {
        // Needs at least one food. Feeding resets Hunger to 1 and stamps LastFeed with the local
        // time before the cat is saved.
        if (GameValues.Food <= 0) return;
        GameValues.Food--;
        current_cat.Hunger = 1;
        current_cat.LastFeed = System.DateTime.Now;
        TextController.updateMoney();         

        updateBooks();        
        
        current_cat.Save();

        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
        showAd();
    }

    public void hideMainScreen() {
        MainScreen.SetActive(false);
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
    }

    public void showMainScreen() {
        MainScreen.SetActive(true);
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
        showAd();
    }

    //shows the Work screen
    public void showWork() {
        Upgrade.SetActive(false);
        Fade.SetActive(true);
        Work.SetActive(true);
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
        showAd();
    }

    // Shows the shop screen
    public void showShop() {
        // Counts toward the ad counter and reopens the cat tab each time.
        showAd();
        Upgrade.SetActive(false);
        Fade.SetActive(true);
        Shop.SetActive(true);
        ShopSetTab(0);
    }

    // Change the menu on shop screen(food,cat,furniture)
    public void ShopSetTab(int i) {
        // Only the panel matching i is shown; an i outside 0–2 hides all three.
        current_shop = i;
        imageController.setShopTab(i);
        Shop_Cat.SetActive(false);
        Shop_Food.SetActive(false);
        Shop_Furniture.SetActive(false);
        if (i == 0) Shop_Cat.SetActive(true);
        if (i == 1) Shop_Food.SetActive(true);
        if (i == 2) Shop_Furniture.SetActive(true);
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
    }

    //Buys furniture
    public void BuyFurniture()
    {
        // Furniture that is already owned returns before any charge. After a purchase, showShop
        // resets the tab to 0 and bumps the ad counter.
        if (Controllers.Instance.House.Furniture[this.current_shop].IsActive())
            return;
        if (GameValues.Money >= GameValues.FurnitureCost[current_shop])
        {
            GameValues.Money -= GameValues.FurnitureCost[current_shop];
            Controllers.Instance.House.Furniture[current_shop].gameObject.SetActive(true);
            TextController.updateMoney();
            // SaveHouse writes the active-furniture flags, so the piece is activated before
            // saving.
            Controllers.Instance.House.SaveHouse();
            GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Buy);
            var eventProperties = new Dictionary<string, object>
            { { "Furniture Number", current_shop } };
            Amplitude.Instance.logEvent("FurnitureBought", eventProperties);
            showShop();
        }

    }
    public void BuyFood(int food)
    {
        // food indexes both FoodCost and FoodGet, so those arrays must line up.
        if (GameValues.Money >= GameValues.FoodCost[food])
        {
            GameValues.Money -= GameValues.FoodCost[food];
            GameValues.Food += GameValues.FoodGet[food];
            TextController.updateMoney();
            GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Buy);
        }
    }

    //Buys upgrade in "Shop_Tips" screen
    public void BuyUpgrade()
    {
        if (GameValues.Money >= GameValues.UpgradeCost[current_shop])
        {
            GameValues.Money -= GameValues.UpgradeCost[current_shop];
            // current_shop indexes both UpgradeCost and UpgradesNumber.
            GameValues.UpgradesNumber[current_shop]++;
            TextController.updateMoney();
            GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Buy);
        }
        
    }

    //hide cat screen
    public void hideCatUpgrade() {
        Upgrade.SetActive(false);
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
    }

    //hides the Shop screen
    public void hideShop() {
        Fade.SetActive(false);
        Shop.SetActive(false);
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
    }

    //hides the Work screen
    public void hideWork() {
        Fade.SetActive(false);
        Work.SetActive(false);
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Tap);
    }
	
	// Update is called once per frame
	void Update () {
        
    }}
