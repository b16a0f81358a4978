/*
 * Static helpers for setting a layer on a whole object hierarchy, remapping numbers between ranges
 * and resizing lists in place.
 */
using System.Collections.Generic;
using UnityEngine;

public static class VelvelinTools
{
    public static void SetLayerRecursively(GameObject obj, int layer)
    {
        // A null object is skipped quietly, which ends that branch of the recursion.
        if (null == obj)
        {
            return;
        }

        obj.layer = layer;

        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, layer);
        }
    }

    static public float Remap(this float value, float from1, float to1, float from2, float to2)
    {
        // Maps linearly, so 5 in the range 0..10 becomes 50 in 0..100; equal from1 and to1 divide
        // by zero.
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }

    public static void ResizeList<T>(List<T> list, int size)
    {
        // Grows by padding with default(T), which is null for reference types, or shrinks by
        // removing from the end.
        if (size > list.Count)
        {
            while (size - list.Count > 0)
            {
                list.Add(default(T));
            }
        }
        else if (size < list.Count)
        {
            while (list.Count - size > 0)
            {
                list.RemoveAt(list.Count - 1);
            }
        }
    }
}
