/// <summary>
/// Callback signature taking a GameObject and an integer type code.
/// </summary>
public delegate void RaiseEventHandler(UnityEngine.GameObject obj, int iType);
