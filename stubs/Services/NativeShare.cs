// Stand-in for the native share sheet (NativeShare): Share hands subject and text over by printing
// and keeping them.
using UnityEngine;

public class NativeShare
{
	/// <summary>The subject and text of the last share.</summary>
	public static string sharedSubject, sharedText;

	string subject = "", text = "";

	public NativeShare SetSubject(string subject)
	{
		this.subject = subject;
		return this;
	}

	public NativeShare SetText(string text)
	{
		this.text = text;
		return this;
	}

	public void Share()
	{
		sharedSubject = subject;
		sharedText = text;
		Debug.Log("Share: " + subject + " | " + text);
	}
}
