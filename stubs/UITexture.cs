// Stand-in for NGUI's texture widget: only the texture it shows.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
