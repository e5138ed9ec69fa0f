/*
 * Every 1.5 s during Runing, spawns bullet2Prefab at a random x between -3.5 and 3.5 on the
 * spawner's row. It then tweens the copy linearly to y -5 over 10 s and destroys it when the tween
 * ends.
 */
using UnityEngine;
using DG.Tweening;
using DG;

public class SpawnBullet : MonoBehaviour
{
	public GameObject bullet2Prefab;

	void Start()
	{
		InvokeRepeating("createBullet2", 1f, 1.5f);
	}

	public void createBullet2()
	{
		if (GameManager._instance.gameState == GameState.Runing)
		{
			float x = Random.Range(-3.5f, 3.5f);
			var ins= Instantiate(bullet2Prefab, new Vector3(x, transform.position.y, 0), Quaternion.identity);
			ins.transform.DOMoveY(-5, 10).SetEase(Ease.Linear).OnComplete(()=>Destroy(ins));
		}
	}
}
