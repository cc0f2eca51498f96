using UnityEngine;

/// <summary>
/// ヒント管理。ItemManager.hintManager の型として置かれ、まだ何も呼ばれない。
/// </summary>
public class HintManager : MonoBehaviour {
}
