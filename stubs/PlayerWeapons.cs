// Stand-in for the first-person player kit's weapon switcher, written from the game's calls to it.
using System.Collections;
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    /// <summary>
    /// The weapon objects in switching order.
    /// </summary>
    public GameObject[] weaponOrder;

    /// <summary>
    /// Shows weaponOrder[index] when the player has that weapon, and hides the others.
    /// </summary>
    public IEnumerator SelectWeapon(int index, bool instant, bool silent)
    {
        if (weaponOrder[index].GetComponent<WeaponBehavior>().haveWeapon)
        {
            for (int i = 0; i < weaponOrder.Length; i++)
            {
                weaponOrder[i].SetActive(i == index);
            }
        }
        yield break;
    }
}
