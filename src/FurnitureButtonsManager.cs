/*
 * Fills the furniture shop's buttons with pieces that are not yet placed and not locked, in array
 * order. Each button shows the localised name and description and buys its piece. Buying activates
 * the furniture object in the house and saves it, then the buttons are filled again.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

public class FurnitureButtonsManager : MonoBehaviour
{
    private Button[] _buttons;
    private Sprite[] _furniture;
    private bool _init;

    private void Initialize()
    {
        if (_init)
        {
            return;
        }

        _init = true;
        var i = 0;
        // This holds six sprites, which must match the number of button children. Sprites are
        // stored by child index but read by furniture index, so the order of the children must
        // follow House.Furniture.
        _furniture = new Sprite[6];
        foreach (Transform child in transform)
        {
            _furniture[i] = child.GetChild(3).GetComponent<Image>().sprite;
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
            for (i = n; i < Controllers.Instance.House.Furniture.Length; i++)
            {
                // A piece counts as owned when its GameObject is active. That active state is what
                // the purchase sets and what the house saves.
                if (!Controllers.Instance.House.Furniture[i].gameObject.activeSelf && !Controllers.Instance.Shop.IsFurniureLocked(i))
                {
                    // The next button resumes after this piece. For example, if piece 0 is active
                    // and piece 1 is locked, the first button shows piece 2 and the search
                    // continues from 3.
                    n = i + 1;
                    break;
                }
            }
                
            if (i != Controllers.Instance.House.Furniture.Length)
            {
                child.gameObject.SetActive(true);
                child.transform.GetChild(0).GetComponent<Text>().text = string.Empty + GameValues.FurnitureCost[i];
                child.transform.GetChild(1).GetComponent<Text>().text = !TextController.Ru ? 
                    Controllers.Instance.House.FurnitureNames[i] : Controllers.Instance.House.FurnitureNamesRu[i];
                child.transform.GetChild(2).GetComponent<Text>().text = !TextController.Ru ? 
                    Controllers.Instance.House.FurnitureDescription[i] : Controllers.Instance.House.FurnitureDescriptionRu[i];
                child.transform.GetChild(3).GetComponent<Image>().sprite = _furniture[i];
                // The closure captures this per-iteration copy, so each button keeps its own
                // index.
                var safeI = i;
                // Old listeners are removed so that repeated OnEnable calls do not add extra
                // purchases to one click.
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() => _buttonPressed(safeI));
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
      
    }

    private void _buttonPressed(int piece)
    {
        
        // The purchase stops early if the piece is already placed or the player lacks the coins.
        if (Controllers.Instance.House.Furniture[piece].gameObject.activeSelf)
        {
            return;
        }
        if (GameValues.Money < GameValues.FurnitureCost[piece])
        {
            return;
        }
        GameValues.Money -= GameValues.FurnitureCost[piece];
        // Activating the object both shows the furniture and marks it as owned.
        Controllers.Instance.House.Furniture[piece].gameObject.SetActive(true);
        TextController.updateMoney();
        Controllers.Instance.House.SaveHouse();
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Buy);

        // Refilling the buttons drops the bought piece from the list.
        OnEnable();

        var eventsData = new System.Collections.Generic.Dictionary<string, object>
        {
            {"piece", piece},
        };
        Amplitude.Instance.logEvent("Furniture Bought", eventsData);
    }
}
