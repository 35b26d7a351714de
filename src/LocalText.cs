/*
 * A Text that switches between its English and Russian strings.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]

public class LocalText : Text, LocalUI
{
    public string TextRussian;
    public string TextEnglish;
    /// <summary>
    /// This flag records the last language applied.
    /// </summary>
    public bool English;
	
	public void switchLanguage (bool english) 
    {
        English = english;
        if (English) 
        {
            text = TextEnglish;
        }
        else 
        {
            text = TextRussian;
        }
    }	
}
