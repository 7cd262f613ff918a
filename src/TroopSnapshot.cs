/// <summary>
/// Holds one primary troop, a troop array, and start and end times as longs.
/// </summary>
public sealed class TroopSnapshot {
    [Alias("A")]
    public SH.Model.Troop PrimaryTroop;
    [Alias("B")]
    public SH.Model.Troop[] Troops;
    [Alias("C")]
    public long StartTime;
    [Alias("D")]
    public long EndTime;
    public TroopSnapshot() {
    }
}
