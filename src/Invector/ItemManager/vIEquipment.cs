/*
 * Interface with two callbacks, one for equipping an item and one for unequipping it.
 */
namespace Invector.ItemManager
{

    public interface vIEquipment
    {
        void OnEquip(vItem item);
        void OnUnequip(vItem item);
    }
}
