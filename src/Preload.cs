/*
 * Two seconds after the scene starts, begins loading the "GamePlay" scene asynchronously from a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Preload : MonoBehaviour {

	void Start () {
		Debug.Log ("Loading");
		// Invoke finds the method by its string name, so renaming LoadingScene would break this
		// silently.
		Invoke ("LoadingScene", 2f);
	}
	IEnumerator LoadScene () {
		Application.LoadLevelAsync("GamePlay");
		yield return null;
		Debug.Log ("Loading complete");
	}
	void LoadingScene(){
		StartCoroutine (LoadScene ());
	}
}
