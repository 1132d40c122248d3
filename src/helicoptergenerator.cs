using UnityEngine;

/// <summary>
/// The helicopters' spawner, enabled by LevelManager from level 5; it spawns as enemycargeneraor does.
/// </summary>
public class helicoptergenerator : enemycargeneraor
{
}
