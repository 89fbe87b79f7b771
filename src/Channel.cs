/*
 * Keeps one distribution channel's build settings on a component that also runs in edit mode: app
 * name, bundle id, icons, version, build code, channel, define symbols and an obb flag. The
 * symbols property joins the chosen define symbols into one string.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
	[ExecuteInEditMode]
	public class Channel : MonoBehaviour
	{
		public string appName = "战歌";
		public string bundleId = string.Empty;
		public Texture2D[] icons = new Texture2D[6];
		public string bundleVersion = string.Empty;
		public int bundleCode = 1;
		public Channel.ChannelEnum channelEnum;
		public Channel.DefineSymbolsEnum[] symbolArr;
		public bool obb = false;

		[HideInInspector]
		public string symbols
		{
			get
			{
				// Each symbol other than None is appended with a trailing semicolon, so
				// {ELMERO_PAY, None, GOOGLEPLAY} gives "ELMERO_PAY;GOOGLEPLAY;", and an empty
				// array gives an empty string.
				string text = string.Empty;
				Channel.DefineSymbolsEnum[] array = this.symbolArr;
				for (int i = 0; i < array.Length; i++)
				{
					Channel.DefineSymbolsEnum defineSymbolsEnum = array[i];
					if (defineSymbolsEnum != Channel.DefineSymbolsEnum.None)
					{
						text = text + defineSymbolsEnum + ";";
					}
				}
				return text;
			}
		}

		public string GetDescByDefineSymbols(Channel.DefineSymbolsEnum _enum)
		{
			// None and ZHOGN2_JP_CB1 have no case here and return an empty string.
			string result = string.Empty;
			switch (_enum)
			{
			case Channel.DefineSymbolsEnum.ELMERO_PAY:
				result = "打开支付";
				break;
			case Channel.DefineSymbolsEnum.ELMERO_JP:
				result = "日本版";
				break;
			case Channel.DefineSymbolsEnum.ELMERO_TEST:
				result = "DEBUG版本";
				break;
			case Channel.DefineSymbolsEnum.GOOGLEPLAY:
				result = "GooglePlay服";
				break;
			case Channel.DefineSymbolsEnum.APPSTORE:
				result = "Appstore服";
				break;
			}
			return result;
		}

		public static string GetChannelAssetName(Channel.ChannelEnum _enum)
		{
			return _enum.ToString();
		}

		public enum ChannelEnum
		{
			Undefined,
			ANDROID_GOOGLEPLAY = 1
		}

		public enum DefineSymbolsEnum
		{
			None,
			ELMERO_PAY,
			ELMERO_JP,
			ELMERO_TEST,
			GOOGLEPLAY,
			APPSTORE,
			ZHOGN2_JP_CB1
		}
	}
}
