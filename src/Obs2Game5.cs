/*
 * Bobs between local y -3.2 and -1 in 1.14 s legs, each completion starting the next; it moves
 * down first.
 */
using DG.Tweening;
using UnityEngine;

public class Obs2Game5 : MonoBehaviour
{
    private int count;
    private bool isChange;

    // Use this for initialization
    void Start () {
		PosChange1();
	}
    public void PosChange1()
    {
        transform.DOLocalMoveY(-3.2f, 1.14f).SetEase(Ease.OutSine).OnComplete(() => { PosChange2(); });
    }
    public void PosChange2()
    {
        transform.DOLocalMoveY(-1f, 1.14f).SetEase(Ease.OutSine).OnComplete(() => { PosChange1(); });
    }
}
