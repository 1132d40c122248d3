using UnityEngine;

/// <summary>
/// An enemy helicopter from helicoptergenerator. GUn knows it by its clone name and takes 2 a shot.
/// </summary>
public class helicopterscript : MonoBehaviour
{
	public float health=10;

	public void bulethit(Vector3 point, float damage)
	{
		if(health<=0)
			return;
		health-=damage;
		if(health<=0)
		{
			LevelManager.helicopterdestroyed++;
			Destroy(gameObject);
		}
	}
}
