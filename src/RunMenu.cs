/*
 * Runs a job for a single quest. reFill copies the quest's reward and requirements and builds a
 * button for each cat that is enabled and not working. pickCat computes and shows the payout for
 * the tapped cat. WorkCat starts the job with that payout, saves the cat and the quests, and hides
 * the quest. pickCat must run before WorkCat, because WorkCat uses the cat index and payout that
 * pickCat stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RunMenu : MonoBehaviour {
    public Text Name;
    public Text Time;
    public Text Reward;
    public Text Requirments;
    [HideInInspector]
    public int reward;
    [HideInInspector]
    public int smart;
    [HideInInspector]
    public int cute;
    [HideInInspector]
    public int play;
    [HideInInspector]
    public int bonus;
    // cat job buttons
    public GameObject[] catButtons;
    public CatManager manager;
    public GameObject CatButton;
    public GameObject Container;
    public Sprite[] buttons;
    public Sprite Working;
    private int current_cat;
    public GameObject HungryPanel;
    private int cReward;
    public Quest quest;

    void Start() {

    }

    public void reFill() {
        reward = quest.Reward;
        smart = quest.ReqSmart;
        cute = quest.ReqCute;
        play = quest.ReqPlayful;
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in Container.transform)
            children.Add(child.gameObject);
        children.ForEach(child => Destroy(child));
        for (int i = 0; i < manager.cats.Length; i++) {
            if (manager.cats[i].Enabled && !manager.cats[i].Working) {
                catButtons[i] = Instantiate(CatButton);
                // The offset uses the cat's array index, so skipped cats leave 100-unit gaps.
                // Because worldPositionStays is false, the offset becomes the button's local
                // position inside Container.
                catButtons[i].transform.position += new Vector3(100 * i, 0);
                catButtons[i].transform.SetParent(Container.transform, false);
                catButtons[i].GetComponent<Image>().sprite = buttons[i];
                // The label order is smart/playful/cute.
                catButtons[i].GetComponentInChildren<Text>().text = "" + manager.cats[i].Smartness + "/" + manager.cats[i].Playfulness + "/" + manager.cats[i].Cuteness;
                string name = manager.cats[i].Name;
                int number = i;
                catButtons[i].GetComponent<Button>().onClick.AddListener(() => {
                    pickCat(number, name);
                });
            }
        }
    }

    public void pickCat(int i, string catName) {
        current_cat = i;
        Cat cat = manager.cats[current_cat];
        // A hungry cat opens HungryPanel and leaves the previously computed payout unchanged.
        if (cat.Hunger <= 0.1f) {
            HungryPanel.SetActive(true);
            return;
        }
        if (!cat.Working) {
            // A met requirement adds a multiple of the stat and a missed one subtracts it. For
            // example, smart 10 vs 1 gives +62, playful 3 vs 2 gives +19.5 and cute 2 vs 3 gives
            // −9.2. The total 72.3 truncates to 72, which is added to the base reward.
            double pr = (cat.Smartness >= smart ? 6.2 : -4.2) * cat.Smartness;
            pr += (cat.Playfulness >= play ? 6.5 : -4.5) * cat.Playfulness;
            pr += (cat.Cuteness >= cute ? 6.6 : -4.6) * cat.Cuteness;
            cReward = (int) pr + reward;
            this.Reward.text = "" + cReward;
        }
    }

    public void WorkCat() {
        Cat cat = manager.cats[current_cat];
        if (!cat.Working && cat.Hunger > 0.1f) {
            quest.Reward = cReward;
            cat.Working = true;
            // save the current quest to the cat itself
            cat.quest = quest;
            cat.setTimeStart(quest.Time);
            manager.Quests[cat] = quest;
            manager.setNotification(cat, current_cat);
            cat.Save();
            manager.SaveQuests();
            quest.Hide();
            GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Work);
        }
    }

    void Update() {

    }
}
