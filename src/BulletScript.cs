/*
 * Moves a bullet along its velocity each frame, removes it outside the square of ±5 in x and z,
 * and pops the first live enemy within 0.2.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {

	public Vector3 moveVec;

	void Start () 
	{
		Vector3[] points = new Vector3[2];
		points[0] = Vector3.zero;
		// The tail spans 0.02 s of travel behind the bullet.
		points[1] = moveVec * -0.02f;
		GetComponent<VectorRenderer>().SetPoints(points);
	}

	void Update () 
	{
		if(GlobalArcadey.gameOver)
		{
			return;
		}

		transform.position += moveVec * Time.deltaTime;

		Vector3 pos = transform.position;
		if(pos.x < -5 || pos.x > 5 || pos.z < -5 || pos.z > 5)
		{
			Destroy(gameObject);
			return;
		}

		for(int i = 0; i < GlobalArcadey.enemies.Count; i ++)
		{
			EnemyScript enemy = GlobalArcadey.enemies[i];
			if(enemy.state == "live" && Vector3.Distance(pos, enemy.transform.position) < 0.2f)
			{
				enemy.Pop();
				Destroy(gameObject);
				return;
			}
		}
	}
}
