/*
 * Extension helpers that run an action on each element, convert between semicolon-separated
 * strings and arrays, map a screen position to the world through the main camera, and get or add a
 * component with a chosen enabled state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ToolExtensionMethod
{
    public static void ApplyAllItem<T>(this IEnumerable<T> collection, Action<T> action)
    {
        foreach (var item in collection)
        {
            action(item);
        }
    }

    public static int[] ToIntArray(this string str)
    {
        // int.Parse throws on any empty or non-numeric piece, so an empty string or a trailing ';'
        // fails.
        return Array.ConvertAll(str.Split(';'), item => int.Parse(item));
    }

    public static string[] ToStringArray(this string str)
    {
        return str.Split(';');
    }

    public static string ArrayToString(this int[] array)
    {
        string str = string.Empty;
        for (int i = 0; i < array.Length; i++)
        {
            str += array[i];
            str += ";";
        }

        if (str.Length > 0)
        {
            // Strips the trailing separator, e.g. {1,2} builds "1;2;" and becomes "1;2"; an empty
            // array gives an empty string.
            str = str.Remove(str.LastIndexOf(";"));
        }
        return str;
    }

    public static Vector3 ToScenePos(this Vector3 mousePos)
    {
        Vector3 pos = mousePos;
        // The negated camera z is used as the depth, so a camera at z = -10 facing along +z maps
        // the point onto the z = 0 plane.
        pos.z = -(Camera.main.transform.position.z);
        return Camera.main.ScreenToWorldPoint(pos);
    }

    public static T Get<T>(this GameObject obj, bool isEnable = true) where T : MonoBehaviour
    {
        T myT = obj.GetComponent<T>();
        if (myT == null)
        {
            myT = obj.AddComponent<T>();
        }
        // An existing component is also enabled or disabled to match isEnable.
        myT.enabled = isEnable;
        return myT;
    }
}
