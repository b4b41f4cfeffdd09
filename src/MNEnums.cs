/// <summary>
/// Theme choices for native Android dialogs and the result codes a dialog reports.
/// </summary>
public enum MNAndroidDialogTheme {
    ThemeDeviceDefaultDark = 0,
    ThemeDeviceDefaultLight = 1,
    ThemeHoloDark = 2,
    ThemeHoloLight = 3,
    ThemeTraditional = 4,
}

public enum MNDialogResult {
    YES = 0,
    NO = 1,
    RATED = 2,
    REMIND = 3,
    DECLINED = 4,
    CLOSED = 5,
}
