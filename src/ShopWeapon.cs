/*
 * Weapon-shop singleton whose object is hidden in Awake and then shown or hidden by the flag
 * passed to ShowShowWeapon.
 */
using UnityEngine;

public class ShopWeapon : MonoBehaviour
{
    public static ShopWeapon swScript;

    public GameObject swObj;

    void Awake()
    {
        swScript = this;
        swObj.SetActive(false);
    }

    public void ShowShowWeapon(bool bShow)
    {
        if (bShow)
        {
            swObj.SetActive(true);
            
        }
        else
        {
            swObj.SetActive(false);          
        }      
    }
}
