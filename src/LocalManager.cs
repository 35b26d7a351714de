/*
 * Registers localised texts and images in one static list, then sets their language on Start.
 * Switch flips every registered element to the other language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalManager : MonoBehaviour 
{
    public LocalText[] m_text;
    public LocalImage[] m_images;
    private bool m_english;
    /// <summary>
    /// The list is static, so elements from every LocalManager share it. Destroyed entries are
    /// removed at each switch.
    /// </summary>
    public static List<LocalUI> UIElements = new List<LocalUI>();

    public void Start()
    {
        foreach (LocalText text in m_text)
        {
            UIElements.Add(text);
        }
        foreach (LocalImage sprite in m_images)
        {
            UIElements.Add(sprite);
        }
        // Start shows the language that is set.
        m_Switch(!TextController.Ru);
    }

    private void m_Switch(bool english)
    {
        m_english = english;
        UIElements.RemoveAll(element => !(element as Object));
        foreach (LocalUI element in UIElements) 
        {
            element.switchLanguage(m_english);
        }
    }

    public void Switch()
    {
        m_Switch(!m_english);
    }
}
