/*
 * openFire spawns copies of bullet at the gun every rate seconds after a 1 s delay, but only while
 * Runing; stopFire cancels this.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public GameObject bullet;
    public float rate = 0.2f;

    public void fire()
    {
        if(GameManager._instance.gameState == GameState.Runing)
        {
            Instantiate(bullet, transform.position, Quaternion.identity);
 
        }
         
    }
    public void openFire()
    {
        // Calling openFire twice schedules two repeats; one stopFire cancels both, because
        // CancelInvoke goes by method name.
        InvokeRepeating("fire", 1, rate);
    }


    public void stopFire()
    {
        CancelInvoke("fire");
    }
}
