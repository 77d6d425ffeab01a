// Stand-in for the first-person player kit's player, written from the game's calls to it.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
    public PlayerWeapons PlayerWeaponsComponent;
}
