/*
 * Base for supers: it shows the skill announcement for superID and then runs the common
 * CharacterAction setup. A subclass that calls base therefore gets the announcement before targets
 * are chosen.
 */
using UnityEngine;
using PathologicalGames;
using Google2u;

public class SuperAction : CharacterAction 
{
    public SuperDB.rowIds superID;

    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        SuperAnnouncementManager.Instance.ShowSkillAnnouncement(superID);
        base.InitializeAction(data, overrideTargetIndex, targetOverride);
    }
}
