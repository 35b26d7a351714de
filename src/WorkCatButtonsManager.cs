/*
 * Fills a row of buttons with cats that are enabled and not working, taking them from CatManager
 * in index order and hiding surplus buttons. Start captures each button's starting sprite into
 * Cats, indexed by button. FillCats reuses that array indexed by cat and wires each button's click
 * to SelectCat. SelectCat moves a highlight child from the previously chosen button to the clicked
 * one and records the cat index that Cat returns. Each button's children are read by position: 0,
 * 2 and 5 are the playfulness, cuteness and smartness labels, and 6 is the portrait image.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorkCatButtonsManager : MonoBehaviour {

    public GameObject[] Buttons;
    public Sprite[] Cats;
    int _currentCat;
    int _currentButton;
    /// <summary>
    /// Shows the cats but attaches no click handlers; buttons respond only after FillCats has run.
    /// </summary>
    void Start()
    {
        // Sized by button count but later indexed by cat index, so any cat that gets displayed
        // must sit at an index below Buttons.Length.
        Cats = new Sprite[Buttons.Length];
        for (int i = 0; i < Buttons.Length; i++)
        {
            Cats[i] = Buttons[i].transform.GetChild(6).GetComponent<Image>().sprite;
        }
        int b = 0;
        foreach (GameObject t in Buttons)
        {
            int i = 0;
            // Resumes after the last cat placed, so each eligible cat fills at most one button.
            // Example: with cat 1 working and two buttons, button 0 gets cat 0 (b becomes 1), and
            // button 1 scans from 1 and gets cat 2.
            for (i = b; i < CatManager.Instance.cats.Length; i++)
            {
                if (CatManager.Instance.cats[i].Enabled && !CatManager.Instance.cats[i].Working)
                {
                    b = i + 1;
                    break;
                }
            }
            // i equals cats.Length only when the scan found nothing; b then stays put, so this
            // button and all later ones are hidden.
            if (i != CatManager.Instance.cats.Length)
            {
                t.SetActive(true);
                t.transform.GetChild(6).GetComponent<Image>().sprite = Cats[i];
                t.transform.GetChild(5).GetComponent<Text>().text = "" + CatManager.Instance.cats[i].Smartness;
                t.transform.GetChild(2).GetComponent<Text>().text = "" + CatManager.Instance.cats[i].Cuteness;
                t.transform.GetChild(0).GetComponent<Text>().text = "" + CatManager.Instance.cats[i].Playfulness;
                t.transform.GetChild(6).GetChild(0).gameObject.SetActive(false);
            }
            else
                t.SetActive(false);
        }
    }
    /// <summary>
    /// Discards FillCats' result about whether any cat was shown.
    /// </summary>
    public void RefillCats()
    {
        FillCats();
    }
    public bool FillCats()
    {
        int b = 0;
        int k = 0;
        bool flag = false;
        foreach (GameObject t in Buttons)
        {
            int i = 0;
            for (i = b; i < CatManager.Instance.cats.Length; i++)
            {
                if (CatManager.Instance.cats[i].Enabled && !CatManager.Instance.cats[i].Working)
                {
                    b = i + 1;
                    break;
                }
            }
            if (i != CatManager.Instance.cats.Length)
            {
                flag = true;
                t.SetActive(true);
                t.transform.GetChild(6).GetComponent<Image>().sprite = Cats[i];
                t.transform.GetChild(5).GetComponent<Text>().text = "" + CatManager.Instance.cats[i].Smartness;
                t.transform.GetChild(2).GetComponent<Text>().text = "" + CatManager.Instance.cats[i].Cuteness;
                t.transform.GetChild(0).GetComponent<Text>().text = "" + CatManager.Instance.cats[i].Playfulness;
                t.transform.GetChild(6).GetChild(0).gameObject.SetActive(false);

                // These locals are new each iteration, so every lambda keeps this button's values,
                // while k keeps changing after the body.
                int safeI = k;
                int safeC = i;
                // Clearing first stops repeated FillCats calls from stacking several SelectCat
                // handlers on one button.
                t.transform.GetChild(6).GetComponent<Button>().onClick.RemoveAllListeners();
                t.transform.GetChild(6).GetComponent<Button>().onClick.AddListener(() => { SelectCat(safeI, safeC); });
            }
            else
                t.SetActive(false);
            // Counts every button, shown or hidden, so it matches the Buttons index that SelectCat
            // uses.
            k++;
        }
        // True when at least one button received a cat.
        return flag;
    }
    /// <summary>
    /// CatManager index of the last selected cat; 0 before any selection.
    /// </summary>
    public int Cat
    {
        get
        {
            return _currentCat;
        }
    }

    void SelectCat(int button, int cat)
    {
        // Clears the previous highlight; _currentButton starts at 0, so the first click clears
        // button 0.
        Buttons[_currentButton].transform.GetChild(6).GetChild(0).gameObject.SetActive(false);
        Buttons[button].transform.GetChild(6).GetChild(0).gameObject.SetActive(true);
        _currentCat = cat;
        _currentButton = button;
    }
}
