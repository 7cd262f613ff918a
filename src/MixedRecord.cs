/*
 * A plain data holder of ten public fields (ints, strings and a float), each tagged with a
 * one-letter Alias from A to J.
 */
using UnityEngine;

public sealed class MixedRecord
{
    [Alias("A")]
    public int FirstNumber;
    [Alias("B")]
    public string FirstText;
    [Alias("C")]
    public int SecondNumber;
    [Alias("D")]
    public string SecondText;
    [Alias("E")]
    public int ThirdNumber;
    [Alias("F")]
    public int FourthNumber;
    /// <summary>
    /// Ratio is the only float here.
    /// </summary>
    [Alias("G")]
    public float Ratio;
    [Alias("H")]
    public string ThirdText;
    [Alias("I")]
    public string url;
    [Alias("J")]
    public int FifthNumber;
}
