/// <summary>
/// The enemies a level can spawn, named as their prefabs under Resources "Enemies\" (as SpawnType).
/// </summary>
[System.Serializable]
public enum EnemyType { Grunt, Brute, Boss }
