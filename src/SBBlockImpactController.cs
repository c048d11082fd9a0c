/*
 * Acts as the block's collision proxy: it reports the Block gameplay type and forwards each
 * collision start (true) and end (false) to its BlockController.
 */
using UnityEngine;

public class SBBlockImpactController : SBGameplayObjectController {

    public SBBlockController BlockController;

    public override SBGameplayObjectType GameplayObjectType
    {
        get
        {
            return SBGameplayObjectType.Block;
        }
    }

    private void OnCollisionEnter(UnityEngine.Collision collisionInfo)
    {
        BlockController.HitWithColliderInfoOnState(collisionInfo, true);
    }

    private void OnCollisionExit(UnityEngine.Collision collisionInfo)
    {
        BlockController.HitWithColliderInfoOnState(collisionInfo, false);
    }

}
