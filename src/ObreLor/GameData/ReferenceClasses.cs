/*
 * Declares what a palette can be referenced by, and the contract for an owner that reports its
 * reference type and drops its palette link.
 */
using System;
using ObreLor.Forms.Palettes.Jojo;

namespace ObreLor.GameData
{
    public enum PaletteReferenceType
    {
        None,
        CharacterUnit,
        Stage
    }
    public interface IPaletteReference
    {
        PaletteReferenceType ReferenceType { get; }
        void                 DisassociatePalette();
    }
}
