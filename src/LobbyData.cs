/*
 * Plain data holders for lobby decorations, effects and buttons, each carrying transform values
 * and display settings.
 */
using UnityEngine;


public class LobbyData
{
    public Vector3 pos;
    public Vector3 scale;
    public Vector3 rotate;
}


public class EffectData : DecoData
{
    public string _effectName;
}

public class ButtonData : LobbyData
{
    public string spriteName;
    public int depth;
    public float value; //for other
}
