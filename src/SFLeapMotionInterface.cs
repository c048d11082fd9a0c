/*
 * Plain class, not a MonoBehaviour, so it is created with new, and construction calls Init.
 */
using UnityEngine;

public class SFLeapMotionInterface
{
    
    
    public SFLeapMotionInterface()
    {
        Init();
    }

    private void Init()
    {

    }

    
}
