/*
 * Animates an on-screen number by counting one step at a time from a start value to a target and
 * writing each value into a text element. Three coroutine overloads share the same stepping: one
 * writes to a Unity Text, one to a UITextComponent, and one to a UITextComponent followed by a
 * callback. AnimationingNum starts the UITextComponent variant on this component, so the count
 * runs across frames while the game keeps going. Values far from the target are written without
 * waiting, so the display jumps close to the target at once and only slows over the last hundred
 * steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimateNumber : Singleton<AnimateNumber>
{
    /// <summary>
    /// The protected constructor keeps outside code from creating instances with new.
    /// </summary>
    protected AnimateNumber() { }


    /// <summary>
    /// The coroutine belongs to this component, so it stops if this GameObject is disabled or
    /// destroyed before the target is reached, and the caller gets no completion signal from this
    /// method.
    /// </summary>
    public void AnimationingNum(int startNo, int toNo, UITextComponent UIText)
    {
        StartCoroutine(UpdateN(startNo, toNo, UIText));
    }

    public IEnumerator UpdateN(int startNo, int toNo, Text T)
    {
        // max and min pick the direction: if toNo is the larger or equal value the count goes up
        // from startNo, otherwise it goes down from startNo to toNo. Equal inputs take the upward
        // branch and write the single value after one 0.15 second wait.
        int max = Mathf.Max(startNo, toNo);
        int min = Mathf.Min(startNo, toNo);
        if (max == toNo)
        {
            for (int i = startNo; i <= toNo; i++)
            {
                // Pacing depends on distance from the target: values more than 99 below toNo are
                // written with no wait, the next 90 wait 0.001s each, the next 5 wait 0.01s, and
                // the final 5 (toNo-4 to toNo) wait 0.15s. For 0 to 250, values 0 to 150 are all
                // written in one frame, 151 to 240 advance about one per frame because
                // WaitForSeconds resumes no sooner than the next frame, and 246 to 250 take about
                // 0.75s together.
                if (i > toNo - 100)
                {
                    if (i > toNo - 10)
                    {
                        // In the paced branches the wait comes before the write, so the final
                        // value only appears after the last 0.15s pause.
                        if (i > toNo - 5)
                        {
                            yield return new WaitForSeconds(0.15f);
                            T.text = i.ToString();
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.01f);
                            T.text = i.ToString();
                        }
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.001f);
                        T.text = i.ToString();
                    }
                }
                else
                {
                    T.text = i.ToString();
                }
            }
        }
        else
        {
            // The downward branch mirrors the upward one but measures distance from min, the
            // target: values below min+5 wait 0.15s, min+5 to min+9 wait 0.01s, and min+10 to
            // min+99 wait 0.0005s.
            for (int i = max; i >= min; i--)
            {
                if (i < (min + 100))
                {
                    if (i < (min + 10))
                    {
                        if (i < (min + 5))
                        {
                            yield return new WaitForSeconds(0.15f);
                            T.text = i.ToString();
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.01f);
                            T.text = i.ToString();
                        }
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.0005f);
                        T.text = i.ToString();
                    }
                }
                else
                {
                    T.text = i.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Same stepping as the Text overload, writing to TextContent instead of text.
    /// </summary>
    public IEnumerator UpdateN(int startNo, int toNo, UITextComponent UIText)
    {
        int max = Mathf.Max(startNo, toNo);
        int min = Mathf.Min(startNo, toNo);
        if (max == toNo)
        {
            for (int i = startNo; i <= toNo; i++)
            {
                if (i > toNo - 100)
                {
                    if (i > toNo - 10)
                    {
                        if (i > toNo - 5)
                        {
                            yield return new WaitForSeconds(0.15f);
                            UIText.TextContent = i.ToString();
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.01f);
                            UIText.TextContent = i.ToString();
                        }
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.001f);
                        UIText.TextContent = i.ToString();
                    }
                }
                else
                {
                    UIText.TextContent = i.ToString();
                }
            }
        }
        else
        {
            for (int i = max; i >= min; i--)
            {
                if (i < (min + 100))
                {
                    if (i < (min + 10))
                    {
                        if (i < (min + 5))
                        {
                            yield return new WaitForSeconds(0.15f);
                            UIText.TextContent = i.ToString();
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.01f);
                            UIText.TextContent = i.ToString();
                        }
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.0005f);
                        UIText.TextContent = i.ToString();
                    }
                }
                else
                {
                    UIText.TextContent = i.ToString();
                }
            }
        }
    }

    public IEnumerator UpdateN(int startNo, int toNo, UITextComponent UIText, System.Action callBack)
    {
        int max = Mathf.Max(startNo, toNo);
        int min = Mathf.Min(startNo, toNo);
        if (max == toNo)
        {
            for (int i = startNo; i <= toNo; i++)
            {
                if (i > toNo - 100)
                {
                    if (i > toNo - 10)
                    {
                        if (i > toNo - 5)
                        {
                            yield return new WaitForSeconds(0.15f);
                            UIText.TextContent = i.ToString();
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.01f);
                            UIText.TextContent = i.ToString();
                        }
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.001f);
                        UIText.TextContent = i.ToString();
                    }
                }
                else
                {
                    UIText.TextContent = i.ToString();
                }
            }
        }
        else
        {
            for (int i = max; i >= min; i--)
            {
                if (i < (min + 100))
                {
                    if (i < (min + 10))
                    {
                        if (i < (min + 5))
                        {
                            yield return new WaitForSeconds(0.15f);
                            UIText.TextContent = i.ToString();
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.01f);
                            UIText.TextContent = i.ToString();
                        }
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.0005f);
                        UIText.TextContent = i.ToString();
                    }
                }
                else
                {
                    UIText.TextContent = i.ToString();
                }
            }
        }
        // Runs once, only after toNo has been written; callBack must be non-null because it is
        // invoked directly, and it is skipped if the coroutine is stopped early.
        callBack();
    }

    public void CallBack()
    {

    }
}
