namespace com.rg.VeldeTor
{
	// Sprite names of the atlases in RdAtlas, one nested class per atlas.
	public class RdSpr
	{
		public class Base_Base
		{
			public const string activity_btn_4 = "activity_btn_4";
			public const string activity_btn_5 = "activity_btn_5";
			public const string activity_btn_7 = "activity_btn_7";
			public const string award_title_bg = "award_title_bg";
			public const string bg_3 = "bg_3";
			public const string bg_white = "bg_white";
			public const string close_btn = "close_btn";
			public const string flag_1 = "flag_1";
			public const string flag_125 = "flag_125";
			public const string flag_129 = "flag_129";
			public const string flag_130 = "flag_130";
			public const string flag_21 = "flag_21";
			public const string flag_30 = "flag_30";
			public const string flag_7 = "flag_7";
			public const string flag_90 = "flag_90";
			public const string flag_91 = "flag_91";
			public const string flag_92 = "flag_92";
			public const string flag_94 = "flag_94";
			public const string gem_icon = "gem_icon";
			public const string gold_icon = "gold_icon";
			public const string head_frame = "head_frame";
			public const string panel_bar_2 = "panel_bar_2";
			public const string panel_bg_11 = "panel_bg_11";
			public const string panel_bg_2 = "panel_bg_2";
			public const string panel_bg_7 = "panel_bg_7";
			public const string panel_box_2 = "panel_box_2";
			public const string panel_box_3 = "panel_box_3";
			public const string physical_icon = "physical_icon";
			public const string pvp_icon = "pvp_icon";
		}

		public class Base_Text
		{
			public const string chongzhi_2 = "chongzhi_2";
			public const string goumai = "goumai";
			public const string lingqu = "lingqu";
			public const string woyaochongzhi = "woyaochongzhi";
			public const string yilingqu = "yilingqu";
		}
	}
}
