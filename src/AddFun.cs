/*
 * Subclasses StructuredBehaviour without overriding anything, so it runs only the base lifecycle
 * hooks.
 */
using UnityEngine;

public class AddFun : StructuredBehaviour
{
   
}
