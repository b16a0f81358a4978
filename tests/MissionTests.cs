using System;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class MissionTests
    {
        /// <summary>A player at level 3 with Buddy in the team and Chloe, Sparky and Cluck free; missions given as "id minutesAgo rate hero hero hero".</summary>
        static GameRun Run(int crystals, params string[] missions)
        {
            var heroes = new EntityDataList { pList = new List<Entity>() };
            foreach (var name in new[] { "Buddy", "Chloe", "Sparky", "Cluck", "Hurg", "Scorch", "Boaris" })
                heroes.pList.Add(new Entity { name = name, level = 1, quantity = 0, unlocked = true });
            var party = new PartyData { party0 = new List<string> { "EMPTYSLOT0", "Buddy", "EMPTYSLOT2" }, heroesInMissionsList = new List<ActiveMissionHeroData>(), activeMissionsList = new List<ActiveMissionData>() };
            party.party1 = party.party2 = party.party0;
            foreach (var m in missions)
            {
                var f = m.Split(' ');
                int id = int.Parse(f[0]);
                party.activeMissionsList.Add(new ActiveMissionData(TimeTools.ConvertDateTimeToString(DateTime.Now.AddMinutes(-int.Parse(f[1]))), id, float.Parse(f[2])));
                for (int i = 3; i < 6; i++) party.heroesInMissionsList.Add(new ActiveMissionHeroData(f[i], id));
            }
            return new GameRun().Seed(p => { p.crystals = crystals; p.progress = 5; p.playerLevel = 3; }).Save("CharacterSaveData", heroes).Save("PartySaveData", party);
        }

        [Fact]
        public void Scratch()
        {
            var run = Run(50, "2 120 60 Hurg Scorch Boaris");
            System.IO.File.WriteAllText("/tmp/mscratch/dir", run.DataDir);
        }
    }
}
