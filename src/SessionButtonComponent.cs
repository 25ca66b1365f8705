/// <summary>
/// Adds no members; its behaviour is whatever StructuredBehaviour provides.
/// </summary>
public class SessionButtonComponent : StructuredBehaviour
{
}
