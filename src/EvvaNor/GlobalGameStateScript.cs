using UnityEngine;

namespace EvvaNor
{
	/// <summary>
	/// The EvvaNor table's colour: the index into deskTex, which holds the five desk textures.
	/// </summary>
	public static class GlobalGameStateScript
	{
		public static int currentdeskcolorIdx;
		public static Texture[] deskTex = { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
	}
}
