using UnityEngine;

/// <summary>
/// A falling enemy of the shooting game; a bullet hit reaches BeHit by SendMessage.
/// </summary>
public class Enemy : MonoBehaviour
{
    public bool isDeath;
    private int score = 1;

    void BeHit()
    {
        // isDeath stops a second hit while the object waits to be destroyed.
        isDeath = true;
        GameManager._instance.score += score;
        Destroy(gameObject, 0.2f);
    }
}
