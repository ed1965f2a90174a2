/*
 * Scene singleton holding references to the water trigger and position manager.
 */
using UnityEngine;

public class GroundControll : BaseMonoBehaviorSceneSingleton<GroundControll>
{
	public WaterCollision waterCollision;
	
	public PosManager posManger;
}
