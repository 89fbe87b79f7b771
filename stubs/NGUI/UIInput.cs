// Stand-in for the NGUI UI kit: UIInput (holds the typed value, shows it on its label, runs onChange/onSubmit).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum InputType { Standard, AutoCorrect, Password }
	public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	string mValue = "";
	string mDefaultText = "";
	UILabel mLabel;
	public InputType inputType = InputType.Standard;
	public KeyboardType keyboardType = KeyboardType.Default;
	public int characterLimit;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public UILabel label { get { return mLabel; } set { mLabel = value; UpdateLabel(); } }
	public string defaultText { get { return mDefaultText; } set { mDefaultText = value ?? ""; UpdateLabel(); } }

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (v == mValue) return;
			mValue = v;
			UpdateLabel();
			EventDelegate.Execute(onChange);
		}
	}

	// What the label shows: the value (as stars for a password) or the default text when empty.
	void UpdateLabel()
	{
		if (mLabel == null) return;
		mLabel.text = mValue.Length == 0 ? mDefaultText : (inputType == InputType.Password ? new string('*', mValue.Length) : mValue);
	}

	public void Submit() { EventDelegate.Execute(onSubmit); }
}
