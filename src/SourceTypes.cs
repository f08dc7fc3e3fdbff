/*
 * Two resource kinds: Crystal is 0 and Gold is 1.
 */
using UnityEngine;


public enum SourceTypes
{
    Crystal, Gold,
}
