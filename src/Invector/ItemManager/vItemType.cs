/*
 * Enum of four item kinds: consumable, melee weapon, shooter and ammo.
 */
namespace Invector.ItemManager
{
    public enum vItemType
    {
        Consumable, MeleeWeapon, Shooter, Ammo
    }
}
