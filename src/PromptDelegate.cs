/*
 * Callback taking a single bool result, as returned from a prompt.
 */
using UnityEngine;

public delegate void PromptDelegate(bool result);
