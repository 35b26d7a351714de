/*
 * Fills the cat shop's buttons with cats that are not yet owned and not locked, taking them in
 * array order. Each button gets the cat's cost, name, stats and sprite, and a click handler that
 * buys that cat. After a purchase the buttons are filled again; buttons with no cat left are
 * hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CatButtonsManager : MonoBehaviour
{
    private Button[] _buttons;
    private Sprite[] _cats;
    private bool _init;

    private void Initialize()
    {
        if (_init)
        {
            return;
        }

        _init = true;
        var i = 0;
        // This holds nine sprites, which must match the number of button children. Each child's
        // original sprite is stored under that child's index and later read by cat index, so the
        // order of the children must follow the cats array.
        _cats = new Sprite[9];
        foreach (Transform child in transform)
        {
            _cats[i] = child.transform.GetChild(5).GetComponent<Image>().sprite;
            i++;
        }
    }

    /// <summary>
    /// setting up buttons
    /// </summary>
    public void OnEnable()
    {
        Initialize();

        var n = 0;
        foreach (Transform child in transform)
        {
            var i = 0;
            // The search resumes after the cat given to the previous button. For example, if cats
            // 0 and 1 are owned and cat 2 is locked, the first button gets cat 3 and the next
            // search starts at 4.
            for (i = n; i < CatManager.Instance.cats.Length; i++)
            {
                if (!CatManager.Instance.cats[i].Enabled && !Controllers.Instance.Shop.IsCatLocked(i))
                {
                    n = i + 1;
                    break;
                }
            }

            // When i reaches the array length, no cat is left to show.
            if (i != CatManager.Instance.cats.Length)
            {
                child.gameObject.SetActive(true);
                child.transform.GetChild(0).GetComponent<Text>().text = string.Empty + GameValues.CatCost[i];
                child.transform.GetChild(1).GetComponent<Text>().text = CatManager.Instance.cats[i].getName;
                child.transform.GetChild(2).GetComponent<Text>().text = string.Empty + CatManager.Instance.cats[i].Smartness;
                child.transform.GetChild(3).GetComponent<Text>().text = string.Empty + CatManager.Instance.cats[i].Cuteness;
                child.transform.GetChild(4).GetComponent<Text>().text = string.Empty + CatManager.Instance.cats[i].Playfulness;
                child.transform.GetChild(5).GetComponent<Image>().sprite = _cats[i];
                // The lambda captures this per-iteration copy, so each button keeps its own cat
                // index.
                var safeI = i;
                // Clearing the old listeners first stops repeated OnEnable calls from stacking
                // several purchases on one click.
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() => _buttonPressed(safeI));
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    private void _buttonPressed(int cat)
    {
        // The purchase stops early if the cat is already owned or if the player cannot afford it.
        if (CatManager.Instance.cats[cat].Enabled)
        {
            return;
        }
        if (GameValues.Money < GameValues.CatCost[cat])
        {
            return;
        }
        GameValues.Money -= GameValues.CatCost[cat];
        CatManager.Instance.cats[cat].Enabled = true;
        TextController.updateMoney();
        // Feeding time starts at purchase, so a new cat begins with full hunger.
        CatManager.Instance.cats[cat].LastFeed = DateTime.Now;
        CatManager.Instance.cats[cat].Save();
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Buy);

        // Refilling the buttons drops the bought cat and moves the later cats forward.
        OnEnable();

        var eventsData = new System.Collections.Generic.Dictionary<string, object>
        {
            {"CatN", cat},
        };
        Amplitude.Instance.logEvent("CatBought", eventsData);
    }
}
