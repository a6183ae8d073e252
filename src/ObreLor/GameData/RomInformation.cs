/*
 * Declares a parameterless node-update callback and enums for ROM layout, game, unit kind and
 * series. Zero is None for GameType and UnitType, but COMBINED and SF3 for the other two.
 */
using System;
using ObreLor.Sound;

namespace ObreLor.GameData
{
    public delegate void OnUpdateNode();
    public enum RomType
    {
        COMBINED, SEPARATED, PROJECT, NONE
    }
    public enum GameType
    {
        None,
        GameNG,
        Game2I,
        Game3S,
        GameJJBA
    }
    public enum UnitType
    {
        None,
        Character,
        Missile,
        Car
    }
    public enum GameSeries
    { SF3, JOJO, None }
}
