using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 옵션 윈도우 데이터 클래스.
/// </summary>
public class UIOptionWindowCreateData : UIGameWindowCreateData
{
}
