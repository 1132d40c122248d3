using UnityEngine;

/// <summary>
/// A troop, tagged "enemy". GUn's shots take its health; while it lives it fires at the player
/// once every firingdelay.
/// </summary>
public class enemyscript : MonoBehaviour
{
	public Player player;
	public float health=100;
	public float firingdelay=2;
	public float firepower=0.1f;
	float timer;

	void Update()
	{
		timer+=Time.deltaTime;
		if(timer>firingdelay)
		{
			timer=0;
			player.bulethit(firepower);
		}
	}
	public void bulethit(Vector3 point, float damage)
	{
		// A troop already down is not counted again.
		if(health<=0)
			return;
		health-=damage;
		if(health<=0)
		{
			LevelManager.troopskilled++;
			Destroy(gameObject);
		}
	}
}
