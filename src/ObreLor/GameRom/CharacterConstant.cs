/*
 * Declares the six attack buttons and four directions as plain enums numbered from zero.
 */
using System.Windows;
using ObreLor.Controls.Sprites;
using ObreLor.Data;
using ObreLor.GameData;

namespace ObreLor.GameRom
{
    public enum CharacterButton { LP, MP, HP, LK, MK, HK }
    public enum CharacterDirectional { U, D, L, R }
}
