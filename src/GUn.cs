/*
 * Fires a hand-held automatic gun. While canfire is set or F is held, the barrel spins up, a timer
 * paces shots and the spread grows. Otherwise the spread relaxes, the barrel slows and the sound,
 * muzzle flash and crosshair wind back. Each shot casts a ray along the main camera's forward
 * direction and passes a fixed damage value to the hit enemy's component.
 */
using UnityEngine;


public class GUn : MonoBehaviour
{
	public GameObject firigposition;
	public GameObject firingsound;
	public GameObject barrell;
	public GameObject bulletline;
	public GameObject rocket;
	public float firingdelay;
	public float timer;
	public float accuracy;
	public GameObject muzzelflash;
	public GameObject impact;
	public dfButton crosshair;
	public bool canfire = false;
	void Update()
	{
		// Clears the barrel's local x and y rotation each frame, so it turns only about its own z
		// axis.
		barrell.transform.localEulerAngles = new Vector3 (0, 0, barrell.transform.localEulerAngles.z);
		if ( canfire==true || Input.GetKey(KeyCode.F)) 
		{
			barrell.rigidbody.AddTorque(barrell.transform.forward*80f);
			timer+=Time.deltaTime;
			// The spread moves toward 60 by 0.3 times the frame time per frame, which is about
			// 0.5% of the gap per frame at 60 fps.
			accuracy = Mathf.Lerp(accuracy, 60, Time.deltaTime*.3f);
			if(timer>firingdelay)
			{
				// Setting timer to zero rather than subtracting firingdelay drops the leftover
				// time, so the real interval is slightly longer than firingdelay.
				timer=0;
				fire();
			}
		} 
		else 
		{
			accuracy = Mathf.Lerp(accuracy, 0, Time.deltaTime*10);
			if(barrell.rigidbody.angularVelocity.z>=0)
				barrell.rigidbody.AddTorque(barrell.transform.forward*-10f);
			
			firingsound.SetActive(false);
			muzzelflash.GetComponent<ParticleSystem>().Stop();
			crosshair.Height = crosshair.Width = Mathf.Lerp(crosshair.Width, 15, Time.deltaTime*10);
		}

	}
	public void fire()
	{	
		Vector3 direct = Vector3.Slerp(Camera.main.transform.TransformDirection(Vector3.forward), Random.onUnitSphere, accuracy);
		Camera.main.transform.localEulerAngles = direct;
		firingray();
		muzzelflash.GetComponent<ParticleSystem>().Play();
		firingsound.SetActive(true);
		crosshair.Height = crosshair.Width = Mathf.Lerp(crosshair.Width, 150, Time.deltaTime*.2f);
	}
	
	private void firingray()
	{
		Instantiate(bulletline, firigposition.transform.position, firigposition.transform.rotation); 
		RaycastHit rayin;
		if (Physics.Raycast (Camera.main.transform.position, Camera.main.transform.forward, out rayin)) 
		{
			if(rayin.collider.tag=="enemy")
			{
				rayin.collider.GetComponent<enemyscript>().bulethit(rayin.point,35);
			}
			else
			{
				if(rayin.collider.name=="enemycar(Clone)")
				{
					rayin.collider.GetComponent<enemycar>().bulethit(rayin.point,1);
				}
				if(rayin.collider.name=="helicopter(Clone)")
				{
					rayin.collider.GetComponent<helicopterscript>().bulethit(rayin.point,2);
				}
				// Impact effects spawn only on non-enemy hits closer than 20 units, turned so that
				// their up axis follows the surface normal.
				if(rayin.distance < 20)
					Instantiate(impact, rayin.point, Quaternion.FromToRotation(Vector3.up, rayin.normal));
				
				if (rayin.collider.rigidbody) rayin.rigidbody.AddForceAtPosition(Camera.main.transform.forward * 200, rayin.point);
			}
		}
	}
	public void firerocket()
	{
		Instantiate(rocket,Camera.main.transform.position, Camera.main.transform.rotation);
	}
}
