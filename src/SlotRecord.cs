/*
 * A plain data holder of twelve public long fields, each tagged with an Alias whose name is S
 * followed by a number.
 */
using UnityEngine;

public class SlotRecord
{
    [Alias("S1")]
    public long FirstTick;
    [Alias("S2")]
    public long SecondTick;
    /// <summary>
    /// Alias numbers skip S3 and S8 to S10.
    /// </summary>
    [Alias("S4")]
    public long FourthTick;
    [Alias("S5")]
    public long FifthTick;
    [Alias("S6")]
    public long SixthTick;
    [Alias("S7")]
    public long SeventhTick;
    /// <summary>
    /// Field names follow the alias number rather than field order, so EleventhTick is the seventh
    /// field and pairs with S11.
    /// </summary>
    [Alias("S11")]
    public long EleventhTick;
    [Alias("S12")]
    public long TwelfthTick;
    [Alias("S13")]
    public long ThirteenthTick;
    [Alias("S14")]
    public long FourteenthTick;
    [Alias("S15")]
    public long FifteenthTick;
    [Alias("S16")]
    public long SixteenthTick;
}
