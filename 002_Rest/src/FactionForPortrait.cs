/*
 * Component carrying one faction choice: a single faction, a two-faction pairing, or None.
 */
using UnityEngine;

public class FactionForPortrait : MonoBehaviour
{
    public FactionForPortrait.Faction faction;

    public enum Faction
    {
        None,
        White,
        Black,
        Blue,
        Red,
        WhiteBlack,
        WhiteBlue,
        WhiteRed,
        BlackBlue,
        BlackRed,
        BlueRed,
    }
}
