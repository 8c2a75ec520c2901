// Stand-in for Mobile Native Popups (MNPopup): Show prints the title and text; nothing is pressed.
using System;
using System.Collections.Generic;

public class MNPopup
{
	public static List<string> shown = new List<string>();
	readonly string title, message;
	public MNPopup(string title, string message) { this.title = title; this.message = message; }
	public void AddAction(string title, Action callback) { }
	public void AddDismissListener(Action callback) { }
	public void Show()
	{
		shown.Add(title + ": " + message);
		Console.WriteLine("[popup] " + title + ": " + message);
	}
}
