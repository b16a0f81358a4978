/*
 * Serializable wrapper holding one array of Dialog entries in a field named Dialog.
 */
using UnityEngine;

[System.Serializable]
public struct DialogJSON
{
    public Dialog[] Dialog;
}
