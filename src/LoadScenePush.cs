/*
 * Loads the scene named by the argument to Push, replacing the current scene.
 */
using UnityEngine;

public class LoadScenePush : MonoBehaviour {

	public void Push(string name)
	{
		Application.LoadLevel (name);
	}
}
