/*
 * Player state that adds nothing beyond what BasePlayerState provides.
 */
using UnityEngine;

public class OnHitState : BasePlayerState
{
    
}
