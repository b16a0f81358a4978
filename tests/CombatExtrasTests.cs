using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests
{
    public class CombatExtrasTests
    {
        [Fact]
        public void Explore()
        {
            string script = Environment.GetEnvironmentVariable("X9_SCRIPT");
            if (script == null) return;
            using (var run = new GameRun().Seed(p => { p.progress = 3; p.stamina = 30; p.crystals = 500; }))
            {
                string party = Environment.GetEnvironmentVariable("X9_PARTY");
                if (party != null) run.Save("PartySaveData", new PartyData { party0 = new List<string>(party.Split(',')), party1 = new List<string>(party.Split(',')), party2 = new List<string>(party.Split(',')) });
                File.WriteAllText("/tmp/x9/out.txt", run.Play(script));
            }
        }
    }
}
