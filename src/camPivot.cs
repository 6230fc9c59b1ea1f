using UnityEngine;

// The camera rig on "CamControl(Clone)": game.cs stops the camera turning while the pause menu shows.
public class camPivot : MonoBehaviour {
	public bool canTurnCamera = true;
}
