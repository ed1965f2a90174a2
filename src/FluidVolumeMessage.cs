/*
 * Bundles a FluidVolume and a Collider into one value type passed as a message.
 */
using UnityEngine;

public struct FluidVolumeMessage
{
    public FluidVolume fluidVolume;
    public Collider collider;
    public FluidVolumeMessage(FluidVolume fluidVolume, Collider collider)
    {
        this.fluidVolume = fluidVolume;
        this.collider = collider;
    }
}
