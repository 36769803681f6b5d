// -- Enums -------------------------------------------------------------------
public enum ViewType
{
    /// <summary>
    /// Popup, Screen, Message, Global and Fullscreen are single bits; the composite members are ORs of them,
    /// for example PopupOrScreen is 1 | 2 = 3.
    /// </summary>
    Unknown = 0,
	Popup	= 1 << 0,
	Screen	= 1 << 1,
	Message	= 1 << 2,
	Global	= 1 << 3,
	Fullscreen	= 1 << 4,
    Any = Popup | Screen | Message | Global,
    PopupOrScreen = Popup | Screen,
    PopupOrMsg = Popup | Message,
    PopupMsgOrScreen = Popup | Message | Screen,
}
