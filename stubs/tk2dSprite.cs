// Stand-in for 2D Toolkit's sprite component: only the tint colour that the battle sets.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}
