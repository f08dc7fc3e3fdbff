/*
 * Shared static slot holding a loading name; null until something assigns it.
 */
using UnityEngine;

public static class LoadingStr
{
    public static string LoadingName;

}
