/// <summary>
/// The type of UiManager.EnumAdType.
/// </summary>
public enum EnumAdTypes {
}
