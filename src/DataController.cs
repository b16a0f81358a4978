/*
 * Defines a serializable GameData record holding a character's name, level, speed and position,
 * set through its constructor; DataController declares no members.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GameData
{
    public string charName;
    public int level;
    public float speed;
    public Vector3 position;

    //Constructor
    public GameData(string _name, int _level, float _speed, Vector3 _position)
    {
        charName = _name;
        level = _level;
        speed = _speed;
        position = _position;
    }
}

public class DataController : MonoBehaviour {
    
}
