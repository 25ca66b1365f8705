/*
 * Lights child Star objects in the order GetComponentsInChildren returns them. UpdateStars lights
 * the first n at once. GiveStars waits 0.6 s, then lights and punch-scales one star every 0.1 s. A
 * count above the number of stars ends in an index error.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;


/*
 * To design stars
 *  make star 3 structure contain see child script
 * 
 */
public class StarsComponent : StructuredBehaviour
{

    [SerializeField]
    Star[] stars;

    public override void CollectComponent()
    {
        base.CollectComponent();
        stars = GetComponentsInChildren<Star>();
    }

    public void GiveStars(int givenStars)
    {
        StartCoroutine(StartTrans(givenStars));
    }
    public void UpdateStars(int star)
    {
        for (int i = 0; i < star; i++)
        {
            stars[i].Heilight();
        }

    }
    private IEnumerator StartTrans(int givenStars)
    {
        yield return new WaitForSeconds(6.0f/10.0f);
        for (int i = 0; i < givenStars; i++)
        {
            stars[i].Heilight();
            stars[i].transform.DOPunchScale(Vector3.one, 0.1f, 10, 1.0f);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
