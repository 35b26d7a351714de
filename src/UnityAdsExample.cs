/*
 * Initializes Unity Ads and shows ads, each with a result callback that grants a reward only when
 * the ad finished. The rewards are 250 money, one food, or unlocking a house floor. Skipped and
 * failed results grant nothing. Money and food rewards reach the UI and PlayerPrefs through
 * TextController.updateMoney, and floor unlocks save and then refresh the house.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
    public string gameId;
    public bool TestMode;
    public string zoneId;
    
	void Start () 
    {
        // On unsupported platforms no initialization happens at all.
        if (Advertisement.isSupported) 
        {
            Advertisement.Initialize (gameId, TestMode);
        }
	}


    public bool isReady()
    {
        return Advertisement.IsReady();
    }

    public void ShowAdCoins()
    {
        var options = new ShowOptions {resultCallback = HandleShowResultCoins};
        Advertisement.Show(options);
    }


    private static void HandleShowResultCoins(ShowResult result)
    {
        switch (result)
        {
        case ShowResult.Finished:
            // For example, 100 money becomes 350; updateMoney then displays and saves the new
            // total.
            GameValues.Money += 250;
            TextController.updateMoney();
            break;
        case ShowResult.Skipped:
            break;
        case ShowResult.Failed:
                break;
        default:
            // Any ShowResult value other than the three listed throws.
            throw new ArgumentOutOfRangeException("result", result, null);
        }
    }
  
     
    public void ShowAdFish()
    {
        var options = new ShowOptions {resultCallback = HandleShowResultFish};
        Advertisement.Show(options);
    }

    private static void HandleShowResultFish(ShowResult result)
    {
        switch (result)
        {
        case ShowResult.Finished:
            GameValues.Food++;
            TextController.updateMoney();
            break;
        case ShowResult.Skipped:
            break;
        case ShowResult.Failed:
                break;
        default:
            throw new ArgumentOutOfRangeException("result", result, null);
        }
    }
    /// <summary>
    /// Holds the floor of the pending ad for the callback, so a second ShowAdFloor before the first
    /// result arrives overwrites it.
    /// </summary>
    private int _floor;
    public void ShowAdFloor(int floor)
    {
        _floor = floor;
        var options = new ShowOptions {resultCallback = HandleShowResultFloor};
        Advertisement.Show(options);

    }
    private void HandleShowResultFloor(ShowResult result)
    {
        switch (result)
        {
        case ShowResult.Finished:
            // Only floors 0 and 1 map to unlock flags; any other value still triggers a save and
            // refresh but unlocks nothing.
            if (_floor == 0)
                GameValues.Floor1 = true;
            if (_floor == 1)
                GameValues.Floor2 = true;
            Controllers.Instance.House.SaveHouse();
            Controllers.Instance.House.UpdateHouse();
            break;
        case ShowResult.Skipped:
            break;
        case ShowResult.Failed:
                    break;
        default:
            throw new ArgumentOutOfRangeException("result", result, null);
        }
    }
    void Update()
    {
        
    }
}
