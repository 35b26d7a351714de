/*
 * Global static values: starting money and food, prices, and flags. The price arrays are indexed
 * in the same order as the cats and furniture arrays, and FoodCost[i] buys FoodGet[i] food.
 */
using UnityEngine;

public class GameValues  {

    public static int Money  = 400;
    public static int Food = 4;
    /// <summary>
    /// CatCost has one entry per cat; entry 0 costs nothing.
    /// </summary>
    public static int[] CatCost = {0, 500, 8000, 20000, 55000, 5000, 8500, 17000, 87000};
    public static int[] FoodCost = {100, 700, 6000};
    public static int[] FoodGet = {1, 10, 100};
    public static int[] UpgradeCost = {500, 500, 500};
    public static int[] UpgradesNumber = {0, 0, 0};
    public static int[] FurnitureCost = {20000, 1000, 3000, 5000, 10000, 5000};
    public static bool SoundOn = true;
    public static bool Floor1;
    public static bool Floor2;
}
