/*
 * Shared enums for gizmo shapes, weapons, particle events, level and controller types and item
 * effects, plus a small grid path record.
 */
using UnityEngine;
using UnityEngine.UI;
public enum GizmoShape { Cube, Sphere }
/// <summary>
/// Each weapon enum starts with None, so an unset field reads None.
/// </summary>
public enum WeaponType { None, PrimaryWeapon, SecondaryWeapon }
public enum PrimaryWeaponType { None, Assault, Sniper }
public enum SecondaryWeaponType { None, Knife, Pistol }
public enum ParticleEvent { None, Attack, UI }
public enum LevelType { enemiesType, ObjectiveType, bothType}
public enum ControllerType { DungeonCrawlerToggle, RealTimeStratToggle }

public enum ItemEffect { Pulsing, Fade, None};
/// <summary>
/// Internal, so only this assembly sees it; pairs a Transform with two grid squares.
/// </summary>
internal struct PathStructQueue
{
    public Transform trans;
    public GridGenerator.GridSquare i;
    public GridGenerator.GridSquare f;
}
