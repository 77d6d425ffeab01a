/*
 * Clones an enemy template at this object's position and rotation and, when attributes are given,
 * sets the clone's Animator controller and speed from them.
 */
using UnityEngine;

/// <summary>
/// A point that enemies are spawned at.
/// </summary>
public class NPCSpawner : MonoBehaviour
{
    public void Spawn(GameObject enemy, ControllerAttributes attributes)
    {
        GameObject npc = Instantiate(enemy, transform.position, transform.rotation);
        if (attributes != null)
        {
            Animator anim = npc.GetComponent<Animator>();
            anim.runtimeAnimatorController = attributes.controller;
            anim.speed = attributes.speed;
        }
    }
}
