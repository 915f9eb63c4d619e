/*
 * An enemy is a diamond that waits one second in state "spawn" at alpha 0.3, then turns "live" at
 * full alpha and heads straight for the ship at 1 unit a second, or 2.5 for type 1. Pop marks it
 * "dead" and destroys it; a type 3 enemy also pops each live enemy within 1.5, which may chain.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	public ShipScript ship;
	public int enemyType = 0;
	public string state = "spawn";

	float spawnTime = 1f;
	VectorRenderer vecRen;

	void Start () 
	{
		GlobalArcadey.enemies.Add(this);

		Vector3[] points = new Vector3[5];
		points[0] = new Vector3(0f, 0f, 0.15f);
		points[1] = new Vector3(0.15f, 0f, 0f);
		points[2] = new Vector3(0f, 0f, -0.15f);
		points[3] = new Vector3(-0.15f, 0f, 0f);
		points[4] = new Vector3(0f, 0f, 0.15f);

		vecRen = GetComponent<VectorRenderer>();
		vecRen.SetPoints(points);
		vecRen.col = new Color(1f, 0.2f, 0.2f, 0.3f);
		if(enemyType == 1)
		{
			vecRen.col = new Color(1f, 1f, 0.2f, 0.3f);
		}
		if(enemyType == 3)
		{
			vecRen.col = new Color(0.2f, 1f, 0.2f, 0.3f);
		}
	}

	void Update () 
	{
		if(GlobalArcadey.gameOver)
		{
			return;
		}

		if(state == "spawn")
		{
			spawnTime -= Time.deltaTime;
			if(spawnTime <= 0f)
			{
				state = "live";
				vecRen.col.a = 1f;
			}
			return;
		}

		float speed = 1f;
		if(enemyType == 1)
		{
			speed = 2.5f;
		}
		Vector3 toShip = ship.transform.position - transform.position;
		transform.position += toShip.normalized * speed * Time.deltaTime;
	}

	public void Pop()
	{
		// Marked dead first, so chained pops between type 3 enemies cannot pop this one twice.
		state = "dead";
		if(enemyType == 3)
		{
			ship.PlaySFX("multipop");
			for(int i = 0; i < GlobalArcadey.enemies.Count; i ++)
			{
				EnemyScript other = GlobalArcadey.enemies[i];
				if(other.state == "live" && Vector3.Distance(transform.position, other.transform.position) < 1.5f)
				{
					other.Pop();
				}
			}
		}
		else
		{
			ship.PlaySFX("pop");
		}
		Destroy(gameObject);
	}
}
