/*Enumerates the different kinds of primary actions that any given attack (or support item, etc) can have.
*/
using UnityEngine;

public enum ActionIntent
{
    DAMAGE, HEAL, ENERGYBOOST, ENERGYDRAIN, SPLASHDAMAGE, NONE, SHIELD, BOOM, SUPERDAMAGE, DECAY
}
