/*
 * Runs the player ship each frame. It reads keys into a damped, wall-bouncing velocity, fires
 * bullets from a draining charge, spawns enemies on a timer, checks for enemy contact, and counts
 * the score and a saved record into two ScoreDisplays. Once GlobalArcadey.gameOver is set, Update
 * only spins the camera, flashes the reset prompt and waits for a restart key. Enemies reach the
 * ship through GlobalArcadey.enemies, which is cleared of destroyed entries before distances are
 * tested.
 */
using UnityEngine;

public class ShipScript : MonoBehaviour {

	public GameObject camHolder;
	public GameObject fireIndicator;
	/// <summary>
	/// Fire charge from 0 to 1, drained while firing and refilled while the fire key is up.
	/// </summary>
	float fireTime = 0f;
	public AudioClip boom;
	public AudioClip shoot;
	public AudioClip pop;
	public AudioClip multipop;

	public ScoreDisplay scoreDisp;
	public ScoreDisplay recordDisp;

	int score = 0;
	int record = 0;

	Vector3 moveVec = Vector3.zero;

	float scoreTime = 1f;


	float deathTime = 0f;

	public ScoreDisplay resetText;
	float resetFlashCount = 1f;

	float camY;


	public void PlaySFX(string sfx)
	{
		if(sfx == "boom")
		{
			audio.PlayOneShot(boom);
		}
		if(sfx == "pop")
		{
			audio.PlayOneShot(pop);
		}
		if(sfx == "multipop")
		{
			audio.PlayOneShot(multipop);
		}
		if(sfx == "shoot")
		{
			// Unlike the one-shot clips, shoot replaces the playing clip and restarts it, so held
			// fire plays one sound at a time with a slightly varied pitch.
			audio.clip = shoot;
			audio.pitch = Random.Range(0.99f, 1.05f);
			audio.Play();
		}
	}

	// Use this for initialization
	void Start () 
	{
		Application.targetFrameRate = 60;
		record = PlayerPrefs.GetInt("record", 0);
		for(int i = 0; i < 100; i ++)
		{
			GameObject star = new GameObject();
			star.transform.position = new Vector3(Random.Range(-5, 5f), 0f, Random.Range(-5f, 5f));
			star.AddComponent<VectorRenderer>();
			star.GetComponent<VectorRenderer>().col = new Color(1f, 1f, 1f, 0.1f);
			Vector3[] pointsStar = new Vector3[2];
			pointsStar[0] = Vector3.zero;
			// Random.Range(-1f, -10f) gives a negative factor, so each star is a faint line from
			// its point down the y axis, 1 to 10 units long.
			pointsStar[1] = Vector3.up * Random.Range(-1f, -10f);
			star.GetComponent<VectorRenderer>().SetPoints(pointsStar);
		}
	}
	
	float enemySpawn = 0.5f;


	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown("escape"))
		{
			Application.Quit();
		}
		if(Input.GetKeyDown("r"))
		{
			GlobalArcadey.Reset();
		}
		// The one-second wait after death stops a fire press made just after dying from restarting
		// at once.
		if(deathTime > 1f)
		{
			if(Input.GetKeyDown("x") || Input.GetKeyDown("left shift"))
			{
				GlobalArcadey.Reset();
			}
		}


		if(GlobalArcadey.gameOver)
		{
			deathTime += Time.deltaTime;


			resetFlashCount -= Time.deltaTime;
			// Adding 1 instead of resetting keeps the overshoot, so toggles stay one second apart.
			if(resetFlashCount < 0)
			{
				resetFlashCount ++;
				resetText.ToggleReset();
			}

			Quaternion quat = camHolder.transform.rotation;

			camY += Time.deltaTime * 40f;

			camHolder.transform.eulerAngles = new Vector3(-25, camY, 0);

			camHolder.transform.rotation = Quaternion.Slerp(quat, camHolder.transform.rotation, Time.deltaTime * 1f);

			return;
		}

		Vector3 inputVec = Vector3.zero;

		if(Input.GetKey("left") || Input.GetKey("a"))
		{
			inputVec += Vector3.right * -1f;
		}
		if(Input.GetKey("right") || Input.GetKey("d"))
		{
			inputVec += Vector3.right * 1f;
		}
		if(Input.GetKey("up") || Input.GetKey("w"))
		{
			inputVec += Vector3.forward * 1f;
		}
		if(Input.GetKey("down") || Input.GetKey("s"))
		{
			inputVec += Vector3.forward * -1f;
		}
		// Normalising keeps diagonal input from moving faster than straight input.
		inputVec.Normalize();

		float speed = 60f;
		float damp = 10f;
		moveVec += inputVec * Time.deltaTime * speed;
		// Acceleration of 60 against damping of 10 per second settles at a top speed of 6 units
		// per second, since 60 = 10 × 6.
		moveVec -= moveVec * Time.deltaTime * damp;

		transform.position += moveVec * Time.deltaTime;


		// Each wall clamps the ship to the ±5 square and flips that velocity component, so the
		// ship bounces off.
		if(transform.position.x < -5)
		{
			transform.position = new Vector3(-5f, 0f, transform.position.z);

			moveVec.x *= -1f;
		}
		if(transform.position.x > 5)
		{
			transform.position = new Vector3(5f, 0f, transform.position.z);

			moveVec.x *= -1f;
		}
		if(transform.position.z < -5)
		{
			transform.position = new Vector3(transform.position.x, 0f, -5f);

			moveVec.z *= -1f;
		}
		if(transform.position.z > 5)
		{
			transform.position = new Vector3(transform.position.x, 0f, 5f);
			
			moveVec.z *= -1f;
		}


		transform.LookAt(transform.position + moveVec);



		if(Input.GetKey("left shift") || Input.GetKey("x"))
		{
			fireTime -= Time.deltaTime * 1f;


			// Each frame with charge left spawns one bullet in a random direction at speed 10; a
			// full charge lasts one second.
			if(fireTime > 0f)
			{
				GameObject bullet = new GameObject();
				bullet.transform.position = transform.position;
				bullet.AddComponent<VectorRenderer>();
				bullet.AddComponent<BulletScript>();
				Vector3 randomVec = new Vector3(Random.Range(1f, -1f), 0f, Random.Range(1f, -1f));
				bullet.GetComponent<BulletScript>().moveVec = randomVec.normalized * 10f;

				PlaySFX("shoot");
			}
		}else{
			if(fireTime < 0)
			{
				fireTime = 0;
			}
			// Refills at 0.2 per second, so going from empty to full takes five seconds.
			fireTime += Time.deltaTime * 0.2f;
			if(fireTime > 1f)
			{
				fireTime = 1f;
			}
		}


		Vector3 fireScale = new Vector3(fireTime, fireTime, fireTime);
		if(fireTime <= 0)
		{
			// An empty charge shrinks the indicator to 0.001 rather than to zero.
			fireScale = Vector3.one * 0.001f;
		}
		fireIndicator.transform.localScale = fireScale;



		enemySpawn -= Time.deltaTime;
		if(enemySpawn <= 0f)
		{
			enemySpawn += 0.15f;

			GameObject enemy = new GameObject();
			enemy.transform.position = new Vector3(Random.Range(-5, 5f), 0f, Random.Range(-5f, 5f));
			enemy.AddComponent<VectorRenderer>();
			enemy.AddComponent<EnemyScript>();
			enemy.GetComponent<EnemyScript>().ship = this;

			// Type 3 has a 1 in 15 chance. The type 1 roll comes second, so when both rolls hit,
			// type 1 wins.
			if(Random.Range(0, 15) == 0)
			{
				enemy.GetComponent<EnemyScript>().enemyType = 3;
			}
			if(Random.Range(0, 20) == 0)
			{
				enemy.GetComponent<EnemyScript>().enemyType = 1;
			}
		}

		if(GlobalArcadey.enemies == null)
		{
			GlobalArcadey.enemies = new System.Collections.Generic.List<EnemyScript>();
		}


		for(int i = 0; i < GlobalArcadey.enemies.Count; i ++)
		{
			if(GlobalArcadey.enemies[i] == null)
			{
				GlobalArcadey.enemies.RemoveAt(i);
				// Stepping back keeps the entry that shifted into slot i from being skipped.
				i--;
			}
		}
		for(int i = 0; i < GlobalArcadey.enemies.Count; i ++)
		{
			float dist = Vector3.Distance(transform.position, GlobalArcadey.enemies[i].transform.position);
			if(dist < 0.2f && GlobalArcadey.enemies[i].state == "live")
			{
				Die();
			}
		}


		scoreTime -= Time.deltaTime;
		if(scoreTime < 0)
		{
			score ++;
			// This gives ten points per second.
			scoreTime += 0.1f;
		}

		if(score > record)
		{
			record = score;
			PlayerPrefs.SetInt("record", record);
		}

		scoreDisp.SetScore(score);
		recordDisp.SetScore(record);



		camHolder.transform.position = transform.position * -0.25f;
		// Shifts and tilts the camera rig against the ship's position; for example, at x = 4 the
		// roll is 20 degrees.
		camHolder.transform.eulerAngles = new Vector3(transform.position.z * -5f, 0f, transform.position.x * 5f);



	}



	public void Die()
	{
		GlobalArcadey.gameOver = true;
		PlaySFX("boom");
	}
}
