using UnityEngine;

/// <summary>
/// Parameterless callback run when an action finishes.
/// </summary>
[AddComponentMenu("Strategy/Trade Ship")]
public delegate void FinishActionDelegate();
