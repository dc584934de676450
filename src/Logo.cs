using UnityEngine;

public static class Logo
{
	/// <summary>
	/// Draws the game logo of the tool bar.
	/// </summary>
	public static void draw(Texture2D tex, Rect pos)
	{
		GUI.DrawTexture(pos, tex);
	}
}
