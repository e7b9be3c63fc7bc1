using System;
using System.Collections.Generic;

namespace Libs.Generic.Extensions
{
	public static class EnumExtensions
	{
		/// <summary>
		/// The single-bit values of a [Flags] enum that are set in _value, in declaration order:
		/// Bomb|ElectricShock gives Bomb, ElectricShock. Zero (None) is never returned.
		/// </summary>
		public static IEnumerable<T> GetIndividualFlags<T>(this T _value) where T : struct, Enum
		{
			long bits = Convert.ToInt64(_value);
			foreach (T flag in Enum.GetValues(typeof(T)))
			{
				long flagBits = Convert.ToInt64(flag);
				// A single bit: non-zero and a power of two.
				if (flagBits != 0 && (flagBits & (flagBits - 1)) == 0 && (bits & flagBits) == flagBits)
					yield return flag;
			}
		}
	}
}
