/*
 * Holds one weapon's inspector-set data and hands it out through getters. WeaponStoreManager reads
 * these to fill the stats panel, choose the select button's label, and charge cash or start an
 * in-app purchase. The weapon name also acts as the storage key for purchase state, which
 * UnlockWeapon writes and the store reads back.
 */
using UnityEngine;

public class WeaponItem : MonoBehaviour
{
    [SerializeField] WeaponType weaponType;
    [SerializeField] PrimaryWeaponType primaryWeaponType;
    [SerializeField] SecondaryWeaponType secondaryWeaponType;
    /// <summary>
    /// Also the GameConfiguration key for this weapon's purchase state. Renaming a weapon therefore
    /// loses its recorded purchase, and two weapons with the same name share one.
    /// </summary>
    [SerializeField] string weaponName;
    /// <summary>
    /// Stored as the equipped index when the weapon is chosen, and compared against that stored
    /// value to show "Equipped". For primaries it also indexes the store's sprite array.
    /// </summary>
    [SerializeField] int weaponIndex;
    [SerializeField] string weaponScope;
    [SerializeField] string weaponClipSize;
    [SerializeField] string weaponDamage;
    [SerializeField] string weaponStability;
    /// <summary>
    /// When false, the store equips the weapon at once, with no price or purchase check.
    /// </summary>
    [SerializeField] bool isPurchaseable;
    [SerializeField] int weaponPrice;
    [Tooltip("This field is for In-APP purchase of weapon.")]
     
    [SerializeField] string weaponSKU;
    [SerializeField] string inAppPrice;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public WeaponType GetWeaponType()
    {
        return weaponType;
    }

    public PrimaryWeaponType GetPrimaryWeaponType()
    {
        return primaryWeaponType;
    }

    public SecondaryWeaponType GetSecondaryWeaponType()
    {
        return secondaryWeaponType;
    }

    public bool IsWeaponPurchaseable()
    {
        return isPurchaseable;
    }

    public string GetWeaponScope()
    {
        return weaponScope;
    }

    public string GetWeaponName()
    {
        return weaponName;
    }

    public int GetWeaponIndex()
    {
        return weaponIndex;
    }

    public int GetWeaponPrice()
    {
        return weaponPrice;
    }

    public string GetWeaponClipSize()
    {
        return weaponClipSize;
    }

    public string GetWeaponDamage()
    {
        return weaponDamage;
    }

    public string GetWeaponStability()
    {
        return weaponStability;
    }

    public string GetWeaponSKU()
    {
        return weaponSKU;
    }

    public string GetInAppPrice()
    {
        return inAppPrice;
    }

    /// <summary>
    /// Stores "Purchased" under the weapon name, the value the store takes as bought.
    /// </summary>
    public void UnlockWeapon()
    {
        GameConfiguration.SetStringGameKeyValue(weaponName, "Purchased");
    }
}
