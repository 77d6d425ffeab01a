/*
 * Enumerates gift kinds; None comes first, so it is the default value.
 */
using UnityEngine;

namespace LootBox
{
    public enum GiftType { None, DigitalCurrency, GameWeapon, GameGrenade , Health }
}
