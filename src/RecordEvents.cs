/*
 * Gold and crystal change codes for spoils and self, numbered 0 to 3.
 */
using UnityEngine;

internal enum RecordEvents
{
    SpoilsGoldChange = 0,
    SpoilsCrystalChange,
    SelfGoldChange,
    SelfCrystalChange
}
