/// <summary>
/// A receiver of screen gestures (touches, drags, two-finger pinch and rotate), such as the follow
/// camera; isEnable says whether it takes them now.
/// </summary>
public interface IInputHandler
{
    void Press(InputEvent ie);

    void Release(InputEvent ie);

    void Drag(InputEvent ie);

    void TwoTouchDown(InputEvent ie);

    void TwoTouchUp(InputEvent ie);

    void Pinch(InputEvent ie);

    void Rotate(InputEvent ie);

    bool isEnable();
}
