/*
 * A Zombi subtype that adds nothing, so it behaves exactly like Zombi.
 */
using UnityEngine;

public class ZombiTalbetia : Zombi
{
}
