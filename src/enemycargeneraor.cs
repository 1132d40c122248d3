using UnityEngine;

/// <summary>
/// While enabled (LevelManager enables it from level 3), puts a copy of prefab at its own position
/// every spawndelay.
/// </summary>
public class enemycargeneraor : MonoBehaviour
{
	public GameObject prefab;
	public float spawndelay=3;
	float timer;

	void Update()
	{
		timer+=Time.deltaTime;
		if(timer>spawndelay)
		{
			timer=0;
			Instantiate(prefab, transform.position, transform.rotation);
		}
	}
}
