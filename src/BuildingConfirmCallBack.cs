/// <summary>
/// Callback given one flag saying whether a building confirmation was accepted.
/// </summary>
public delegate void BuildingConfirmCallBack(bool isOk);
