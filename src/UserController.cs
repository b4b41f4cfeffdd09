using UnityEngine;

/// <summary>
/// The player's input while playing: a touch aims the weapon at the touched point and fires,
/// and the grenade and rocket buttons use one from stock.
/// </summary>
public class UserController : MonoBehaviour {
	public static UserController get;

	// How far along the touch's ray the weapon aims when the ray hits nothing.
	public float aimDistance = 100f;

	void Awake()
	{
		get = this;
	}

	void Update()
	{
		if (PlayerInfo.get.playGame && !PlayerInfo.get.die && Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			Vector3 target = Physics.Raycast (ray, out hit) ? hit.point : ray.GetPoint (aimDistance);
			WeaponLauncher.get.transform.LookAt (target);
			WeaponLauncher.get.Shoot ();
		}
	}

	public void ThrowGrenade()
	{
		if (PlayerInfo.get.numGrenade > 0) {
			PlayerInfo.get.numGrenade--;
			GameData.instance.grenade--;
			WeaponLauncher.get.Throw ();
		}
	}

	public void ShootRocket()
	{
		if (PlayerInfo.get.numRocket > 0) {
			PlayerInfo.get.numRocket--;
			GameData.instance.rocket--;
			WeaponLauncher.get.ShootMissile ();
		}
	}
}
