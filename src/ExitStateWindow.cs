using System.Linq;
using UnityEngine;

public class ExitStateWindow : StructuredBehaviour
{
    [SerializeField]
    private ExitState[] windows;

    private LevelExitStates _levelExitState;
    public LevelExitStates LevelExitState
    {
        get
        {
            return _levelExitState;
        }
        set
        {
            SetExitState(value);
        }
    }

    /// <summary>
    /// Setting the same state again does nothing, so no second window is created.
    /// </summary>
    private void SetExitState(LevelExitStates state)
    {
        if (_levelExitState != state)
        {
            // Throws if no prefab is tagged with the state.
            Instantiate(windows.First((Item) => Item.state == state), transform);
            _levelExitState = state;
        }
    }


}
