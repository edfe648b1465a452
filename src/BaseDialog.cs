// A dialog is a popup like the info titles (BaseTitle): it enters with the same scale pop and closes
// through Hide; the hold-to-repeat TouchButton hooks come from Base.
public class BaseDialog : BaseTitle {
}
