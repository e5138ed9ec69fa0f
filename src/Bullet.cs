/*
 * Moves a bullet up along its own y axis and removes it above y 4.3. When it hits a live Enemy, it
 * sends that enemy BeHit and destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

    public float speed = 2.0f;
    public AudioSource source;
    void Start()
    {
        // With sound off, the source's playback is stopped as soon as the bullet spawns.
        if(!UIControl.isSoundOn)
        {
            source.Stop();
        }
    }

    void Update()
    {
        //子弹沿自身Y轴正方向发射
        transform.Translate(Vector3.up * speed * Time.deltaTime);
        //如果子弹不可见了，就从hierarchy视图中移除，避免占用系统资源
        if (transform.position.y > 4.3f)
        {
            Destroy(gameObject);
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            // Bullets pass through enemies whose isDeath is already set.
            if (!other.GetComponent<Enemy>().isDeath)
            {
                other.gameObject.SendMessage("BeHit");//摧毁坦克
                
                Destroy(gameObject);

            }
        }
    }
}
