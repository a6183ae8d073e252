using System.Collections.Generic;
using System.Drawing;
using ObreLor.GameData;
using ObreLor.Sprites;
using ObreLor.UnitData;

namespace ObreLor.Forms
{
    /// <summary>
    /// Sprite requests that draw one motion node.
    /// </summary>
    public class MotionDisplay
    {
        public List<SpriteRequest> Requests = new List<SpriteRequest>();
    }

    public static class DisplayHelper
    {
        /// <summary>
        /// SF motions name their sprite by index and are drawn with the character's first palette;
        /// JJ motions name it by address and use the unit palette and the unit's sprite group.
        /// </summary>
        public static MotionDisplay GetRequestsFromMotion(GameSpec spec, Unit unit, IMotion motion)
        {
            MotionDisplay result = new MotionDisplay();
            Color[] palette = GetUnitPalette(spec, unit);

            if (motion.SpriteByIndex)
            {
                SpriteRequest request = new SpriteRequest(motion.SpriteIndex, palette, 0, 0);
                request.FlipX = motion.FlipX;
                request.FlipY = motion.FlipY;
                result.Requests.Add(request);
            }
            else if (motion.SpriteByAddress)
            {
                uint address = motion.SpriteAddress;
                // Empty sprite pointers draw nothing.
                if (address != 0 && address != 0xFFFFFFFF)
                {
                    uint groupOffset = (spec is GameJJBA) ? spec.ParamSprite.SpriteGroupOffsets[unit.Index] : 0;
                    result.Requests.Add(new SpriteRequest(address, groupOffset, palette, 0, 0, motion.FlipX, motion.FlipY, false));
                }
            }

            return result;
        }

        private static Color[] GetUnitPalette(GameSpec spec, Unit unit)
        {
            if (spec is GameJJBA)
            {
                return PaletteService.GetPalette(spec, ((GameJJBA)spec).GetUnitPaletteAddr(unit.Index));
            }

            if (unit is UnitCharacter)
            {
                return ((UnitCharacter)unit).PaletteEngine.GetPaletteGroup(0).GetPalette(0, 0);
            }

            // Missiles and other units have no palette of their own; the viewer uses its grey ramp.
            return null;
        }
    }
}
