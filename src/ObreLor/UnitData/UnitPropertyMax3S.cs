/*
 * Builds a fixed table of maximum counts per character and property type in its constructor and
 * stores it in the inherited MaxValues list. The class has no other members, so these values reach
 * the rest of the program only through MaxValues. Every instance is filled with the same values.
 */
using System.Collections.Generic;

namespace ObreLor.UnitData {
	/// <summary>
	/// Maximum entry counts for each property type, one dictionary for each character of this game.
	/// It holds 23 entries.
	/// </summary>
	public class UnitPropertyMax3S : UnitPropertyMax {
		/// <summary>
		/// Positions run from 0 to 22 in list order. Position 0, for example, allows 113
		/// TweakMotion and 22 EnemyCtrl entries. Position 1 holds the largest ThrownOpponentSpec
		/// value, 3192; position 7 holds the largest SupportGraphicsExt and SupportGraphics values,
		/// 2230 and 2286; and position 16 holds the largest AllCollision value, 511. The smallest
		/// nonzero value in the table is 1, found only in the last two entries.
		/// </summary>
		public UnitPropertyMax3S() {
			// No entry names its character, so only its position in this list ties it to one.
			// Inserting or reordering entries shifts the limits onto other characters. Every entry
			// has the same fourteen keys, so each of these types has a value for every character.
			// A type added here must be added to all 23 entries. A duplicate key in any entry
			// throws when the class is constructed. The last two entries are identical and hold
			// zero for SupportGraphicsExt, SupportGraphics, ThrownOpponentSpec and EnemyCtrl.
			MaxValues = new List<Dictionary<PropertyType, int>>() {
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 113 },
						{ PropertyType.Acceleration , 52 },
						{ PropertyType.SupportGraphicsExt , 146 },
						{ PropertyType.SupportGraphics , 392 },
						{ PropertyType.ThrownOpponentSpec , 768 },
						{ PropertyType.AllCollision , 216 },
						{ PropertyType.HittableCollision , 176 },
						{ PropertyType.ExtendedCollision , 25 },
						{ PropertyType.BaseCollision , 12 },
						{ PropertyType.ThrowCollision , 2 },
						{ PropertyType.ThrowableCollision , 8 },
						{ PropertyType.AttackCollision , 46 },
						{ PropertyType.AttackDetails , 35 },
						{ PropertyType.EnemyCtrl , 22}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 244 },
						{ PropertyType.Acceleration , 93 },
						{ PropertyType.SupportGraphicsExt , 53 },
						{ PropertyType.SupportGraphics , 57 },
						{ PropertyType.ThrownOpponentSpec , 3192 },
						{ PropertyType.AllCollision , 319 },
						{ PropertyType.HittableCollision , 248 },
						{ PropertyType.ExtendedCollision , 64 },
						{ PropertyType.BaseCollision , 29 },
						{ PropertyType.ThrowCollision , 25 },
						{ PropertyType.ThrowableCollision , 18 },
						{ PropertyType.AttackCollision , 84 },
						{ PropertyType.AttackDetails , 101 },
						{ PropertyType.EnemyCtrl , 29}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 108 },
						{ PropertyType.Acceleration , 67 },
						{ PropertyType.SupportGraphicsExt , 7 },
						{ PropertyType.SupportGraphics , 54 },
						{ PropertyType.ThrownOpponentSpec , 456 },
						{ PropertyType.AllCollision , 283 },
						{ PropertyType.HittableCollision , 172 },
						{ PropertyType.ExtendedCollision , 37 },
						{ PropertyType.BaseCollision , 6 },
						{ PropertyType.ThrowCollision , 2 },
						{ PropertyType.ThrowableCollision , 6 },
						{ PropertyType.AttackCollision , 67 },
						{ PropertyType.AttackDetails , 92 },
						{ PropertyType.EnemyCtrl , 44}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 234 },
						{ PropertyType.Acceleration , 89 },
						{ PropertyType.SupportGraphicsExt , 20 },
						{ PropertyType.SupportGraphics , 6 },
						{ PropertyType.ThrownOpponentSpec , 1992 },
						{ PropertyType.AllCollision , 395 },
						{ PropertyType.HittableCollision , 257 },
						{ PropertyType.ExtendedCollision , 76 },
						{ PropertyType.BaseCollision , 22 },
						{ PropertyType.ThrowCollision , 3 },
						{ PropertyType.ThrowableCollision , 19 },
						{ PropertyType.AttackCollision , 120 },
						{ PropertyType.AttackDetails , 174 },
						{ PropertyType.EnemyCtrl , 42}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 104 },
						{ PropertyType.Acceleration , 85 },
						{ PropertyType.SupportGraphicsExt , 41 },
						{ PropertyType.SupportGraphics , 178 },
						{ PropertyType.ThrownOpponentSpec , 360 },
						{ PropertyType.AllCollision , 261 },
						{ PropertyType.HittableCollision , 189 },
						{ PropertyType.ExtendedCollision , 35 },
						{ PropertyType.BaseCollision , 30 },
						{ PropertyType.ThrowCollision , 2 },
						{ PropertyType.ThrowableCollision , 23 },
						{ PropertyType.AttackCollision , 74 },
						{ PropertyType.AttackDetails , 118 },
						{ PropertyType.EnemyCtrl , 41}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 135 },
						{ PropertyType.Acceleration , 51 },
						{ PropertyType.SupportGraphicsExt , 10 },
						{ PropertyType.SupportGraphics , 46 },
						{ PropertyType.ThrownOpponentSpec , 1632 },
						{ PropertyType.AllCollision , 321 },
						{ PropertyType.HittableCollision , 228 },
						{ PropertyType.ExtendedCollision , 74 },
						{ PropertyType.BaseCollision , 27 },
						{ PropertyType.ThrowCollision , 6 },
						{ PropertyType.ThrowableCollision , 17 },
						{ PropertyType.AttackCollision , 60 },
						{ PropertyType.AttackDetails , 92 },
						{ PropertyType.EnemyCtrl , 23}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 61 },
						{ PropertyType.Acceleration , 95 },
						{ PropertyType.SupportGraphicsExt , 62 },
						{ PropertyType.SupportGraphics , 71 },
						{ PropertyType.ThrownOpponentSpec , 3024 },
						{ PropertyType.AllCollision , 258 },
						{ PropertyType.HittableCollision , 142 },
						{ PropertyType.ExtendedCollision , 51 },
						{ PropertyType.BaseCollision , 16 },
						{ PropertyType.ThrowCollision , 12 },
						{ PropertyType.ThrowableCollision , 12 },
						{ PropertyType.AttackCollision , 68 },
						{ PropertyType.AttackDetails , 72 },
						{ PropertyType.EnemyCtrl , 33}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 213 },
						{ PropertyType.Acceleration , 146 },
						{ PropertyType.SupportGraphicsExt , 2230 },
						{ PropertyType.SupportGraphics , 2286 },
						{ PropertyType.ThrownOpponentSpec , 1104 },
						{ PropertyType.AllCollision , 407 },
						{ PropertyType.HittableCollision , 273 },
						{ PropertyType.ExtendedCollision , 88 },
						{ PropertyType.BaseCollision , 18 },
						{ PropertyType.ThrowCollision , 12 },
						{ PropertyType.ThrowableCollision , 13 },
						{ PropertyType.AttackCollision , 132 },
						{ PropertyType.AttackDetails , 183 },
						{ PropertyType.EnemyCtrl , 38}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 176 },
						{ PropertyType.Acceleration , 77 },
						{ PropertyType.SupportGraphicsExt , 91 },
						{ PropertyType.SupportGraphics , 91 },
						{ PropertyType.ThrownOpponentSpec , 264 },
						{ PropertyType.AllCollision , 465 },
						{ PropertyType.HittableCollision , 396 },
						{ PropertyType.ExtendedCollision , 133 },
						{ PropertyType.BaseCollision , 12 },
						{ PropertyType.ThrowCollision , 2 },
						{ PropertyType.ThrowableCollision , 10 },
						{ PropertyType.AttackCollision , 94 },
						{ PropertyType.AttackDetails , 117 },
						{ PropertyType.EnemyCtrl , 30}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 95 },
						{ PropertyType.Acceleration , 75 },
						{ PropertyType.SupportGraphicsExt , 41 },
						{ PropertyType.SupportGraphics , 67 },
						{ PropertyType.ThrownOpponentSpec , 1704 },
						{ PropertyType.AllCollision , 287 },
						{ PropertyType.HittableCollision , 218 },
						{ PropertyType.ExtendedCollision , 66 },
						{ PropertyType.BaseCollision , 22 },
						{ PropertyType.ThrowCollision , 10 },
						{ PropertyType.ThrowableCollision , 13 },
						{ PropertyType.AttackCollision , 65 },
						{ PropertyType.AttackDetails , 90 },
						{ PropertyType.EnemyCtrl , 29}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 253 },
						{ PropertyType.Acceleration , 105 },
						{ PropertyType.SupportGraphicsExt , 20 },
						{ PropertyType.SupportGraphics , 20 },
						{ PropertyType.ThrownOpponentSpec , 2040 },
						{ PropertyType.AllCollision , 388 },
						{ PropertyType.HittableCollision , 245 },
						{ PropertyType.ExtendedCollision , 74 },
						{ PropertyType.BaseCollision , 23 },
						{ PropertyType.ThrowCollision , 3 },
						{ PropertyType.ThrowableCollision , 19 },
						{ PropertyType.AttackCollision , 116 },
						{ PropertyType.AttackDetails , 166 },
						{ PropertyType.EnemyCtrl , 33}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 148 },
						{ PropertyType.Acceleration , 72 },
						{ PropertyType.SupportGraphicsExt , 24 },
						{ PropertyType.SupportGraphics , 42 },
						{ PropertyType.ThrownOpponentSpec , 1080 },
						{ PropertyType.AllCollision , 260 },
						{ PropertyType.HittableCollision , 150 },
						{ PropertyType.ExtendedCollision , 42 },
						{ PropertyType.BaseCollision , 6 },
						{ PropertyType.ThrowCollision , 2 },
						{ PropertyType.ThrowableCollision , 6 },
						{ PropertyType.AttackCollision , 72 },
						{ PropertyType.AttackDetails , 119 },
						{ PropertyType.EnemyCtrl , 39}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 212 },
						{ PropertyType.Acceleration , 115 },
						{ PropertyType.SupportGraphicsExt , 25 },
						{ PropertyType.SupportGraphics , 25 },
						{ PropertyType.ThrownOpponentSpec , 1080 },
						{ PropertyType.AllCollision , 272 },
						{ PropertyType.HittableCollision , 164 },
						{ PropertyType.ExtendedCollision , 49 },
						{ PropertyType.BaseCollision , 7 },
						{ PropertyType.ThrowCollision , 3 },
						{ PropertyType.ThrowableCollision , 26 },
						{ PropertyType.AttackCollision , 129 },
						{ PropertyType.AttackDetails , 106 },
						{ PropertyType.EnemyCtrl , 39}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 151 },
						{ PropertyType.Acceleration , 68 },
						{ PropertyType.SupportGraphicsExt , 187 },
						{ PropertyType.SupportGraphics , 329 },
						{ PropertyType.ThrownOpponentSpec , 768 },
						{ PropertyType.AllCollision , 243 },
						{ PropertyType.HittableCollision , 183 },
						{ PropertyType.ExtendedCollision , 44 },
						{ PropertyType.BaseCollision , 15 },
						{ PropertyType.ThrowCollision , 2 },
						{ PropertyType.ThrowableCollision , 9 },
						{ PropertyType.AttackCollision , 55 },
						{ PropertyType.AttackDetails , 57 },
						{ PropertyType.EnemyCtrl , 24}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 144 },
						{ PropertyType.Acceleration , 99 },
						{ PropertyType.SupportGraphicsExt , 34 },
						{ PropertyType.SupportGraphics , 115 },
						{ PropertyType.ThrownOpponentSpec , 768 },
						{ PropertyType.AllCollision , 281 },
						{ PropertyType.HittableCollision , 170 },
						{ PropertyType.ExtendedCollision , 49 },
						{ PropertyType.BaseCollision , 6 },
						{ PropertyType.ThrowCollision , 19 },
						{ PropertyType.ThrowableCollision , 6 },
						{ PropertyType.AttackCollision , 83 },
						{ PropertyType.AttackDetails , 96 },
						{ PropertyType.EnemyCtrl , 49}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 106 },
						{ PropertyType.Acceleration , 88 },
						{ PropertyType.SupportGraphicsExt , 9 },
						{ PropertyType.SupportGraphics , 46 },
						{ PropertyType.ThrownOpponentSpec , 528 },
						{ PropertyType.AllCollision , 191 },
						{ PropertyType.HittableCollision , 131 },
						{ PropertyType.ExtendedCollision , 72 },
						{ PropertyType.BaseCollision , 26 },
						{ PropertyType.ThrowCollision , 3 },
						{ PropertyType.ThrowableCollision , 21 },
						{ PropertyType.AttackCollision , 70 },
						{ PropertyType.AttackDetails , 84 },
						{ PropertyType.EnemyCtrl , 36}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 163 },
						{ PropertyType.Acceleration , 47 },
						{ PropertyType.SupportGraphicsExt , 75 },
						{ PropertyType.SupportGraphics , 75 },
						{ PropertyType.ThrownOpponentSpec , 528 },
						{ PropertyType.AllCollision , 511 },
						{ PropertyType.HittableCollision , 402 },
						{ PropertyType.ExtendedCollision , 216 },
						{ PropertyType.BaseCollision , 9 },
						{ PropertyType.ThrowCollision , 3 },
						{ PropertyType.ThrowableCollision , 21 },
						{ PropertyType.AttackCollision , 101 },
						{ PropertyType.AttackDetails , 124 },
						{ PropertyType.EnemyCtrl , 40}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 209 },
						{ PropertyType.Acceleration , 58 },
						{ PropertyType.SupportGraphicsExt , 139 },
						{ PropertyType.SupportGraphics , 252 },
						{ PropertyType.ThrownOpponentSpec , 1800 },
						{ PropertyType.AllCollision , 360 },
						{ PropertyType.HittableCollision , 274 },
						{ PropertyType.ExtendedCollision , 93 },
						{ PropertyType.BaseCollision , 20 },
						{ PropertyType.ThrowCollision , 6 },
						{ PropertyType.ThrowableCollision , 17 },
						{ PropertyType.AttackCollision , 76 },
						{ PropertyType.AttackDetails , 78 },
						{ PropertyType.EnemyCtrl , 34}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 255 },
						{ PropertyType.Acceleration , 52 },
						{ PropertyType.SupportGraphicsExt , 18 },
						{ PropertyType.SupportGraphics , 18 },
						{ PropertyType.ThrownOpponentSpec , 1248 },
						{ PropertyType.AllCollision , 489 },
						{ PropertyType.HittableCollision , 394 },
						{ PropertyType.ExtendedCollision , 161 },
						{ PropertyType.BaseCollision , 8 },
						{ PropertyType.ThrowCollision , 6 },
						{ PropertyType.ThrowableCollision , 6 },
						{ PropertyType.AttackCollision , 84 },
						{ PropertyType.AttackDetails , 77 },
						{ PropertyType.EnemyCtrl , 45}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 139 },
						{ PropertyType.Acceleration , 62 },
						{ PropertyType.SupportGraphicsExt , 133 },
						{ PropertyType.SupportGraphics , 133 },
						{ PropertyType.ThrownOpponentSpec , 984 },
						{ PropertyType.AllCollision , 503 },
						{ PropertyType.HittableCollision , 375 },
						{ PropertyType.ExtendedCollision , 306 },
						{ PropertyType.BaseCollision , 31 },
						{ PropertyType.ThrowCollision , 53 },
						{ PropertyType.ThrowableCollision , 19 },
						{ PropertyType.AttackCollision , 144 },
						{ PropertyType.AttackDetails , 104 },
						{ PropertyType.EnemyCtrl , 25}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 256 },
						{ PropertyType.Acceleration , 63 },
						{ PropertyType.SupportGraphicsExt , 31 },
						{ PropertyType.SupportGraphics , 42 },
						{ PropertyType.ThrownOpponentSpec , 336 },
						{ PropertyType.AllCollision , 401 },
						{ PropertyType.HittableCollision , 313 },
						{ PropertyType.ExtendedCollision , 132 },
						{ PropertyType.BaseCollision , 12 },
						{ PropertyType.ThrowCollision , 2 },
						{ PropertyType.ThrowableCollision , 7 },
						{ PropertyType.AttackCollision , 79 },
						{ PropertyType.AttackDetails , 79 },
						{ PropertyType.EnemyCtrl , 29}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 9 },
						{ PropertyType.Acceleration , 154 },
						{ PropertyType.SupportGraphicsExt , 0 },
						{ PropertyType.SupportGraphics , 0 },
						{ PropertyType.ThrownOpponentSpec , 0 },
						{ PropertyType.AllCollision , 216 },
						{ PropertyType.HittableCollision , 108 },
						{ PropertyType.ExtendedCollision , 1 },
						{ PropertyType.BaseCollision , 122 },
						{ PropertyType.ThrowCollision , 1 },
						{ PropertyType.ThrowableCollision , 1 },
						{ PropertyType.AttackCollision , 192 },
						{ PropertyType.AttackDetails , 106 },
						{ PropertyType.EnemyCtrl , 0}
					},
				
				new Dictionary<PropertyType, int>{
					
						{ PropertyType.TweakMotion , 9 },
						{ PropertyType.Acceleration , 154 },
						{ PropertyType.SupportGraphicsExt , 0 },
						{ PropertyType.SupportGraphics , 0 },
						{ PropertyType.ThrownOpponentSpec , 0 },
						{ PropertyType.AllCollision , 216 },
						{ PropertyType.HittableCollision , 108 },
						{ PropertyType.ExtendedCollision , 1 },
						{ PropertyType.BaseCollision , 122 },
						{ PropertyType.ThrowCollision , 1 },
						{ PropertyType.ThrowableCollision , 1 },
						{ PropertyType.AttackCollision , 192 },
						{ PropertyType.AttackDetails , 106 },
						{ PropertyType.EnemyCtrl , 0}
					}
			};
		}
	}
}
