// Stand-in for NGUI's UILabel, which can't be had here: a label that holds its text. Nothing is
// drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
