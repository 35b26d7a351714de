/*
 * A test button that schedules a notification with id 1 and a delay of 5, then disables itself so
 * it cannot be pressed again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour {

	float sleepUntil;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	public Button button;

	// called from button
	public void setJob () {
		LocalNotification.SendNotification(1, 5, "Title","Long message text",  new Color32(0xff, 0x44, 0x44, 255));

		// sleepUntil stores a time 5 seconds ahead, measured in game time.
		sleepUntil = Time.time + 5;
		button.enabled = false;
	}
}
