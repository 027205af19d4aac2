/*
 * Holds a message id and two parameters, each stored as text with a declared type, which
 * GetObjFromString turns into objects.
 */
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopUnitSendMessageAfterDeath : TroopUnitAfterDeathBase
	{
		// 参数类型
		public enum EnumParamType
		{
			NULL,	// 没有参数
			STRING,	// 字符串
			INT,
			FLOAT,
			SELF_POSITION,
			SELF_UNIT,
		}

		// 发送的消息 id
		public string MsgID = null;
		// 参数1对应的数据类型
		public EnumParamType TypeParamW = EnumParamType.NULL;
		// 参数1的内容
		public string ContentParamW;
		// 参数2对应的数据类型
		public EnumParamType TypeParamL = EnumParamType.NULL;
		// 参数2的内容
		public string ContentParamL;

		public override void OnUnitDeath(Vector3 velocity)
		{
		}

		public object GetObjFromString(EnumParamType t, string content)
		{
			// Stays null for NULL, for unlisted types and for text that doesn't parse. For
			// example, INT with "12" gives 12, but "abc" gives null; FLOAT parsing uses the
			// current culture.
			object result = null;
			switch(t)
			{
			case EnumParamType.STRING:
				result = content;
				break;
			case EnumParamType.INT:
				int i;
				if(int.TryParse(content, out i))
				{
					result = i;
				}
				break;
			case EnumParamType.FLOAT:
				float f;
				if(float.TryParse(content, out f))
				{
					result = f;
				}
				break;
			case EnumParamType.SELF_POSITION:
				result = transform.position;
				break;
			case EnumParamType.SELF_UNIT:
				result = _tu;
				break;
			}

			return result;
		}

		
	}
}
