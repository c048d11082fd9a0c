/*
 * Base type with an overridable per-call Update that does nothing here.
 */
using UnityEngine;

public class SBGameAreaTutorialComponent
{
    public virtual void Update()
    {
    }
}
