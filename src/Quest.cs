/*
 * Holds one job's terms and shows them on its prefab. Start fills the child texts by fixed child
 * index (content child 0 description, 1 reward, 2 time, 3–5 smart, cute, playful; child 1 of the
 * root is the highlight). It also registers the description with LocalManager and grabs the
 * Button, so JobMenu sets the fields before calling it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest : MonoBehaviour {
    public GameObject Selection;
    public Button Click;
    public int Number;
    public string Ru_Description;
    public string En_Description;
    public int Time;
    public string TimeStr {
        get {
            // Time is in seconds. Minutes beyond whole hours are padded to two digits and seconds
            // always print as 00, e.g. 5400 → "1:30:00", 300 → "0:05:00", 43200 → "12:00:00".
            int hour = Time / 60 / 60;
            string hourzero = hour == 0 ? "0:" : (hour) + ":";
            int minute = Time / 60 % 60;
            string minutezero = minute == 0 ? "00:00" : (minute < 10 ? "0" + minute + ":00" : minute + ":00");
            return hourzero + minutezero;
        }
    }
    public int Reward;
    public int ReqSmart;
    public int ReqCute;
    public int ReqPlayful;
    public LocalText[] children;

    public void Start() {
        Transform quest = transform.GetChild(0);
        Selection = transform.GetChild(1).gameObject;
        quest.GetChild(0).GetComponent<LocalText>().TextRussian = Ru_Description;
        quest.GetChild(0).GetComponent<LocalText>().TextEnglish = En_Description;
        quest.GetChild(2).GetComponent<Text>().text = TimeStr;
        quest.GetChild(1).GetComponent<Text>().text = "" + Reward;
        quest.GetChild(3).GetComponent<Text>().text = "" + ReqSmart;
        quest.GetChild(4).GetComponent<Text>().text = "" + ReqCute;
        quest.GetChild(5).GetComponent<Text>().text = "" + ReqPlayful;
        quest.GetChild(0).GetComponent<LocalText>().switchLanguage(!TextController.Ru);
        LocalManager.UIElements.Add(quest.GetChild(0).GetComponent<LocalText>());
        Click = GetComponent<Button>();
    }

    void Update() {

    }

    internal void Hide() {
        gameObject.SetActive(false);
    }
}
