/*
 * Inventory event codes; UseInventory, value 0, is the only member.
 */
using UnityEngine;

internal enum InventoryEvents
{
    UseInventory = 0,
}
