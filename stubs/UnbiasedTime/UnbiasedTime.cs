// Stand-in for the UnbiasedTime asset: the clock is DateTime.Now plus an offset that the player's clock command moves.
using System;

public class UnbiasedTime
{
    static readonly UnbiasedTime instance = new UnbiasedTime();
    static TimeSpan offset = TimeSpan.Zero;

    public static UnbiasedTime Instance { get { return instance; } }

    public DateTime Now() { return DateTime.Now + offset; }

    /// <summary>Moves the clock on by hours (the player's clock command).</summary>
    public static void Advance(double hours) { offset += TimeSpan.FromHours(hours); }
}
