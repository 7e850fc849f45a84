using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public enum GameMode {
	Timeless,
	TimelessExpert,
	Easy,
	Medium,
	Hard
};
