/*
 * Start scene UI with no members of its own; all behaviour comes from NLib.UIScene.
 */
using UnityEngine;

public class UIStartScene : NLib.UIScene
{
}
