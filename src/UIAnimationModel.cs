/*
 * Slides a UI window on and off the canvas and reports each move through OnSwipeChange.
 * CommitProperies caches the canvas size and records the in-screen position, which is either a
 * fixed UIAnimateInscreenPos or the current anchored position. When In is false, it also parks the
 * window off screen, and Inin then tracks whether the window is currently in. GetUIInScreen and
 * GetUIOutOfScreen are the public entry points: each picks the custom or computed position, sets
 * Inin and raises the event, while the private overloads do the actual placement along the chosen
 * side.
 */
using UnityEngine;
using MyBox;
using TMPro;

public class UIAnimationModel : UIComponent 
{
  
    //------------------------
    public delegate void OnScreenSwipe(bool Inscreen);
    public event OnScreenSwipe OnSwipeChange;
    
    //-------------------------

    public Side side = Side.Right;
    
    [Space(12)]
    [Tooltip("If its off the screen initially make it true")] public bool In;
    [SerializeField] public bool Inin;

    /// <summary>
    /// Home position used by the parameterless GetUiInscreen; only its x and y are applied.
    /// </summary>
    Vector3 position;


    [SerializeField] UIComponent window;
    [SerializeField] bool StretchedAnchors;

    [Space(10)]
    [SerializeField] bool UseThisScreenInPos;
    [SerializeField,ConditionalField("UseThisScreenInPos")] Vector3 UIAnimateInscreenPos;

    [Space(10)]
    [SerializeField] bool UseThisScreenOutPos;
    [SerializeField,ConditionalField("UseThisScreenOutPos")] int UIAnimateOutScreenPos;

    float CanvasHeight;
    float CanvasWidth;

    public override void CollectComponent()
    {
        base.CollectComponent();
    
        // Replaces any inspector value with the first UIComponent on this GameObject. That can be
        // this component itself, since UIAnimationModel derives from UIComponent.
        window = GetComponent<UIComponent>();
    }
    

    public override void CommitProperies()
    {
        base.CommitProperies();

        // The canvas size is read once from the RectTransform's sizeDelta. The parameterless
        // out-of-screen move uses these cached values for windows without stretched anchors.
        CanvasHeight = canvas.GetComponent<RectTransform>().sizeDelta.y;
        CanvasWidth = canvas.GetComponent<RectTransform>().sizeDelta.x;
    

        if (UseThisScreenInPos)
        {
            position = UIAnimateInscreenPos;
        }
        else
        {
            // Captured before the off-screen move below, so the home position is where the window
            // was laid out.
            position = RectAncheredPosition;
        }

        if (!In)
         {
            if (UseThisScreenOutPos)
                GetUiOutOfScreen(UIAnimateOutScreenPos);
            else
                GetUiOutOfScreen();
         }

        Inin = In;
        
    }


   
    public void GetUIInScreen()
    {

        // Inin is set here as well because the stretched branch of GetUiInscreen returns before
        // setting it, and the Vector3 overload never sets it.
        if (UseThisScreenInPos)
        {
            GetUiInscreen(UIAnimateInscreenPos);
            Inin = true;
        }
        else
        {
            GetUiInscreen();
            Inin = true;
        }

        DispatchOnswipeChange(true);
    }

    

    void GetUiInscreen()
    {
        // Zero offsets put the window's edges back on its anchors, which undoes the equal shifts
        // made by the stretched branch of GetUiOutOfScreen. The saved position is not used here.
        if(StretchedAnchors)
        {
            window.Rect.offsetMin = Vector2.zero;
            window.Rect.offsetMax = Vector2.zero;

            return;
        }

        window.DoRectAncheredPosition = new Vector2(position.x,position.y);
        Inin = true;
    }

    void GetUiInscreen(Vector3 pos)
    {
        window.DoRectAncheredPosition = new Vector2(pos.x, pos.y);
    }

   
   
    public void GetUIOutOfScreen()
    {
        if (UseThisScreenOutPos)
        {
            GetUiOutOfScreen(UIAnimateOutScreenPos);
            Inin = false;
        }
        else
        {
            GetUiOutOfScreen();
            Inin = false;
        }

        DispatchOnswipeChange(false);
    }


    void GetUiOutOfScreen()
    {
        Inin = false;

        // Moving by the canvas size plus the window size clears the window completely. For
        // example, with a 1080-wide canvas and a 400-wide window, Right sets x to 1480 and Left
        // sets it to -1480, keeping the current y.
        switch (side)
        {
            case Side.Left:


                if (StretchedAnchors)
                {
                    // Both offsets get the same shift so the stretched rect keeps its size. The
                    // Vector3 is converted to a Vector2, which drops z.
                    window.Rect.offsetMin = new Vector3(-(canvas.Width + window.Width), window.RectAncheredPosition.y, 0);
                    window.Rect.offsetMax = new Vector3(-(canvas.Width + window.Width), window.RectAncheredPosition.y, 0);
                }
                else
                    window.DoRectAncheredPosition = new Vector2(-(CanvasWidth + window.Width), window.RectLocalPosition.y);

                break;

            case Side.Right:

                if (StretchedAnchors)
                {
                    window.Rect.offsetMin = new Vector3(canvas.Width + window.Width, window.RectAncheredPosition.y, 0);
                    window.Rect.offsetMax = new Vector3(canvas.Width + window.Width, window.RectAncheredPosition.y, 0);
                }
                else
                    window.DoRectAncheredPosition = new Vector2(CanvasWidth + window.Width, window.RectLocalPosition.y);

                break;

            // Top and Down have no stretched-anchor branch; they always move the anchored y by the
            // canvas height plus the window height.
            case Side.Top:
                
                window.DoRectAncheredPosition = new Vector2(window.RectAncheredPosition.x, CanvasHeight + window.Height);
                    break;

            case Side.Down:

                window.DoRectAncheredPosition = new Vector2(window.RectAncheredPosition.x, -(CanvasHeight + window.Height));
                break;
        }
    }

    /// <summary>
    /// outPos is a distance. Left uses -outPos, Right +outPos, Top +outPos and Down -outPos.
    /// </summary>
    void GetUiOutOfScreen(int outPos)
    {
        Inin = false;

        switch (side)
        {
            case Side.Left:

                // Left and Right take y from the window transform's local position, while Top and
                // Down take x from RectLocalPosition. For example, an outPos of 1500 on Left gives
                // x = -1500.
                window.DoRectAncheredPosition = new Vector2(-outPos, window.transform.localPosition.y);
                break;

            case Side.Right:

                window.DoRectAncheredPosition = new Vector2(outPos, window.transform.localPosition.y);

                break;

            case Side.Top:

                window.DoRectAncheredPosition = new Vector2(window.RectLocalPosition.x, outPos);

                break;

            case Side.Down:

                window.DoRectAncheredPosition = new Vector2(window.RectLocalPosition.x,-outPos);

                break;
        }
    }




    //===========================================================//


    public void DispatchOnswipeChange(bool inScreen)
    {
        // The null check lets a move happen when nothing is subscribed.
        if (OnSwipeChange != null)
            OnSwipeChange(inScreen);
    }

  
    /// <summary>
    /// Returns true only for anchors that span the whole parent, min (0,0) and max (1,1), and logs
    /// either result.
    /// </summary>
    bool FindStretchedAnchors(Vector2 min, Vector2 max)
    {
        if (min == Vector2.zero && max.x == 1 && max.y == 1)
        {
            Debug.Log("Streteched Anchor");
            return true;
        }
            

        Debug.Log("Nottt Streteched Anchor");
        return false;
    }

    //===========================================================//

}
