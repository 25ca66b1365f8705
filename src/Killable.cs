/*
 * Base type carrying an arrow's config and effect type.
 */
using UnityEngine;

public class Killable : StructuredBehaviour
{
    public ConfigType arrowType { get; set; }
    public EffectType effectType { get; set; }
}
