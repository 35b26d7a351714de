/*
 * Keeps the single set of cats and the active quest for each cat. It saves and loads those quests,
 * schedules the "cat is home" notification, and detects when jobs end. Update checks every quest
 * each frame. When a cat's EndJob has passed, it shows a reward popup, clears the cat's balance
 * and quest, and may continue the tutorial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CatManager : MonoBehaviour {

	public Cat[] cats;

	public GameObject FeedBar;


	public static CatManager Instance { get{ return instance;}}
	private static CatManager instance = null;

	public void setFeed (float p) {
		// p scales the bar's x axis, so 0.5 shows a half-full bar.
		FeedBar.transform.localScale = new Vector3(p, 1);
	}
	
	void Start () {
		// A second manager destroys its whole GameObject and keeps the first one as Instance.
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		
		instance = this;
		for (int i = 0; i < cats.Length; i++) {
			// Each cat's Number becomes its array index. SaveQuests and LoadQuests rely on this to
			// find the cat again.
			cats[i].Number = i;
		}
	}

	public Dictionary<Cat, Quest> Quests = new Dictionary<Cat, Quest> ();

	public Tutorial tutorial;
	public GameObject reward;

	public void setNotification (Cat cat, int i) 
	{		
		// Both branches use the quest's Time as the delay and only the text changes. A cat with no
		// entry in Quests makes the dictionary lookup throw.
		if (!TextController.Ru)
		{
			LocalNotification.SendNotification(i, Quests[cat].Time, "Your cat is back home!", cat.getName + " is home and waiting for you", new Color32(0xff, 0x44, 0x44, 255), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
		}
		else
		{
			LocalNotification.SendNotification(i, Quests[cat].Time, "Кот вернулся с работы!", cat.getName + " дома и ждёт тебя", new Color32(0xff, 0x44, 0x44, 255), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
		}
	}

	public void SaveQuests () {
        // Each quest becomes "Number_Reward " with a trailing space, for example "0_600 3_1200 ".
        // Only the reward is saved.
        string save = Quests.Aggregate(string.Empty, (current, pair) => current + (pair.Key.Number + "_" + pair.Value.Reward + " "));

		PlayerPrefs.SetString("Manager", save);
	}

	public void LoadQuests () {
		string load = PlayerPrefs.GetString("Manager");
		if (load == string.Empty) {
			return;
		}
		string[] cat = load.Split(' ');
		// Splitting on the trailing space leaves an empty last item, which is why the loop stops
		// one short.
		for (int i = 0; i < cat.Length - 1; i ++) {
			string[] reward = cat[i].Split('_');
			Cat catToAdd = cats[int.Parse(reward[0])];
			Quest quest = new Quest();
			// Only Reward is restored; other Quest fields stay at their defaults.
			quest.Reward = int.Parse(reward[1]);
			// Dictionary.Add throws on a duplicate key, so loading into a dictionary that already
			// holds one of these cats fails.
			Quests.Add(catToAdd, quest);
		}
	}

	void Update () {
		Cat currentCat = null;
		List<Cat> ended = new List<Cat>();
		foreach (KeyValuePair<Cat, Quest> pair in Quests) {
			// DateTime.CompareTo returns 1 once now is later than EndJob. Quests whose Reward is
			// already 0 are skipped.
			if (DateTime.Now.CompareTo(pair.Key.EndJob) >= 1 && pair.Value.Reward != 0) {
				currentCat = pair.Key;
				ended.Add(currentCat);
				currentCat.Working = false;

				var go_reward = Instantiate(reward);
				
				var reward_controller = go_reward.GetComponent<Reward>();
				reward_controller.gameObject.transform.SetParent(this.GetComponentInChildren<Canvas>().transform, false);
				// The popup amount comes from CurrentMoney(), which recomputes the balance from
				// time before the balance is reset to zero.
				reward_controller.Show(currentCat.Number, currentCat.getName, currentCat.CurrentMoney());

				Quests[currentCat].Reward = 0;
				currentCat.currentMoney = 0;
				currentCat.Save();

				// Reaching this point without a "Tutorial" key shows tutorial messages 11 to 13
				// and sets "TutorialEnd".
				if (!PlayerPrefs.HasKey("Tutorial")) {
					List<int> points = new List<int>();
					points.Add(11);
					points.Add(12);
					points.Add(13);
					PlayerPrefs.SetInt("TutorialEnd", 1);
					tutorial.showMessage(points);
				}
			}
		}
		
		// The entries are removed after the loop because changing a Dictionary while enumerating it
		// throws.
		if (currentCat != null) {
			ended.ForEach(cat => Quests.Remove(cat));
			SaveQuests();
		}
	}
	
}
