using UnityEngine;

// The ball's controller on "ball(Clone)": game.cs switches it off while the pause menu shows.
public class ballControl : MonoBehaviour {
}
