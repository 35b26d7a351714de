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

    public void showMessage(int i)
    {

    }

    public void _showMessage(int i)
    {
    }

    public void showMessage(System.Collections.Generic.List<int> ls)
    {
    }


    public void hideMessage()
    {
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
