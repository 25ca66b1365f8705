using System.Linq;
using UnityEngine;

public class ExitStateWindow : StructuredBehaviour
{
    [SerializeField]
    private ExitState[] windows;

    private ExitState shownWindow;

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
    /// Setting the same state again does nothing, so no second window is created; another state's
    /// window takes the place of the one shown.
    /// </summary>
    private void SetExitState(LevelExitStates state)
    {
        if (_levelExitState != state)
        {
            if (shownWindow)
            {
                Destroy(shownWindow.gameObject);
            }
            // Throws if no prefab is tagged with the state.
            shownWindow = Instantiate(windows.First((Item) => Item.state == state), transform);
            _levelExitState = state;
        }
    }


}
