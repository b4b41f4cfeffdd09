using UnityEngine;

/// <summary>The scrolling road; zombies are removed past their limitZ while it exists.</summary>
public class ChunkController : MonoBehaviour {
	public static ChunkController get;

	void Awake()
	{
		get = this;
	}
}
