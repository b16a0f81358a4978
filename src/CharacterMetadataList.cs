/*
 * Asset holding the per-character metadata that CharacterDataUtility searches by name.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CharacterMetadataList : ScriptableObject {
    public List<CharacterMetadata> list;
}
