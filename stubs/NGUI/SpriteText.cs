// Stand-in for EZGUI's SpriteText text mesh: keeps its text.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text { get; set; } = "";
}
