/*
 * Packs a cancel spec into one byte: direction in the low four bits, button in bits 4 to 6, and
 * bit 7 set when the target is CancelTarget.Target rather than Any.
 */
using System;
using System.Linq;
using ObreLor.GameData;

namespace ObreLor.UnitData {
	public class CancelSpecNG {
		public CancelTarget Target;
		public int DirectionValue;
		public int ButtonValue;

		/// <summary>
		/// Used when reading spec values from a rom
		/// </summary>
		public CancelSpecNG(byte data) {
			Value = data;
		}

		public Byte Value {
			get {
				// Fields are masked, so out-of-range values are cut down. For example, direction
				// 3, button 2 and Target give 0x03 | 0x20 | 0x80 = 0xA3, while button 9 becomes
				// 0x90 & 0x70 = 0x10, which reads back as 1.
				return (byte)
					  (0
					 | (DirectionValue & 0x0F)
					 | ((ButtonValue << 4) & 0x70)
					 | ((Target == CancelTarget.Target) ? 0x80 : 0x00)
					);
			}
			set {
				DirectionValue = value & 0x0F;
				ButtonValue = (value & 0x70) >> 4;
				if ((value & 0x80) == 0x80) {
					Target = CancelTarget.Target;
				} else {
					Target = CancelTarget.Any;
				}
			}
		}
	}
}
