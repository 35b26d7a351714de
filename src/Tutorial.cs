/*
 * Shows tutorial message images one at a time in a panel, using Russian or English sprites
 * according to TextController.Ru. Requests go into a queue. hideMessage pops entries until it
 * finds one that has not been shown, displays it, and closes the panel when the queue runs dry.
 * The done flags keep each index from being shown more than once per instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

    public GameObject Panel;
    public Image Message;
    public Sprite[] RuMessages = new Sprite[20];
    public Sprite[] EnMessages = new Sprite[20];
    public bool[] done = new bool[20];
    System.Collections.Generic.List<int> Queue = new System.Collections.Generic.List<int>();

    /// <summary>
    /// Displays at once only when the panel is hidden; otherwise the index waits until the current
    /// message is dismissed through hideMessage.
    /// </summary>
    public void showMessage(int i)
    {
        Queue.Add(i);
        if (!Panel.activeSelf)
        {
            hideMessage();
        }
    }

    public void _showMessage(int i)
    {
        Message.sprite = TextController.Ru ? RuMessages[i] : EnMessages[i];
        done[i] = true;
        Panel.SetActive(true);
    }

    public void showMessage(System.Collections.Generic.List<int> ls)
    {
        foreach (int i in ls)
        {
            showMessage(i);
        }
    }


    public void hideMessage()
    {
        while (Queue.Count > 0)
        {
            int i = Queue[0];
            Queue.RemoveAt(0);
            // Indexes already shown are discarded here, so repeated requests for the same message
            // are skipped silently.
            if (!done[i])
            {
                _showMessage(i);
                return;
            }
        }
        Panel.SetActive(false);
    }

    public void LoadResources()
    {
        return;
    }

	void Start () {
	}

	void Update () {
	}
}
