// The battle camera's limits over the board, clamped as on the field map.
public class MatchTouchCameraMove : MainTouchCameraMove {
}
