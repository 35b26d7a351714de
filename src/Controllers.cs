/*
 * Gives global access to the house and shop controllers through Instance. Instance finds a
 * Controllers object in the scene, or creates an empty one that has no House or Shop assigned.
 */
using UI;
using UnityEngine;

public class Controllers : MonoBehaviour
{
    private static Controllers _instance = null;

    /// <summary>
    /// Game Manager interface
    /// </summary>
    public static Controllers Instance
    {
        get {
            if (!_instance)
            {
                // check if an GameControl is already available in the scene graph
                _instance = FindObjectOfType(typeof(Controllers)) as Controllers;

                // nope, create a new one
                if (!_instance)
                {
                    var obj = new GameObject("AManager");
                    _instance = obj.AddComponent(typeof(Controllers)) as Controllers;
                }
            }
            return _instance;
        }
    }

    void OnApplicationQuit()
    {
        // Clearing the cached reference at quit makes the next access search again.
        _instance = null;
    }

    public HouseController House;
    public ShopController Shop;
}
