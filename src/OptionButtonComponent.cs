/*
 * Fluent setters for an option button in the refill view, each returning the component so calls
 * can chain. Counts are tracked in fields so the animated setters can tween from the last value
 * given, and the getters return those tracked values instead of reading the text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// For Applying Changed To UI Button made Specfically for UiIem in refil part
/// </summary>
public class OptionButtonComponent : StructuredBehaviour
{
	[SerializeField]
	private UITextComponent Count;
	[SerializeField]
	private UITextComponent InstalledCount;
	[SerializeField]
	private Image Icon;
	[SerializeField]
	private Image Lock;
	[SerializeField]
	private UITextComponent Label;


	[SerializeField]
	private AssetData  _data;
	public AssetData Data { get => _data; set => _data = value;}
	private int currentCount, currentInstalledCount;

	/// <summary>
	/// oldCount is not read; the tween starts from currentCount. Without a Count text the tracked
	/// count is left unchanged.
	/// </summary>
	public OptionButtonComponent SetCount(int oldCount, int newCount)
	{
		if (Count)
		{
			StartCoroutine(AnimateNumber.Instance.UpdateN(currentCount, newCount, Count));
			currentCount = newCount;
		}
		return this;
	}

	/// <summary>
	/// Writes the text at once without touching currentCount. For example, after SetCount(5),
	/// SetCount(3, 8) still animates from the older tracked value.
	/// </summary>
	public OptionButtonComponent SetCount(int count)
	{
		if (Count)
		{
			Count.TextContent = "" + count;
		}
		return this;
	}


	public int GetCount()
	{
		return currentCount;
	}

	public OptionButtonComponent SetLebel(string lebel)
	{
		if (Label)
		{
			Label.TextContent = lebel;
		}
		return this;
	}

	public OptionButtonComponent SetIcon(Sprite img)
	{
		Icon.sprite = img;
		return this;
	}

	/// <summary>
	/// Shows the lock image while locked and hides it once unlocked.
	/// </summary>
	public OptionButtonComponent SetLock(bool locked)
	{
		Lock.enabled = locked;
		return this;
	}


	/// <summary>
	/// currentInstalledCount is updated even when there is no text to animate, so
	/// GetRemainingInstalledCount reflects the last count set.
	/// </summary>
	public OptionButtonComponent SetInstalledCount(int count)
	{
		if (InstalledCount)
		{
			StartCoroutine(AnimateNumber.Instance.UpdateN(currentInstalledCount, count, InstalledCount));
		}
		currentInstalledCount = count;
		return this;
	}

	/// <summary>
	/// The callback only travels with the tween. With no InstalledCount text it is not handed on.
	/// </summary>
	public OptionButtonComponent SetInstalledCount(int count, Action callBack)
	{
		if (InstalledCount)
		{
			StartCoroutine(AnimateNumber.Instance.UpdateN(currentInstalledCount, count, InstalledCount, callBack));
		}
		currentInstalledCount = count;
		return this;
	}

	public int GetRemainingInstalledCount()
	{
		return currentInstalledCount;
	}
}
