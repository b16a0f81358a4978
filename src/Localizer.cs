/*
 * Base for components that fill in their text for the current language; LocalizeText does nothing
 * unless a subclass overrides it.
 */
using UnityEngine;
using Google2u;

public abstract class Localizer : MonoBehaviour
{
    protected virtual void LocalizeText(){ }
}
