// Stand-in for the first-person player kit's weapon, written from the game's calls to it.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}
