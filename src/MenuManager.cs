/// <summary>
/// Shares one static menu state, whose enum has one value.
/// </summary>
public class MenuManager {
	
	public enum MenuState {VERSUS_MENU};
	public static MenuState state;
}
