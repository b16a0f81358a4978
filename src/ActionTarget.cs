/*Enumerates the different kinds of primary target that any given attack (or support item, etc) can have.
* Used for determining what objects are affected by any given attack (a support item might have to target only friendlies!) 
*/
public enum ActionTarget
{
    COLLISION, ALL_PLAYER, ALL_ENEMY, RANDOM_PLAYER, RANDOM_ENEMY, DEFAULT
}
