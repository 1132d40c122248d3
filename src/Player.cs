/*
 * Tracks player health and shows it on a slider. A hit can spawn a random blood prefab, and health
 * at zero or below sets LevelManager.faildone.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour 
{
	public GameObject[] bloodsplash;
	
	public float health=10;
	public Slider healthbar;
	
	void Start () 
	{
		Time.timeScale = 1;
		healthbar.value = health;
	}
	
	public void bulethit(float damage)
	{
		if (LevelManager.checkgui == true)
		{
			// The integer Random.Range excludes its maximum, so any element can be picked.
			Instantiate(bloodsplash[Random.Range(0, bloodsplash.Length)]);
		}
		health-=damage;
		if(health<=0)
		{
			LevelManager.faildone = true;
		}
	}
	void Update ()
	{
		healthbar.value = health;
	}
}
