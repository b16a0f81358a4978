/// <summary>
/// Which card list is meant: team, collection or combat; Team is the default.
/// </summary>
public enum CardListType
{
    Team,
    Collection,
    Combat
}
