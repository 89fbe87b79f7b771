using UnityEngine;

namespace com.rg.VeldeTor
{
	// A text field (NGUI UIInput over the label it types into).
	public class RgInput : RgLabel
	{
		public UIInput mUIInput;

		public void InitInput()
		{
			mUIInput = go.AddComponent<UIInput>();
			mUIInput.label = mUILabel;
			GetCollider();
		}

		// The typed text; with nothing typed, the text the field shows.
		public override string Text
		{
			get { return Value.Length > 0 || mUIInput == null ? Value : mUIInput.defaultText; }
			set { Value = value; }
		}

		public string Value
		{
			get { return mUIInput != null ? (mUIInput.value ?? string.Empty) : mUILabel.text; }
			set { if (mUIInput != null) mUIInput.value = value; else mUILabel.text = value; }
		}

		public bool Password
		{
			get { return mUIInput.inputType == UIInput.InputType.Password; }
			set { mUIInput.inputType = value ? UIInput.InputType.Password : UIInput.InputType.Standard; }
		}

		public void SetDefalutInput(string _text)
		{
			mUIInput.defaultText = _text;
		}

		// Size of the area that takes the touch.
		public void SetHotRect(float _w, float _h)
		{
			SetWH(_w, _h);
			GetCollider();
		}

		public void SetMaxLimit(int _chars)
		{
			mUIInput.characterLimit = _chars;
		}
	}
}
