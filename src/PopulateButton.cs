/*
 * Populate instantiates the Button prefab under parent as many times as it is asked.
 */
using UnityEngine;

public class PopulateButton : StructuredBehaviour
{
    [SerializeField]
    private GameObject Button;
    [SerializeField]
    private int MultNo;
    [SerializeField]
    private Transform parent;
    
    
    public void Populate(int? no)
    {
        // With a null count, the lifted comparison is false, so nothing is created. Zero or a
        // negative count likewise creates nothing.
        for (int i = 0; i < no; i++)
        {
            
            GameObject.Instantiate(Button, parent);
            
        }
    }
}
