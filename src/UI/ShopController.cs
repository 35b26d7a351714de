using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public  class ShopController : MonoBehaviour {
        public Sprite Locked;
        public Image[] ObjectFloor1;
        public Image[] ObjectFloor2;


        public void HideLocked()
        {
        }

        public bool IsCatLocked(int i)
        {
            // Cat 8 needs floor 2, other cats above 4 need floor 1, and cats 0–4 are never locked.
            return  (i == 8)? !GameValues.Floor2 :  ((i > 4) ? !GameValues.Floor1 : false);      
        }

        public bool IsFurniureLocked(int i)
        {
            // Only furniture 3 and 5 are locked, until floor 1 is owned.
            return (i == 3 || i == 5) ? !GameValues.Floor1 : false;
        }
    }
}
