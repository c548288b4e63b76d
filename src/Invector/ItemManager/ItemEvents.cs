/*
 * Declares four delegate types; three take one slot, and one takes a list of slots.
 */
namespace Invector.ItemManager
{
    using System.Collections.Generic;

    public delegate void OnSelectSlot(vItemSlot slot);

    public delegate void OnSubmitSlot(vItemSlot slot);

    public delegate void OnCompleteSlotList(List<vItemSlot> slots);

    public delegate void ItemSlotEvent(vItemSlot item);
}
