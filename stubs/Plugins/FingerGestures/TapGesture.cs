// Stand-in for FingerGestures (TapGesture): the game only names the type in a handler's parameter list.
public class TapGesture
{
}
