// Stand-in for UniRate, the store rating prompt (plain): no store page opens; whether this version
// was rated is kept in PlayerPrefs.
using UnityEngine;

public class UniRate {
	public static UniRate Instance { get; } = new UniRate();

	public bool ratedThisVersion {
		get => PlayerPrefs.GetInt("UniRate.rated") == 1;
		set => PlayerPrefs.SetInt("UniRate.rated", value ? 1 : 0);
	}

	public void OpenRatePage() => Debug.Log("Rate page opened");
}
