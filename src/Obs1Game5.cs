/*
 * Obstacle that bobs between local y -1 and -3.2 with 1.2 s OutSine legs. Each tween's completion
 * starts the other, so it loops until destroyed. It also spins 10 degrees per frame.
 */
using DG.Tweening;
using UnityEngine;

public class Obs1Game5 : MonoBehaviour

{
    private int count;
    private bool isChange;

    // Use this for initialization
    void Start () {
		PosChange1();
	}
    public void PosChange1()
    {
        transform.DOLocalMoveY(-1f, 1.2f).SetEase(Ease.OutSine).OnComplete(() => { PosChange2(); });
    }
    public void PosChange2()
    {
        transform.DOLocalMoveY(-3.2f, 1.2f).SetEase(Ease.OutSine).OnComplete(() => { PosChange1(); });
    }
    // Update is called once per frame
    void Update () {
        this.gameObject.transform.Rotate(new Vector3(0, 0, -10));
    }
}
