using UnityEngine;

/// <summary>
/// An enemy vehicle from enemycargeneraor. GUn knows it by its clone name and takes 1 a shot.
/// </summary>
public class enemycar : MonoBehaviour
{
	public float health=10;

	public void bulethit(Vector3 point, float damage)
	{
		if(health<=0)
			return;
		health-=damage;
		if(health<=0)
		{
			LevelManager.vehicledestroyed++;
			Destroy(gameObject);
		}
	}
}
