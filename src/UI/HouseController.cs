/*
 * Shows and persists the house. LoadHouse reads the two floor flags and the per-item furniture
 * flags from PlayerPrefs into GameValues and the furniture images. UpdateHouse then picks the
 * background sprite and hides the buy buttons for owned floors. SaveHouse writes the floor flags
 * and the owned furniture back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class HouseController : MonoBehaviour {
        public GameObject Floor1Button;
        public GameObject Floor2Button;
        //Sprite 0 for when the house is not bought, Sprite 1 for when both floors are bought.
        public Sprite House0;
        public Sprite HouseFloor1;
        public Sprite HouseFloor2;
        public Sprite House1;
        public Image Background;
        public Image[] Furniture;
        public string[] FurnitureNames;
        public string[] FurnitureNamesRu;
        public string[] FurnitureDescription; 
        public string[] FurnitureDescriptionRu;

        public void UpdateHouse()
        {
            // Both floors give House1 with both buttons hidden; one floor gives its own sprite and
            // hides its button; no floors give House0. Buttons are only hidden here, not shown
            // again.
            if (GameValues.Floor1 && GameValues.Floor2)
            {
                Background.sprite = House1;
                Floor1Button.SetActive(false);
                Floor2Button.SetActive(false);
            }
            else if (GameValues.Floor1)
            {
                Background.sprite = HouseFloor1;
                Floor1Button.SetActive(false);
            }
            else if (GameValues.Floor2)
            {
                Background.sprite = HouseFloor2;
                Floor2Button.SetActive(false);
            }
            else
            {
                Background.sprite = House0;
            }
        }

        public void SaveHouse()
        {
            //Floor 1 Saving
            if (GameValues.Floor1)
            {
                PlayerPrefs.SetInt("House Floor 1", 1);
            }
            else
            {
                PlayerPrefs.SetInt("House Floor 1", 0);
            }

            //Floor 2 Saving
            if (GameValues.Floor2)
            {
                PlayerPrefs.SetInt("House Floor 2", 1);
            }
            else
            {
                PlayerPrefs.SetInt("House Floor 2", 0);
            }

            //Furniture Saving
            for (int i = 0; i < Furniture.Length; i++)
                {
                    // Only owned pieces write 1; inactive pieces write nothing, so a stored 1
                    // stays set.
                    if (Furniture[i].gameObject.activeSelf)
                    {
                        PlayerPrefs.SetInt("House Furniture" + i, 1);
                    }
                }
        }

        public void LoadHouse()
        {
            // GetInt returns 0 for a missing key, so a fresh install loads with no floors and no
            // furniture.
            GameValues.Floor1 = PlayerPrefs.GetInt("House Floor 1") == 1;

            GameValues.Floor2 = PlayerPrefs.GetInt("House Floor 2") == 1;
            for (int i = 0; i < Furniture.Length; i++) { 
               // The key is the name plus the index, e.g. "House Furniture2" for item 2.
               Furniture[i].gameObject.SetActive(PlayerPrefs.GetInt("House Furniture" + i) == 1);
            }
            UpdateHouse();
        }
    }
}
