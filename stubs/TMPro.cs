// Stand-in for TextMesh Pro's input validator base (TMPro.TMP_InputValidator).
using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Checks one typed character: returns the character to insert (possibly changed) or (char)0 to
    /// reject it; text and the caret position may be changed in place.
    /// </summary>
    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
