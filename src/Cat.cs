/*
 * A cat's state: owned or not, its stats, its current job and timing, coins earned so far, and
 * hunger. Start restores that state from PlayerPrefs keys prefixed with the cat's Name, and Save
 * writes it back. Update refreshes the card each frame. While the cat works, coins accrue as
 * seconds since LastCollect times a coins-per-second rate, which setTimeStart derives from the
 * quest reward. CatManager ends jobs, and the buy buttons set Enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Cat : MonoBehaviour {

	public int Number;
	/// <summary>
	/// Every PlayerPrefs key starts with Name, so two cats with the same Name would overwrite each
	/// other's saves.
	/// </summary>
	public string Name;
	public string Name_ru;
	public int Cuteness;
	public int Smartness;
	public int Playfulness;
	public bool Working;
	public bool Enabled;
	public DateTime LastFeed;
	public DateTime StartJob;
	public DateTime EndJob;
	public Quest quest;

	private Image image;
	private Text info_text;
	private Image info_image;
	private Image image_collect;
	private Text info_collect;

	public int currentMoney;
	public DateTime LastCollect;

	private int timeCounter;
	/// <summary>
	/// Coins per second for the current job. It is only restored from PlayerPrefs while Working.
	/// </summary>
	private double CPS;

	/// <summary>
	/// Runs from 1 (just fed) down to 0 over six hours.
	/// </summary>
	public float Hunger = 1f;

	public string getName {
		get { return TextController.Ru ? Name_ru : Name; }
	}

	void Start () {
		// CurrentMoney may call Start early; this guard stops Unity's own later call from running
		// the setup again.
		if (image != null) {
			return;
		}
		image = GetComponent<Image>();

		if (PlayerPrefs.HasKey(Name + "Bought")) {
			Enabled = true;
		}
		if (PlayerPrefs.GetInt(Name + "Work") != 0) {
			Working = true;
		}
		// On first run the inspector stats seed the save; from then on the saved values replace
		// the inspector ones.
		if (!PlayerPrefs.HasKey(Name + "Cute")) {
			PlayerPrefs.SetInt(Name + "Cute", Cuteness);
			PlayerPrefs.SetInt(Name + "Smart", Smartness);
			PlayerPrefs.SetInt(Name + "Play", Playfulness);
			PlayerPrefs.SetInt(Name + "CurrentMoney", 0);
		}
		Cuteness = PlayerPrefs.GetInt(Name + "Cute");
		Smartness = PlayerPrefs.GetInt(Name + "Smart");
		Playfulness = PlayerPrefs.GetInt(Name + "Play");
		currentMoney = PlayerPrefs.GetInt(Name + "CurrentMoney");

		if (Working) {
			CPS = PlayerPrefs.GetFloat(Name + "CPS");
			// PlayerPrefs has no long type, so DateTime.ToBinary values are stored as strings and
			// parsed back.
			long time = Convert.ToInt64(PlayerPrefs.GetString(Name + "Time"));
			EndJob = DateTime.FromBinary(time);
			time = Convert.ToInt64(PlayerPrefs.GetString(Name + "StartTime"));
			StartJob = DateTime.FromBinary(time);
			time = Convert.ToInt64(PlayerPrefs.GetString(Name + "CollectTime"));
			LastCollect = DateTime.FromBinary(time);
		}

		// A cat with no saved feed time counts as fed now, so it starts at full Hunger.
		LastFeed = DateTime.Now;
		if (PlayerPrefs.HasKey(Name + "LastFeed")) {
			long feedTime = Convert.ToInt64(PlayerPrefs.GetString(Name + "LastFeed"));
			LastFeed = DateTime.FromBinary(feedTime);
		}

		info_text = GetComponentsInChildren<Text>()[0];
		info_collect = GetComponentsInChildren<Text>()[1];
		// GetComponentsInChildren includes this object's own Image at index 0, so the child images
		// start at index 1. The order of the child objects decides which index is which.
		info_image = GetComponentsInChildren<Image>()[1];
		image_collect = GetComponentsInChildren<Image>()[2];
		image.enabled = true;
	}

	public void Save () {
		if (Enabled) {
			// The Bought key is only ever set, never removed.
			PlayerPrefs.SetInt(Name + "Bought", 1);
		}
		if (Working) {
			PlayerPrefs.SetInt(Name + "Work", 1);
		}
		else {
			PlayerPrefs.SetInt(Name + "Work", 0);
		}
		PlayerPrefs.SetInt(Name + "Cute", Cuteness);
		PlayerPrefs.SetInt(Name + "Smart", Smartness);
		PlayerPrefs.SetInt(Name + "Play", Playfulness);
		PlayerPrefs.SetInt(Name + "CurrentMoney", currentMoney);
		// CPS is a double but is stored as a float, so the restored rate can differ slightly.
		PlayerPrefs.SetFloat(Name + "CPS", (float)CPS);
		PlayerPrefs.SetString(Name + "CollectTime", LastCollect.ToBinary().ToString());
		PlayerPrefs.SetString(Name + "StartTime", StartJob.ToBinary().ToString());
		PlayerPrefs.SetString(Name + "Time", EndJob.ToBinary().ToString());
		PlayerPrefs.SetString(Name + "LastFeed", LastFeed.ToBinary().ToString());
	}

	void Update () {
		image.enabled = Enabled;

		if (currentMoney != 0) {
			image_collect.gameObject.SetActive(true);
			info_collect.text = TextController.getWord("Collect ", "Собрать ") + currentMoney + " " + TextController.getWord("coins", "монет");
		}
		else {
			image_collect.gameObject.SetActive(false);
		}

		if (Working) {
			TimeSpan left = EndJob - DateTime.Now;
			info_image.enabled = true;
			info_text.enabled = true;
			// Only the Hours part of the TimeSpan is shown, so whole days left are not displayed.
			// Each part is padded to two digits, for example 5 becomes "05".
			string hours = left.Hours < 10 ? "0" + left.Hours : string.Empty + left.Hours;
			string minutes = left.Minutes < 10 ? "0" + left.Minutes : string.Empty + left.Minutes;
			string seconds = left.Seconds < 10 ? "0" + left.Seconds : string.Empty + left.Seconds;
			info_text.text = getName + "\n" + TextController.getWord("is working", "сейчас на работе") + "\n" + TextController.getWord("and will be back in", "Вернётся через") + " " + hours + ":" + minutes + ":" + seconds;
			// The balance is recomputed from time, not added up frame by frame. With CPS 1/6 and
			// 1200 s since LastCollect it shows 200. It stops growing at EndJob.
			currentMoney = CurrentMoney();
		}
		else {
			info_image.enabled = false;
			info_text.enabled = false;
		}

		// Hunger is recomputed only every 200 frames.
		if (timeCounter == 200) {
			double passed = (DateTime.Now.ToUniversalTime() - LastFeed.ToUniversalTime()).TotalMinutes;
			// Minutes are divided by 360, so six hours takes hunger from 1 to 0. For example, 90
			// minutes gives 0.25 and Hunger 0.75.
			passed /= 360d;
			if (passed <= 1d && passed >= 0d) {
				Hunger = 1f - (float)passed;
			}
			else if (passed > 1d) {
				Hunger = 0f;
			}
			else if (passed < 1d) {
				// This branch is reached only when passed is negative, meaning LastFeed lies in
				// the future; hunger then stays full.
				Hunger = 1f;
			}
			timeCounter = 0;
		}
		timeCounter++;
	}

	/// <summary>
	/// Computes the balance directly, without waiting for Update. It calls Start first if the cat
	/// has not been set up yet.
	/// </summary>
	public int CurrentMoney () {
		if (image == null) {
			Start();
		}
		return (int)(((DateTime.Now < EndJob ? DateTime.Now : EndJob) - LastCollect).TotalSeconds * CPS);
	}

	public void CollectMoney () {
		GameValues.Money += currentMoney;
		currentMoney = 0;
		TextController.updateMoney();
		// Resetting LastCollect restarts accrual from zero. Without it, the coins just collected
		// would be counted again.
		LastCollect = DateTime.Now;
		Save();
	}

	/// <summary>
	/// quest must be set before this is called. Time is the job length in seconds and must be
	/// positive, because it becomes the divisor.
	/// </summary>
	internal void setTimeStart (int Time) {
		StartJob = DateTime.Now;
		LastCollect = DateTime.Now;
		EndJob = StartJob.AddSeconds(Time);
		double seconds = (EndJob - StartJob).TotalSeconds;
		// For example, a reward of 600 over Time 3600 gives CPS 1/6, so the full reward has
		// accrued exactly at EndJob.
		CPS = quest.Reward / seconds;
	}
}
