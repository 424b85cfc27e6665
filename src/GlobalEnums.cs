#region File Description
//-----------------------------------------------------------------------------
// GlobalEnums.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
#endregion

namespace AlliedAssaultSquadron
{
    internal enum Explode { One, Two, Three, Four, Five, None };
    /// <summary>
    /// This is an enum defining the spawn hole we should use.
    /// </summary>
    internal enum Spawn { One, Two, Three, Four };
    /// <summary>
    /// Enum for the levels, so we dont have to hard code in the class names
    /// for every level.
    /// </summary>
    internal enum Level { levelOne, levelTwo, levelThree, levelFour, levelFive, levelSix };
    /// <summary>
    /// The power-ups, by number: power-up i is texture PowerUp{i} and NewPlayer.PlayerPower
    /// switches on it. force is the defence shield (a force field); none (20) is no power-up.
    /// </summary>
    internal enum Powerup { caliber, cluster, bombRefill, scatterShotTwo, scatterShotThree, scatterShot, force, airStrike, none = 20 };
}
