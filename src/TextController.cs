/*
 * Holds the game's UI text references and a static English-to-Russian lookup that getWord uses
 * when the static Ru flag is set. Start refills the dictionary and finds the money and fish labels
 * by object name. The static members are therefore usable only after some TextController has run
 * Start. updateMoney copies the current GameValues money and food into those labels and also saves
 * both to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GoogleMobileAds.Api;



public class TextController : MonoBehaviour
{ 
	public static Text Money;
    public static Text Fish;
    public Text UpgradeTextName;
    public Text upgrade_text_smart;
    public Text upgrade_text_frisk;
    public Text upgrade_text_cute;
    public Text[] ShopCatNames;
    public Text[] ShopCatPrice;
    public Text ShopFoodName1, ShopFoodName2, ShopFoodName3;
    public Text ShopUpgradeName1, ShopUpgradeName2, ShopUpgradeName3;
    public Text ShopCatName, shop_text_smart, shop_text_frisk, shop_text_cute;
    public Text ShopFoodName, shop_text_foodDescription;
    public Text ShopUpName, shop_text_upDescription;
    public Text ShopFName, shop_text_fDescription;
    /// <summary>
    /// When true, getWord returns Russian text; being static, the flag is shared by every caller.
    /// </summary>
    public static bool Ru = false;
    public Text run_t_1, run_t_2, run_t_3, run_t_4;
    /// <summary>
    /// Static and shared, so Start clears it first; otherwise a second Add of an existing key would
    /// throw.
    /// </summary>
    public static Dictionary<string, string> words = new Dictionary<string, string>();
    void Start()
    {
        

        words.Clear();
        words.Add("Smartness", "Ум");
        words.Add("Friskiness", "Игривость");
        words.Add("Cuteness", "Няшность");
        words.Add("Ginger", "Рыжик");
        words.Add("Marble", "Шишка");
        words.Add("Spot", "Пышка");
        words.Add("Sharpie", "Шайба");
        words.Add("Fluf", "Пушок");
        words.Add("1 Fish", "1 Рыба");
        words.Add("10 Fish", "10 Рыбы");
        words.Add("100 Fish", "100 Рыбы");
        words.Add("Just a regular fish. Plain but tasty", "Обычная рыба. Просто, но вкусно");
        words.Add("I sea fishes. Sea fishes", "Довольно много вкусной рыбы");
        words.Add("A lot of really good fresh fish", "Очень много отличной свежей рыбы");
        words.Add("Your cats! Are they smart? Do they know stuff? Let's Find Out!", "Ваши коты! Что они знают? Знают ли они вещи? Давайте выясним!");
        words.Add("Is your cat a couch potato or a raging tornado?", "Ваш кот только лежит на диване или разбрасывает вещи в ванне?");
        words.Add("Just look in these eyes! So cute!", "Вы только посмотрите на эти глазки! Так мило!");
        words.Add("Expected gain", "Ожидаемая оплата");

        Money = GameObject.Find("money_text").GetComponent<Text>();
        Fish = GameObject.Find("fish_text").GetComponent<Text>();
    }

    /// <summary>
    /// With Ru set, the English text is the dictionary key, and an unknown key throws
    /// KeyNotFoundException. Both branches upper-case the result, so "Cuteness" gives "CUTENESS" in
    /// English.
    /// </summary>
    public static string getWord(string english)
    {
        if (!Ru)
            return english.ToUpper();
        else
            return words[english].ToUpper();
    }

    /// <summary>
    /// Chooses between two caller-supplied strings, with no dictionary lookup and no change of
    /// case.
    /// </summary>
    public static string getWord(string english, string russian)
    {
        if (!Ru)
            return english;
        else
            return russian;
    }

    /// <summary>
    /// Money and Fish stay null until Start has found them, so calling this earlier throws.
    /// </summary>
    public static void updateMoney()
    {
        Money.text = "" + GameValues.Money;
        Fish.text = "" + GameValues.Food;
        PlayerPrefs.SetInt("Money", GameValues.Money);
        PlayerPrefs.SetInt("Food", GameValues.Food);
    }

    void Update()
    {

    }
   
}
