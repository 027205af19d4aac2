/*
 * Maps HeroType values to "Body_"-prefixed string keys and back. For example, Bow maps to
 * "Body_Bow", and "Body_Bow" maps back to Bow. A null or empty key maps to Undefine.
 */
using System;
using UnityEngine;

namespace Mivador.Unit
{
	public class HeroKeys
	{
		public enum HeroType
		{
			Undefine,
			Shield,
			ThrowingAxe,
			Bow,
			CrossBow,
			Flail,
			Hunk,
			Knight,
			KnightSpear,
			Spear,
			TwoHandedSword,
			TwoHandedHammer,
			HorseArcher,
			Minion
		}

		public static string GetKeyByType(HeroType target_type)
		{
			return "Body_" + target_type;
		}

		public static HeroType GetTypeByKey(string target_key)
		{
			if (string.IsNullOrEmpty(target_key))
			{
				return HeroType.Undefine;
			}
			// Replace removes every "Body_" in the key, so a bare name such as "Bow" parses the
			// same as "Body_Bow".
			return LORVIRA.EnumUtil.GetEnumFromString<HeroType>(target_key.Replace("Body_", ""));
		}
	}
}
