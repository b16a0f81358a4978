// Stand-in for Unity's UnityEngine.Random: System.Random behind Unity's Range rules (int max exclusive, float max inclusive).
namespace UnityEngine
{
    public static class Random
    {
        // GAME_SEED makes a run repeatable (the tests set it); otherwise every run differs, as in Unity.
        static readonly System.Random rng = int.TryParse(System.Environment.GetEnvironmentVariable("GAME_SEED"), out int seed) ? new System.Random(seed) : new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);

        public static float value => (float)rng.NextDouble();
    }
}
