/*
 * Editor event codes starting at 801; later members count up, so EditSelectBuiding is 802.
 */
using UnityEngine;

public enum EditorEvents
{
    ClickBuildingIcon = 801,
    EditSelectBuiding,
    EditDragBuiding,
    EditDragEnd,
    EditSave,
    EditBuildingNum,
    EditInventoryNum,
    EditClear,
    EditDeleteBuiding,
    CameraMove,
}
