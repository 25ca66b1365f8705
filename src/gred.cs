/*
 * Cycles Img's color through the gradient endlessly, advancing 0.03 along it every 0.05 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class gred : MonoBehaviour
{
	[SerializeField]
	private Gradient grd;
	[SerializeField]
	private Image Img;
	bool l;
	void Start()
	{
		Debug.Log(grd.Evaluate(.25f));
		StartCoroutine(Test(grd));
	}
	IEnumerator Test(Gradient g)
	{
		for (float i = 0; i <= 1; i += .03f)
		{
			Img.color=g.Evaluate(i);
			yield return new WaitForSeconds(.05f);
			// Near 0.9, i resets to 0, and the loop increment makes the next sample 0.03, so the
			// coroutine never ends.
			if(i>=.9)
			{
				i=0;
			}
		}
	}
}
