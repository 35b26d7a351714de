/*
 * An Image that switches between an English and a Russian sprite.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]

public class LocalImage : Image, LocalUI
{
    public Sprite ImageEnglish;
    public Sprite ImageRussian;
    /// <summary>
    /// The initial value is read from TextController.Ru when the object is created.
    /// </summary>
    public bool English = !TextController.Ru;

    public void switchLanguage (bool english) 
    {
        English = english;
        if (English) 
        {
            sprite = ImageEnglish;
        }
        else 
        {
            sprite = ImageRussian;
        }
    }	
}
