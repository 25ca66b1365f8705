/*
 * A Zombi subtype that adds nothing, so it behaves exactly like Zombi.
 */
using DG.Tweening;
using PathCreation.Examples;
using TMPro;
using UnityEngine;

public class ZombiMonitor : Zombi
{
}
