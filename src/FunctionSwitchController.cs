/// <summary>
/// Switches the server sets.
/// </summary>
public class FunctionSwitchController {
    public static FunctionSwitchController instance = new FunctionSwitchController();
    public int MaxPayValue;
    public bool IsAutoPay;
    public bool IsForceGuide;
}
