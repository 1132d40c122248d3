using UnityEngine;

/// <summary>
/// The rocket launcher. LevelManager.OnFire calls firerocket while it is chosen; GUn puts the
/// rocket at the camera.
/// </summary>
public class rocketfire : MonoBehaviour
{
	public GUn gun;

	public void firerocket()
	{
		gun.firerocket();
	}
}
