/*
 * Animation modes for a lightning bolt: none, random, loop or ping-pong.
 */
#region Imports

using System;

using UnityEngine;

#endregion Imports

namespace DigitalRuby.LightningBolt
{
    public enum LightningBoltAnimationMode
    {
        None,
        Random,
        Loop,
        PingPong
    }
}
