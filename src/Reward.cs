/*
 * Popup that shows a cat image and a message, then pays out when closed. Show and ShowTut set the
 * sprite, the localized text and the button sprite, store the amount and play a sound. Hide adds
 * the stored amount to GameValues.Money, refreshes the display and logs an Amplitude event with
 * the current game time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Reward : MonoBehaviour {
    public int index;
    public Sprite[] cats;
    public string[] text_ru;
    public string[] text_en;
    //cat image
    public Image cat;
    //text
    public Text text;
    //button for free
    public Sprite button_ru;
    public Sprite button_en;
    public Image button;
    private int money;

	// Use this for initialization
	void Start () {
	
	}

    public void Show(int i, string catName, int Reward) {
        index = i;
        cat.sprite = cats[index];
        money = Reward;
        if (TextController.Ru) {
            // The message is text part 0, the cat name, text part 1 and the amount, separated by
            // spaces, e.g. "A catName B 1500".
            text.text = text_ru[0] + " " + catName + " " + text_ru[1] + " " + money;
            button.sprite = button_ru;
        }
        else {
            text.text = text_en[0] + " " + catName + " " + text_en[1] + " " + money;
            button.sprite = button_en;
        }        
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Free);
        gameObject.SetActive(true);
    }

    public void ShowTut()
    {
        index = 0;
        cat.sprite = cats[index];
        // The tutorial popup pays a fixed 300 and uses the third text entry.
        money = 300;
        if (TextController.Ru)
        {
            text.text = text_ru[2];
            button.sprite = button_ru;
        } 
        else
        {
            text.text = text_en[2];
            button.sprite = button_en;
        }
        GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Free);
        gameObject.SetActive(true);
    }

    public void Hide() {
        GameValues.Money += money;
        TextController.updateMoney();
        gameObject.SetActive(false);
        // Tutorial messages 13 and 14 appear only while no Tutorial key exists.
        // ScreenManager.Start sets that key on each launch, so after it has run this branch is
        // skipped.
        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            Tutorial tut = GameObject.Find("Tutorial").GetComponent<Tutorial>();
            List<int> types = new List<int>();
            types.Add(13);
            types.Add(14);
            tut.showMessage(types);
            
        } 
        var eventProperties = new Dictionary<string, object>
            {{ "Time", Time.time }};
        Amplitude.Instance.logEvent("Job Finished", eventProperties);
    }

	// Update is called once per frame
	void Update () 
    {
	}
}
