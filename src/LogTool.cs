/*
 * Captures every Unity log message while enabled and draws the newest ones in a fixed on-screen
 * text area.
 */
using UnityEngine;

public class LogTool : MonoBehaviour 
{
	public string output = string.Empty;
	public string stack = string.Empty;


	void OnEnable() 
	{
		Application.RegisterLogCallback(HandleLog);
	}

	void OnDisable() 
	{
		Application.RegisterLogCallback(null);
	}

	void HandleLog(string logString, string stackTrace, LogType type) 
	{
		output = output + logString + "\n";
		// Keeps only the last 800 characters, so the oldest line shown may be cut partway; only
		// the latest stack trace is kept.
		if (output.Length > 800)
			output = output.Substring(output.Length - 800);
		stack = stackTrace;
	}

	void OnGUI()
	{
		GUI.TextArea(new Rect(0f, 0f, 500f, 300f), output);		
	}
}
