/*
 * Declares an empty subclass of GameBasePool with no members of its own.
 */
using UnityEngine;

public class UIPoolLayoutGroupItem : GameBasePool
{
    
}
